/*
 * Runs the main game scene on a fixed clock. Update adds up frame time, and once perWorldTime has
 * passed Working advances GameData's world clock and runs one tick: day and night, world events,
 * rent, development, sales, the clock display, the award countdown and button checks. Development
 * moves Player.curProgress through three stages split at progress_1, progress_2 and
 * progress_finish, opens a result window at each boundary and pauses at the end until StartPublish
 * moves the game into the selling list. All state lives in GameData's static Player and World
 * objects and in static transforms that Start looks up. Static helpers such as UpdateTopInfo and
 * PlayGetAni depend on those transforms, so they must not run before Start.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameLogic : MonoBehaviour
{
    /// <summary>
    /// None of these public fields is assigned in this class except AudioSwitch. Start replaces
    /// AudioSwitch with the btn_audio transform it finds under Canvas.
    /// </summary>
    public SystemMsg systemMsg;
    public NewsTip newsTip;
    public DevFinish devFinish;
    public GameOver gameover;
    public ChooseArt chooseArt;
    public ShowDesignResult designResult;
    public ShowDevResult devResult;

    public Slider Slider_progress;

    public Transform Game;
    public Transform SellingInfo;
    public Transform Role;
    public Transform BackGround;
    public Transform NewPlayerTip;
    public Transform ImgMake;
    public Transform DevState;
    public Transform AudioSwitch;
    public Transform GameUI;
    public Transform NewGameUI;
    public Transform Btn_NewGame;
    public Transform Btn_Focus;
    public Transform Award;
    /// <summary>
    /// These three are static so the static helpers can reach them. Start sets them by name lookup,
    /// so they hold whatever the most recent Start found.
    /// </summary>
    static Transform Ani;
    static Transform UI_Ani;
    static Transform TopInfo;

    /// <summary>
    /// While this is false, Working skips the whole tick, so the clock, sales, rent and development
    /// all stop. Start sets it to true, and ShowNewPlayerTip can clear it again straight after.
    /// </summary>
    public static bool TimeGo = true;

    public static bool viewAd=false;
    /// <summary>
    /// InitAdState sets this from PlayerPrefs. When it is true, Awarding grants the award by itself
    /// as soon as the countdown reaches zero.
    /// </summary>
    public static bool AD = false;

    public static int OpenUICount = 0;

    /// <summary>
    /// Counts world ticks for the device at index 4. DeviceWorking decrements it, and Start resets
    /// it, so the countdown starts over on each scene load.
    /// </summary>
    private int plantTime=GameDefine.plantPeriod;
    /// <summary>
    /// Seconds gathered from Update since the last tick. Working sets it back to 0 rather than
    /// subtracting perWorldTime, so any time beyond the threshold is dropped.
    /// </summary>
    private float timekeeping;


    /// <summary>
    /// Pausing always mutes the music. Resuming unmutes it only if the saved sound setting is on,
    /// because MusicInit checks IsSoundOn.
    /// </summary>
    public static void WorldTimeContinue()
    {
        TimeGo = true;
        MusicInit();
    }

    public static void WorldTimePause()
    {
        TimeGo = false;
        StopMusic();
    }
    /// <summary>
    /// Instance wrapper around the static WorldTimeContinue.
    /// </summary>
    public void WorldTimeContinue2()
    {
        WorldTimeContinue();
    }
    /// <summary>
    /// Pause and Resume only switch Player.IsWorking. The world clock keeps running, so sales, rent
    /// and the award countdown go on while development is stopped.
    /// </summary>
    public static void Pause()
    {
        GameData.Player.IsWorking = 0;
    }
    public static void Resume()
    {
        GameData.Player.IsWorking = 1;
    }

    public void ButtonClick_EnterMenu()
    {
        // The save runs before the loading overlay appears. The scene change waits one second, and
        // Invoke finds ChangeScene by its name string, so renaming that method breaks this call.
        GameData.Save();
        ShowLoading();
        Invoke("ChangeScene", 1);
    }


    void ChangeScene()
    {
        SceneManager.LoadSceneAsync("menu");
    }

    void ShowLoading()
    {
        // GameObject.Find returns only active objects, so the Canvas object must be active for
        // ShowLoading and HideLoading to work.
        GameObject.Find("Canvas").transform.Find("changescene").gameObject.SetActive(true);
    }
    void HideLoading()
    {
        GameObject.Find("Canvas").transform.Find("changescene").gameObject.SetActive(false);
    }

    /// <summary>
    /// Runs when development passes progress_finish. It stops development and world time, runs the
    /// four GameData computations in this order, then refreshes the top bar so any change they made
    /// to money, experience or players shows.
    /// </summary>
    void FinishDev()
    {
        Pause();
        WorldTimePause();
        GameData.ComputeGameGrade();
        GameData.ComputeGamePlayer();
        GameData.ComputeGameEarning();
        GameData.ComputeExp();
        UpdateTopInfo();
        DevState.gameObject.SetActive(false);
    }

    public void StartPublish()
    {
        // Stamps the current world time as the publish time. GameSelling and UseAD later measure
        // how long a game has been on sale from this time, using GetTimeLong.
        GameData.Player.cur_GamePublishTime = GameData.World.Time;
        // The new game is appended to the end of the list, so it becomes the one UpdateSellingInfo
        // and UseAD act on.
        GameData.Player.cur_SellingGame.Add(GameData.Player.cur_GameId);
        GameData.Save();
        // Saves the selling list first, then lets InitGame reset the current game's data.
        GameData.InitGame();
        WorldTimeContinue();

        string msg = LanguageBase.GetString(446);
        systemMsg.Msg(msg);
        // With -1 and -1, the panel shows the newest game with both record badges hidden.
        UpdateSellingInfo(-1, -1);

        SetImgMake(false);
    }

    void SetImgMake(bool makestate)
    {
        // The make flag is true on every working tick of Deving, and false after publishing and on
        // Start.
        ImgMake.gameObject.GetComponent<Animator>().SetBool("make",makestate);
    }

    void InitDevColor()
    {
        // Start calls this through Invoke with a 0.05 second delay, so the fill texture matches
        // the saved stage.
        int devType = GetCurProgress();
        ChangeDevColor(devType);
    }
    void ChangeDevColor(int devType)
    {

        GameObject Fill = Slider_progress.transform.Find("Fill Area").Find("Fill").gameObject;

        // Stage 1 gets the design texture. Every other stage, 2 and 3, shares the dev texture.
        // Resources.Load runs on each call.
        Texture2D Texture2Ddesign =(Texture2D)Resources.Load(GameDefine.design_jindu);
        if (devType == 1)
            Fill.GetComponent<CanvasRenderer>().SetTexture(Texture2Ddesign);
        else
        {
            Texture2D Texture2Ddev = (Texture2D)Resources.Load(GameDefine.dev_jindu);
            Fill.GetComponent<CanvasRenderer>().SetTexture(Texture2Ddev);
        }

               
    }

    void DevAni()
    {
        // Only stages 2 and 3 have an animation. Stage 1 triggers nothing.
        if (GetCurProgress() == 2)
        {
            Ani.Find("devani").gameObject.SetActive(true);
            Ani.Find("devani").gameObject.GetComponent<Animator>().SetTrigger("dev");
        }
        else if (GetCurProgress() == 3)
        {
            Ani.Find("artani").gameObject.SetActive(true);
            Ani.Find("artani").gameObject.GetComponent<Animator>().SetTrigger("art");
        }

    }
    void Deving()
    {
        // Each working tick lowers WorkingTime by one before the checks. A value above
        // workingTime[1] is the work phase. A tick that lands exactly on workingTime[1] plays the
        // change to sleep. One that lands exactly on workingTime[2] plays waking. Reaching 0
        // restarts the count at workingTime[0].
        if (GameData.Player.IsWorking == 1)
        {
            SetImgMake(true);
            DevState.gameObject.SetActive(true);

            GameData.Player.WorkingTime--;

            if (GameData.Player.WorkingTime > GameDefine.workingTime[1])   //going
            {
                // Owning the device at awakeDeviceIndex resets the count to workingTime[0] on
                // every work tick. The count then starts from the top again instead of running
                // down toward the sleep phase.
                if (GameData.Player.DeviceLevel[GameDefine.awakeDeviceIndex] == 1)     //espresso
                {
                    GameData.Player.WorkingTime = GameDefine.workingTime[0];
                }

                RoleAni.Work();

                float add = 0;
                // Stage 2 steps use GetDevSpeed(0). Stages 1 and 3 both use GetDevSpeed(1).
                if (GetCurProgress() == 2)
                    add = GameData.GetDevSpeed(0);
                else
                    add = GameData.GetDevSpeed(1);
               
                GameDeving(add);
            }
            else if(GameData.Player.WorkingTime==GameDefine.workingTime[2]) //change sleep to work
            {
                RoleAni.SleeptoWork();
            }
              
            else if (GameData.Player.WorkingTime == GameDefine.workingTime[1])  //change work to sleep
            {

                RoleAni.WorktoSleep();
            }

            if (GameData.Player.WorkingTime <= 0)
                GameData.Player.WorkingTime = GameDefine.workingTime[0];
        }
        else
        {
            // When not working, WorkingTime is not decremented, so the sleep and work cycle
            // freezes where it was. Only the idle animation plays, and only during the work phase.
            if (GameData.Player.WorkingTime > GameDefine.workingTime[1])  //going
            {
                RoleAni.Idle();
            }
        }
    }

    /// <summary>
    /// Moves development forward by one step. Inside a stage, the whole step is added. When a step
    /// crosses a stage boundary, progress is set to just past that boundary and any extra is
    /// discarded. The stage's score is computed and a result window opens. Deving calls it every
    /// working tick and AccelerateDeving calls it directly. Neither the boundary branches nor this
    /// method check IsWorking.
    /// </summary>
    public void GameDeving(float add)
    {
        // The skill 2 bonus applies only while curProgress is strictly between progress_1 and
        // progress_2, which GetCurProgress reports as stage 2. The boundary tests below compare
        // against this multiplied step.
        if (GameData.Player.curProgress > GameDefine.progress_1 && GameData.Player.curProgress < GameDefine.progress_2)    //art
            add = add * (1 + GameData.GetSkillEffect(2) );


        // The checks run from the last stage to the first. A step, even the 1000 from
        // AccelerateDeving, is smaller than a stage, so each stage's end and window comes in turn.
        if (add + GameData.Player.curProgress > GameDefine.progress_finish)                     //开发和美术结束
        {
            

            // If no third score exists yet, it is computed now with art -1. That is the same call
            // ChooseArttype makes when the player picks no paid art. curProgress is left below
            // progress_finish here. Pause then stops Deving ticks, and StartPublish calls
            // InitGame.
            if (GameData.Player.cur_Game_Scores[2] <= 0)
                GameData.ComputeGameScore(3, -1);

            FinishDev();

            int ged = GameData.Player.cur_Game_Scores[0];
            int devd = GameData.Player.cur_Game_Scores[1];
            int artd = GameData.Player.cur_Game_Scores[2];

            // Bonus points from both extra pools are added together. They are shown only when
            // positive. For example, a base score of 120 with 15 bonus points becomes "120 (" plus
            // string 447, "：15)".
            int ged1 = GameData.Player.cur_GameScoreExtra2[0] + GameData.Player.cur_GameScoreExtra3[0];
            int devd1 = GameData.Player.cur_GameScoreExtra2[1] + GameData.Player.cur_GameScoreExtra3[1];
            int artd1 = GameData.Player.cur_GameScoreExtra2[2] + GameData.Player.cur_GameScoreExtra3[2];
            string strged = ged.ToString();
            string strdevd = devd.ToString();
            string strartd = artd.ToString();

            string add1 = " ("+LanguageBase.GetString(447)+"：";       //+

            if (ged1 > 0)
                strged = strged + add1 + ged1.ToString()+")";
            if (devd1 > 0)
                strdevd = strdevd + add1 + devd1.ToString() + ")";
            if (artd1 > 0)
                strartd = strartd + add1 + artd1.ToString() + ")";

           

            int newgedhigh = 0;
            int newdevdhigh = 0;
            int newartdhigh = 0;

            // Record[2] to Record[4] hold the best of each of the three scores. For game id 1, the
            // scores are stored as they are and no new-high flag is raised. For any other game, a
            // record only goes up, and each rise sets its flag for the window.
            if (GameData.Player.cur_GameId != 1)
            {
                if (ged > GameData.Player.Record[2])
                {
                    newgedhigh = 1;
                    GameData.Player.Record[2] = ged;
                }
                if (devd > GameData.Player.Record[3])
                {
                    newdevdhigh = 1;
                    GameData.Player.Record[3] = devd;
                }
                if (artd >GameData.Player.Record[4])
                {
                    newartdhigh = 1;
                    GameData.Player.Record[4] = artd;
                }
            }
            else
            {
                GameData.Player.Record[2] = ged;
                GameData.Player.Record[3] = devd;
                GameData.Player.Record[4] = artd;
            }

            devFinish.OpenWindow(strged, strdevd, strartd
                , newgedhigh, newdevdhigh, newartdhigh);
            // Resets the bar and the stage 1 texture so the next game starts clean.
            Slider_progress.value = 0;
            ChangeDevColor(1);
        }
        else if (add + GameData.Player.curProgress > GameDefine.progress_2 && GameData.Player.curProgress <= GameDefine.progress_2 )        //美术结束
        {
           
            // Fires only when the step crosses progress_2 from at or below it. Setting progress to
            // progress_2 + 0.1 moves GetCurProgress to stage 3, so the branch cannot fire again.
            // For example, if curProgress is progress_2 - 3 and add is 5, progress becomes
            // progress_2 + 0.1 and 1.9 of the step is lost.
            GameData.Player.curProgress = GameDefine.progress_2+0.1f;
            GameData.ComputeGameScore(2, -1);


            int ged = GameData.Player.cur_Game_Scores[0];
            int devd = GameData.Player.cur_Game_Scores[1];
            // This window shows only the first two scores with the Extra2 bonuses. Extra3 is added
            // only in the final window.
            int ged1 = GameData.Player.cur_GameScoreExtra2[0];
            int devd1= GameData.Player.cur_GameScoreExtra2[1];

            string strged = ged.ToString();
            string strdevd = devd.ToString();
            string add2 = " (" + LanguageBase.GetString(447) + "：";
            if (ged1 > 0)
                strged = strged + add2 + ged1.ToString() + ")";
            if (devd1 > 0)
                strdevd = strdevd + add2 + devd1.ToString() + ")";

            devResult.OpenWindow(strged, strdevd, 0, 0);
            Slider_progress.value = 0;
            ChangeDevColor(3);
        }
        else if (add + GameData.Player.curProgress > GameDefine.progress_1 && GameData.Player.curProgress <= GameDefine.progress_1 )
        {                      //设计结束
            
            // Same clamp as the stage 2 end, here at progress_1. The stage 1 score is computed
            // with art -1.
            GameData.Player.curProgress = GameDefine.progress_1+0.1f;
            GameData.ComputeGameScore(1, -1);
            
            string ft = LanguageBase.GetString(448);

            string ged = ft+"： " + GameData.Player.cur_Game_Scores[0];
            string devd = ft+"： " + GameData.Player.cur_Game_Scores[1];

            designResult.OpenWindow(ged, devd);
            Slider_progress.value = 0;
            ChangeDevColor(2);
        }
        else
        {
            
            // No boundary crossed, so the whole step is added. The condition above guarantees add
            // + curProgress is no more than progress_finish, so the slider fraction stays at or
            // below 1.
            GameData.Player.curProgress += add;
            Slider_progress.value = GetCurSliderProgress();
            
            // The stage label is string 449, 450 or 451 for stages 1, 2 and 3.
            if (GetCurProgress() == 1)
                DevState.Find("state").gameObject.GetComponent<Text>().text=LanguageBase.GetString(449);
            else if (GetCurProgress() == 2)
                DevState.Find("state").gameObject.GetComponent<Text>().text=LanguageBase.GetString(450);
            else if (GetCurProgress() == 3)
                DevState.Find("state").gameObject.GetComponent<Text>().text=LanguageBase.GetString(451);
        }

        // These also run after a boundary step. After the finish branch, IsWorking is 0, so
        // RandomEvent returns at once.
        DevAni();

        UpdateProgress();

        RandomEvent(1);
        RandomEvent(2);
        RandomEvent(3);
    }

    int GetCurProgress()
    {
        // A value exactly on a boundary counts as the next stage. For example, curProgress equal
        // to progress_1 returns 2.
        int curpro = 1;
        if (GameData.Player.curProgress < GameDefine.progress_1)
            curpro = 1;
        else if (GameData.Player.curProgress < GameDefine.progress_2)
            curpro = 2;
        else
            curpro = 3;
        return curpro;
    }
    /// <summary>
    /// Returns the fraction of the current stage already done, not of the whole project. For
    /// example, curProgress at progress_1 plus a quarter of (progress_2 - progress_1) gives 0.25.
    /// </summary>
    float GetCurSliderProgress()
    {
        float total, curpro;
        if (GameData.Player.curProgress < GameDefine.progress_1)
        {
            total = GameDefine.progress_1;
            curpro = GameData.Player.curProgress / total;
        }
        else if (GameData.Player.curProgress < GameDefine.progress_2)
        {
            total = GameDefine.progress_2 - GameDefine.progress_1;
            curpro = (GameData.Player.curProgress - GameDefine.progress_1) / total;
        }
        else
        {
            total = GameDefine.progress_finish - GameDefine.progress_2;
            curpro = (GameData.Player.curProgress - GameDefine.progress_2) / total;
        }
        return curpro;
    }

    /// <summary>
    /// art indexes GameConfig.Art.Cost. Any index above -1 must be affordable. Money equal to the
    /// cost is enough. Otherwise message 452 shows and the method returns before any score is
    /// computed, leaving the window open. An art value of -1 skips payment and still computes the
    /// third score.
    /// </summary>
    public void ChooseArttype(int art)       //-1 no money  else  money up
    {
        if (art > -1)
        {
            if (GameData.Player.Money >= GameConfig.Art.Cost[art])
            {
                GameData.SetMoney(-GameConfig.Art.Cost[art]);
            }
            else
            {
                string msg = LanguageBase.GetString(452);
                systemMsg.Msg(msg);
                return;
            }

            UpdateTopInfo();
        }
        
        GameData.ComputeGameScore(3, art);
        chooseArt.CloseWindow();
    }

    /// <summary>
    /// Adds a fixed 1000 through the same path as a tick. That includes boundary handling and
    /// random events. In stage 2 the skill multiplier still applies to the 1000.
    /// </summary>
    public void AccelerateDeving()
    {
        GameDeving(1000);
    }

    
    void UpdateProgress()
    { 
        // Reads the slider rather than curProgress, so callers set Slider_progress.value first.
        // For example, 0.4567 shows as "45.67%".
        Slider_progress.transform.Find("txt_progress").gameObject.GetComponent<Text>().text = (Slider_progress.value * 100).ToString("f2") + "%";
    }


    int GetTimeLong(int[] time)
    {
        // Measures how far the current World.Time is past the given time, in units of Time[3]. The
        // weights count one Time[0] as 12 Time[1], one Time[1] as 4 Time[2], and one Time[2] as 10
        // Time[3]. Time[4] is ignored. For example, from {2,3,1,4} to {2,4,2,1} gives 40 + 10 - 3
        // = 47. The result is negative when the given time is later than now.
        int len = (GameData.World.Time[0] - time[0]) * 480 + (GameData.World.Time[1] - time[1]) * 40 + (GameData.World.Time[2] - time[2]) * 10 + (GameData.World.Time[3] - time[3]);

        return len;
    }

    public void UseAD(int ADtype)
    {

        string msg;
        // Entry 0 of cur_SellingGame is never treated as a selling game, here or in GameSelling.
        // An advert needs at least one real entry and always targets the last one.
        if (GameData.Player.cur_SellingGame.Count <= 1)
        {
            msg = LanguageBase.GetString(453);
            SysMsg(msg);
            return;
        }

        int gameid = GameData.Player.cur_SellingGame[GameData.Player.cur_SellingGame.Count - 1];

        int curADPlayer = GameData.GetGameADPlayer(gameid);
        if (curADPlayer >= GameDefine.maxADPlayer)
        {
            msg = LanguageBase.GetString(454);
            SysMsg(msg);
            return;
        }


        // Every rejection, including this cost check, returns before any money is spent.
        int cost = GameConfig.AD.Cost[ADtype];
        if (cost > GameData.Player.Money)
        {
            msg = LanguageBase.GetString(452);
            SysMsg(msg);
            return;
        }

        // The float Random.Range includes both ends. The product is truncated to an int.
        int addPlayer =(int)( GameConfig.AD.Player[ADtype] * UnityEngine.Random.Range(GameConfig.AD.Rand[ADtype][0], GameConfig.AD.Rand[ADtype][1]));
        int limit = GameDefine.maxADPlayer - curADPlayer;

        // The gain is first capped at the room left under maxADPlayer. When that room is at most
        // minAddADPlayer, the gain becomes exactly the room, even if the roll was smaller. For
        // example, with a maximum of 1000, 960 current, minAddADPlayer 50 and a roll of 20, the
        // gain becomes 40.
        if(addPlayer>limit)
        {
            addPlayer = limit;
        }
        if(GameDefine.maxADPlayer - curADPlayer<= GameDefine.minAddADPlayer)
        {
            addPlayer = GameDefine.maxADPlayer - curADPlayer;
        }

        int[] publishtime = GameData.GamePublishTime(gameid);
        int timelong = GetTimeLong(publishtime);

        int[] increase = GameData.GamePlayerIncrease0(gameid);
        // left counts the increase entries from the current sales period to the end. For example,
        // a length of 30 and timelong 10 give left = 21, so entries 9 to 29 each get addPlayer /
        // 21. Integer division drops the remainder from this spread.
        int left = increase.Length - (timelong - 1);
        // The sales period is already over. Message 456 shows and nothing is charged.
        if (left <= 0)
        {
            msg = LanguageBase.GetString(456);
            SysMsg(msg);
            return;
        }

        GameData.SetMoney(-cost);
        GameData.SetADPlayer(gameid, addPlayer+curADPlayer);

        for (int i = 0; i < increase.Length; i++)
        {
            if (i >= timelong - 1)
                increase[i] += addPlayer / left;
        }
        // The changed array is written straight back to PlayerPrefs under this game's
        // GamePlayerIncrease0 key.
        PlayerPrefsX.SetIntArray("Game" + gameid.ToString() + "GamePlayerIncrease0", increase);



        // Closes the chooseAD window found by name under Canvas before showing the result tip.
        GameObject obj = GameObject.Find("Canvas").transform.Find("chooseAD").gameObject;
        obj.GetComponent<chooseAD>().CloseWindow();

        string desc =LanguageBase.GetString(457) + addPlayer.ToString();
        ShowSystemTip(desc);
    }

    /// <summary>
    /// Runs once per world tick. For each selling game from index 1, it applies the increase
    /// entries for the period it is in, retires games whose period has run out, and updates the
    /// all-time earnings and player records.
    /// </summary>
    void GameSelling()
    {
        bool earn = false;
        int changeID1 = -1;
        int changeID2 = -1;

        for (int i = 1; i < GameData.Player.cur_SellingGame.Count; i++)
        {
            int gameid = GameData.Player.cur_SellingGame[i];
            int[] players = GameData.GetGamePlayer(gameid);
            int[] increase0 = GameData.GamePlayerIncrease0(gameid);
            int[] increase1 = GameData.GamePlayerIncrease1(gameid);
            int[] increase2 = GameData.GamePlayerIncrease2(gameid);
            int earnings = GameData.GetGameEarnings(gameid);
            int[] earnincrease = GameData.GameEarningIncrease(gameid);
            int[] publishtime = GameData.GamePublishTime(gameid);
            int timelong = GetTimeLong(publishtime);

            // Sales are applied only on ticks where Time[4] is 5, and only while timelong is
            // between 1 and the earnincrease length. Entry timelong - 1 is used.
            if (timelong > 0 && timelong <= earnincrease.Length &&GameData.World.Time[4]==5)
            {
                // The stored player counts rise by at least 1 each. Money and SetCurPlayer use the
                // raw increase values, so a zero or negative entry still adds one stored player
                // but no earnings.
                players[0] += Mathf.Max(1,increase0[timelong - 1]);
                players[1] += Mathf.Max(1, increase1[timelong - 1]);
                players[2] += Mathf.Max(1, increase2[timelong - 1]);
                int earnEarning= GameData.ComputeEarning(gameid, increase0[timelong - 1]) + GameData.ComputeEarning(gameid, increase1[timelong - 1]) + GameData.ComputeEarning(gameid, increase2[timelong - 1]);
                earnings += earnEarning;

                GameData.SetMoney(earnEarning);
                GameData.SetCurPlayer(increase0[timelong - 1], increase1[timelong - 1], increase2[timelong - 1]);

                GameData.SetGamePlayer(gameid, players);
                GameData.SetGameEarnings(gameid, earnings);
                GameData.Save();

                // earnincrease decides only whether the money animation plays and when a game
                // retires. The money itself comes from ComputeEarning.
                if (earnincrease[timelong - 1] > 0)
                    earn = true;  

                GameData.CheckAchieve(4, 0);

            }

            // At timelong equal to the length, the game earns its last entry above and is then
            // removed in the same tick. For example, with length 20, the tick where timelong is 20
            // uses index 19 and retires the game.
            if (timelong >= earnincrease.Length)
            {
                GameData.Player.cur_SellingGame.RemoveAt(i);
                GameData.SetMainPlayer(GameData.GetGameMainPlayer(gameid));
                PlayGetAni("player");

                // After RemoveAt, the next game has moved into slot i, so i is visited again.
                i--;
            }

            // The checks still run for a game just removed, because gameid is held locally.
            // changeID1 and changeID2 keep the last game this tick that set a new record.
            if (GameData.GetGameEarnings(gameid) > GameData.Player.Record[0])
            {
                GameData.Player.Record[0] = (GameData.GetGameEarnings(gameid));
                changeID1 = gameid;
            }
            if (GameData.GetGamePlayerNum(gameid) > GameData.Player.Record[1])
            {
                GameData.Player.Record[1] = (GameData.GetGamePlayerNum(gameid));
                changeID2 = gameid;
            }
        }

        // The record badges are refreshed only when some game earned this tick. -2 tells
        // UpdateSellingInfo to leave the badges as they are.
        if(earn)
        {
            UpdateSellingInfo(changeID1, changeID2);
            PlayGetAni("money");
        }
        else
        {
            UpdateSellingInfo(-2,-2);
        }
    }


    void UpdateSellingInfo(int gameid0 ,int gameid1)
    {
        // Shows the newest selling game, or hides the panel when only entry 0 is left. gameid0 and
        // gameid1 are the games that just set the earnings and player records. -1 means none, so
        // the badges are hidden. -2 means leave the badges alone. Game id 1 never changes them.
        if (GameData.Player.cur_SellingGame.Count > 1) 
        {

            if (!SellingInfo.gameObject.activeSelf)
                SellingInfo.gameObject.SetActive(true);

            int gameid = GameData.Player.cur_SellingGame[GameData.Player.cur_SellingGame.Count - 1];
            int earnings = GameData.GetGameEarnings(gameid);
            int players = GameData.GetGamePlayerNum(gameid);

            SellingInfo.Find("Name").Find("Text").gameObject.GetComponent<Text>().text = GameData.GetGameName(gameid);

            Text moneyText = SellingInfo.Find("Money").Find("Text").gameObject.GetComponent<Text>();
            Text playerText = SellingInfo.Find("Player").Find("Text").gameObject.GetComponent<Text>();

            if(gameid!=1 && gameid0!=-2) 
            {
                if (gameid0 != -1 && gameid0 == gameid)             //change
                {
                    SellingInfo.Find("Money").Find("Record").gameObject.SetActive(true);
                }
                else
                {
                    SellingInfo.Find("Money").Find("Record").gameObject.SetActive(false);
                }


                if (gameid1 != -1 && gameid1 == gameid)           //change
                {
                    SellingInfo.Find("Player").Find("Record").gameObject.SetActive(true);
                }
                else
                {
                    SellingInfo.Find("Player").Find("Record").gameObject.SetActive(false);
                }
            }
            

            moneyText.text = earnings.ToString();
            playerText.text = players.ToString();
        }
        else
        {
            SellingInfo.gameObject.SetActive(false);
        }
    }


    void UpdateTime()
    {
        TopInfo.Find("Time").Find("year").gameObject.GetComponent<Text>().text= GameData.World.Time[0].ToString();
        TopInfo.Find("Time").Find("month").gameObject.GetComponent<Text>().text = GameData.World.Time[1].ToString();
        TopInfo.Find("Time").Find("week").gameObject.GetComponent<Text>().text = GameData.World.Time[2].ToString();
        // The slider fills across one week. Its value is ((Time[3] - 1) * oneDayTime + Time[4]) /
        // oneWeekTime. For example, Time[3] = 3 and Time[4] = 5 give (2 * oneDayTime + 5) /
        // oneWeekTime.
        float slidervalue =((GameData.World.Time[3] - 1) * GameDefine.oneDayTime + GameData.World.Time[4]) / GameDefine.oneWeekTime;

        TopInfo.Find("Slider").gameObject.GetComponent<Slider>().value = slidervalue; 

    }

    //加载游戏金币和经验值显示
    public static void  UpdateTopInfo()
    {
        // Can be called from anywhere once Start has set TopInfo. The experience and goal labels
        // go through int.Parse, so they must always hold a plain integer, or int.Parse throws a
        // FormatException.
        int money = GameData.Player.Money;
        int exp = GameData.Player.Exp;
        int player = GameData.Player.MainPlayer;

        GameObject moneyText = TopInfo.Find("Money").Find("Text").gameObject;
        GameObject expText = TopInfo.Find("Exp").Find("Text").gameObject;
        GameObject playerText = GameObject.Find("Canvas").transform.Find("goal").Find("img_goal").Find("num").gameObject;

        // The label is only rewritten when the value has changed, so a number animation is not
        // restarted needlessly. The max-money label written below is not a number.
        int shownMoney;
        if (!int.TryParse(moneyText.GetComponent<Text>().text, out shownMoney) || money != shownMoney)        //不相等才修改，这样便於动画显示
        {
            moneyText.GetComponent<Text>().text = money.ToString();

            // Once money reaches maxMoney, the label shows string 458 instead of the number. From
            // then on, TryParse fails and every call writes it again.
            if (money >= GameDefine.maxMoney)
            {
                moneyText.GetComponent<Text>().text = LanguageBase.GetString(458);
            }
        }

        if (exp != int.Parse(expText.GetComponent<Text>().text))
        {
            expText.GetComponent<Text>().text = exp.ToString();
        }

        // The goal bars are recomputed only when the main player count actually changes.
        if (player != int.Parse(playerText.GetComponent<Text>().text))
        {
            playerText.GetComponent<Text>().text = player.ToString();
            UpdatePlayerProgress();
        }
    }
    //目标进度
    public static void UpdatePlayerProgress()
    {
        // Splits the player count across three goal bars: 0 to 1000, 1000 to 10000, and 10000 to
        // 1000000. For example, 5500 gives 5.5, clamped to 1, then 0.5, then a small negative
        // value. Only the upper end is clamped here.
        float amount = GameData.Player.MainPlayer;
        float[] progress = new float[3];
        progress[0] = amount / 1000;
        progress[1] = (amount - 1000) / 9000;
        progress[2] = (amount - 10000) / 990000;

        for (int i = 0; i < progress.Length; i++)
        {
            if (progress[i] > 1)
                progress[i] = 1;
        }

        Transform tf = GameObject.Find("Canvas").transform.Find("goal");
        tf.Find("jindu").Find("jindu0").gameObject.GetComponent<Slider>().value = progress[0];
        tf.Find("jindu").Find("jindu1").gameObject.GetComponent<Slider>().value = progress[1];
        tf.Find("jindu").Find("jindu2").gameObject.GetComponent<Slider>().value = progress[2];
    }



    /***********************获取金币和经验值动画效果******************************/

    static public void PlayGetAni(string anitype)
    {
        // Money uses the UI canvas animation. Exp and zhiwu_exp use the scene canvas. "player"
        // plays nothing and only refreshes the top bar. Any other type does nothing.
        if (anitype == "money")  //金币动画
        {
            UI_Ani.Find("moneyani").gameObject.SetActive(true);
            UI_Ani.Find("moneyani").gameObject.GetComponent<Animator>().SetTrigger("get");
        }
        else if (anitype == "exp")
        {
            Ani.Find("expani").gameObject.SetActive(true);
            Ani.Find("expani").gameObject.GetComponent<Animator>().SetTrigger("get");
        }
        else if (anitype == "player")
        {
            UpdateTopInfo();
        }
        else if (anitype == "zhiwu_exp")
        {
            Ani.Find("zhiwu_expani").gameObject.SetActive(true);
            Ani.Find("zhiwu_expani").gameObject.GetComponent<Animator>().SetTrigger("get");
        }
    }
    static public void PlayGetNumAni(string anitype)
    {
        if (anitype == "money")
        {
            // Triggers the top bar's own animator, then refreshes the values for every type,
            // including unknown ones.
            TopInfo.Find("Money").gameObject.GetComponent<Animator>().SetTrigger("get");
        }
        else if (anitype == "exp")
        {
            TopInfo.Find("Exp").gameObject.GetComponent<Animator>().SetTrigger("get");
        }    
        UpdateTopInfo();
    }



    static public void ShowSystemTip(string tip)
    {
        // Each call clones the systemTip template under Canvas, so several tips can be on screen
        // at once. The clones are not destroyed here.
        Transform tf=GameObject.Instantiate(GameObject.Find("Canvas").transform.Find("systemTip"), GameObject.Find("Canvas").transform);
        tf.gameObject.GetComponent<SystemTip>().OpenWindow(tip);
    }

    static public void ShowSystemTip2(string tip)
    {
        Transform tf = GameObject.Instantiate(GameObject.Find("Canvas").transform.Find("systemTip"), GameObject.Find("Canvas").transform);
        tf.gameObject.GetComponent<SystemTip>().OpenWindow2(tip);
    }


    static public void UpdateUIAchieve()
    {
        // Shows the first unfinished achievement, one whose AchieveFinish entry is not 1. It looks
        // in UIshow order first, then through each LeaveAchieveList group in order. If every one
        // is finished, it activates alldone, which is never hidden here.
        bool finish = false;
        for (int i = 0; i < GameConfig.Achievement.UIshow.Length; i++)
        {
            if (GameData.Player.AchieveFinish[GameConfig.Achievement.UIshow[i]] != 1)
            {
                GameObject.Find("Canvas").transform.Find("btn_achieve").Find("achieve").gameObject.GetComponent<Text>().text= GameData.GetAchieveDescAndCur(GameConfig.Achievement.UIshow[i]);
                finish = true;
                break;
            }
        }

        if(!finish)
        {
            // The inner break leaves only the k loop. The !finish test in the j loop stops the
            // outer search.
            for(int j=0;j<GameData.LeaveAchieveList.Count && !finish;j++)
            {
                for(int k=0;k<GameData.LeaveAchieveList[j].Count;k++)
                {
                    if (GameData.Player.AchieveFinish[GameData.LeaveAchieveList[j][k]] != 1)
                    {
                        GameObject.Find("Canvas").transform.Find("btn_achieve").Find("achieve").gameObject.GetComponent<Text>().text = GameData.GetAchieveDescAndCur(GameData.LeaveAchieveList[j][k]);
                        finish = true;
                        break;
                    }
                }
            }
        }
        

        if (!finish)
        {
            GameObject.Find("Canvas").transform.Find("btn_achieve").Find("alldone").gameObject.SetActive(true);
        }
    }



    static public void LoadDevice()
    {
        // Each owned device, with level 1, switches its scene object on. Nothing is switched off
        // here, so this only adds objects on load.
        if (GameData.Player.DeviceLevel[GameDefine.iosDeviceIndex] == 1)
        {
            GameObject.Find("Scene").transform.Find("PC_2").gameObject.SetActive(true);
        }
        if (GameData.Player.DeviceLevel[4] == 1)
        {
            GameObject.Find("Scene").transform.Find("zhiwu").gameObject.SetActive(true);
        }
        if (GameData.Player.DeviceLevel[5] == 1)
        {
            GameObject.Find("Scene").transform.Find("youxiji").gameObject.SetActive(true);
        }
        if (GameData.Player.DeviceLevel[6] == 1)
        {
            GameObject.Find("Scene").transform.Find("jita").gameObject.SetActive(true);
        }
        if (GameData.Player.DeviceLevel[7] == 1)
        {
            GameObject.Find("Scene").transform.Find("shouban").gameObject.SetActive(true);
        }
    }

    void LoadNameAndRole()
    {
        TopInfo.Find("img_name").Find("Name").gameObject.GetComponent<Text>().text = GameData.Player.Name;

        // The role icon comes from Resources by Player.Role. The sprite covers the whole texture
        // with a centred pivot.
        Texture2D Texture2DRole = (Texture2D)Resources.Load(GameConfig.PlayerRole.IconPath[GameData.Player.Role]);
        Sprite mysprite = Sprite.Create(Texture2DRole, new Rect(new Vector2(0, 0), new Vector2(Texture2DRole.width, Texture2DRole.height)), new Vector2(0.5f, 0.5f));
        Role.gameObject.GetComponent<SpriteRenderer>().sprite = mysprite;
    }
    public void ShowNewPlayerTip()
    {

        // The tip shows once per device, tracked by a PlayerPrefs flag. The flag is written as
        // soon as the tip opens, and world time is paused. CloseNewPlayerTip does not resume time
        // by itself.
        if (PlayerPrefs.GetString("newplayerTipShowed") != "yes")
        {
            WorldTimePause();
            NewPlayerTip.gameObject.SetActive(true);
            NewPlayerTip.Find("content").gameObject.SetActive(true);
            NewPlayerTip.Find("detail").gameObject.SetActive(false);
            PlayerPrefs.SetString("newplayerTipShowed", "yes");
        }
        else
        {
            NewPlayerTip.gameObject.SetActive(false);
        }
    }
    public void ShowNewPlayerTipDetail()
    {
        NewPlayerTip.gameObject.SetActive(true);
        NewPlayerTip.Find("content").gameObject.SetActive(false);
        NewPlayerTip.Find("detail").gameObject.SetActive(true);
    }
    public void CloseNewPlayerTip()
    {
        NewPlayerTip.gameObject.SetActive(false);
    }

    void FirstEnter()
    {
        // Start calls this with a 0.05 second delay. When RoleAni.FirstEnter returns false, the
        // role's animation is set to match the saved working state and WorkingTime. Otherwise news
        // string 459 goes straight into World.News, skipping NewsNotice, so no popup shows and
        // nothing is trimmed.
        bool first=RoleAni.FirstEnter();
        if (!first)
        {
            Role.gameObject.SetActive(true);
            if (GameData.Player.IsWorking == 1)
            {
                if (GameData.Player.WorkingTime > GameDefine.workingTime[1])
                {
                    RoleAni.Work();
                }
                else
                {
                    RoleAni.Sleep();
                }
            }
            else
            {
                RoleAni.Idle();
            }
        }
        else
        {
            string msg = LanguageBase.GetString(459);                //玩家第一次进入；
            GameData.World.News.Add(msg);
        }

    }
    void CheckMonthly()//判断是否到了交月租的时候
    {
        // A player who owns the home device pays no rent. Otherwise rent is due only on the one
        // tick where Time[2], Time[3] and Time[4] match monthlyDate.
        if (GameData.Player.DeviceLevel[GameDefine.homeIndex] == 1)     //have home
            return;

        int[] time = GameData.World.Time;

        if (time[2] == GameDefine.monthlyDate[0] && time[3] == GameDefine.monthlyDate[1] && time[4] == GameDefine.monthlyDate[2])
        {
            // Rent varies randomly by plus or minus 10 percent. It is always deducted. Money below 0
            // after it gives a warning, and the game fails when it was below 0 already.
            int cost = (int)(GameDefine.monthlyCost * UnityEngine.Random.Range(0.9f, 1.1f));
            // unpaid is taken before the deduction. For example, with monthlyCost 1000 and a roll
            // of 1.05, the charge is 1050. From 800 money this leaves a debt and a warning. If the
            // next rent day comes while money is still below 0, the game over window opens.
            bool unpaid = GameData.Player.Money < 0;
            GameData.SetMoney(-cost);

            if (GameData.Player.Money >= 0)
            {
                string msg2 =LanguageBase.GetString(462)+ cost.ToString() + LanguageBase.GetString(463);
                ShowSystemTip2(msg2);
            }
            else if (unpaid)
                gameover.OpenWindow(LanguageBase.GetString(460) + GameData.Player.TotalEarning.ToString());
            else
                ShowSystemTip2(LanguageBase.GetString(461));

            UpdateTopInfo();
        }
    }
    void WorldEvent()//判断是否有世界要发生的事情
    {
        int[] time = GameData.World.Time;

        if (GameData.World.MarketGame.Count - 1 > GameData.World.MarketGame.Count - 1)
            return;

        // The next market game's id is the last id in MarketGame plus 1, and its config index is
        // measured from marketIDBase. MarketGame must hold at least one id. At most one game is
        // released per tick, once the current time reaches its configured release time.
        int gameid = GameData.World.MarketGame[GameData.World.MarketGame.Count - 1] + 1;
        int index = gameid - GameDefine.marketIDBase;

        if (index + 1 <= GameConfig.MarketGame.Time.Length)
        {
            int[] releasetime = GameConfig.MarketGame.Time[index];      //要新增加游戏的发售时间
            int timelong = GetTimeLong(releasetime);

            if (timelong >= 0)
            {
                MarketGameOnline(gameid);
            }
        }


        // The yearly market report runs only in the three months listed in yearHotDate1, on the
        // exact week, day and tick in yearHotDate2.
        if (time[1] == GameDefine.yearHotDate1[0] || time[1] == GameDefine.yearHotDate1[1] || time[1] == GameDefine.yearHotDate1[2])
        {
            if (time[2] == GameDefine.yearHotDate2[0] && time[3] == GameDefine.yearHotDate2[1] && time[4] == GameDefine.yearHotDate2[2])
            {
                MarketReport();
            }
        }

    }

    void MarketGameOnline(int gameid)//判断是否有新游戏上市
    {
        // After maxYear nothing is added. WorldEvent then checks the same game again on every
        // tick.
        if (GameData.World.Time[0] <= GameDefine.maxYear)
        {
            GameData.World.MarketGame.Add(gameid);


            int index = gameid - GameDefine.marketIDBase;
            // A hot game sets the current hot genre and theme. The news line needs a Name entry
            // for this index; without one, the hot fields are still set but no news is posted.
            if (GameConfig.MarketGame.IsHot[index] == 1)             //若是热门游戏，则亮出背景和类型，
            {
                GameData.World.curHotGameBack = GameConfig.MarketGame.GameBack[index];
                GameData.World.curHotGameType = GameConfig.MarketGame.GameType[index];

                if (index > GameConfig.MarketGame.Name.Length - 1)
                    return;
                string msg = string.Format(LanguageBase.GetString(464), LanguageBase.GetString(GameConfig.MarketGame.Name[index]));

                NewsNotice(msg);
            }
        }
    }

    void MarketReport()//市场调查，判断年度高热游戏类型
    {
        // The integer Random.Range excludes its upper bound, so any game type in GameType.Name
        // can be picked.
        GameData.World.yearHotGameType = UnityEngine.Random.Range(0, GameConfig.GameType.Name.Length);

        // Announces the year's hot genre with string 465.
        string msg = string.Format(LanguageBase.GetString(465), LanguageBase.GetString(GameConfig.GameType.Name[GameData.World.yearHotGameType]));
        NewsNotice(msg);
    }

    void NewsNotice(string news)
    {
        // The list is trimmed to newsNum by removing the oldest entry, one removal per added
        // entry. For example, with newsNum 20, adding a 21st entry removes the first.
        GameData.World.News.Add(news);
        newsTip.Msg(news,1,0);

        if (GameData.World.News.Count > GameDefine.newsNum)
            GameData.World.News.RemoveAt(0);
    }


    void RandomEvent(int randtype)
    {
        // Random events happen only while a game is in development.
        if (GameData.Player.IsWorking != 1)
            return;

        if (randtype == 1)                      //玩家上线人数
        {
            // The main player event needs at least five games in GetGameList. Its gain is a random
            // fraction of the current MainPlayer, so it grows as the player base grows.
            if (GameData.GetGameList().Length >= 5 && UnityEngine.Random.Range(1, GameDefine.mainPlayerEvent[1]) < GameDefine.mainPlayerEvent[0])
            {
                int add = (int)(GameData.Player.MainPlayer * UnityEngine.Random.Range(GameDefine.mainPlayerRandFactor[0], GameDefine.mainPlayerRandFactor[1]));

                if (add > 0)
                {
                    GameData.SetMainPlayer(add);
                    PlayGetAni("player");
                    string msg = LanguageBase.GetString(466) + add.ToString() + "】 !";
                    NewsNotice(msg);
                }
            }
        }
        else if (randtype == 2)                  //经验
        {
            // The experience event's gain is ExpBase times a random factor, and it pays only when
            // the truncated result is positive.
            if (UnityEngine.Random.Range(1, GameDefine.expEvent[1]) < GameDefine.expEvent[0])
            {
                int add = (int)(GameDefine.ExpBase * UnityEngine.Random.Range(GameDefine.expRandFactor[0], GameDefine.expRandFactor[1]));

                if (add > 0)
                {
                    GameData.SetExp(add);
                    PlayGetAni("exp");
                }
            }
        }
        else if (randtype == 3)                //分数
        {
            // Stage 2 tries the first or second bonus on a coin flip. Stage 3 tries the third.
            // Stage 1 gets no bonus.
            if (GetCurProgress() == 2)     //dev
            {
                if (UnityEngine.Random.Range(0.0f, 1.0f) > 0.5f)
                    GetExtraScore(1);
                else
                    GetExtraScore(2);               
            }
            else if (GetCurProgress() == 3)   //art
            {
                GetExtraScore(3);
            }
        }

    }

    void GetExtraScore(int scoretype)
    {
        // Bonus 1 adds to Extra2[0], bonus 2 to Extra2[1], and bonus 3 to Extra3[2]. Each gain is
        // a random fraction of the matching base score, so a base score of 0 gives no bonus and no
        // popup.
        int add = 0;

        Transform ani = Ani.Find("score1ani");

        if (scoretype == 1)    //dev
        {
            // For bonuses 1 and 2, the chance grows with GetDevSpeed(0) relative to devTime and
            // with skill 4. The amount grows with skill 5. For example, a factor of 0.1 on a score
            // of 200 with skill 5 at 0.5 gives (int)(0.1 * 200 * 1.5) = 30.
            if (UnityEngine.Random.Range(1.0f, GameDefine.score1Event[1]) <= GameDefine.score1Event[0]*(GameData.GetDevSpeed(0)/GameDefine.devTime)* (1+GameData.GetSkillEffect(4)))
            {
                add =(int)( UnityEngine.Random.Range(GameDefine.score1Factor[0], GameDefine.score1Factor[1]) * GameData.Player.cur_Game_Scores[0]*(1+GameData.GetSkillEffect(5)));

                GameData.Player.cur_GameScoreExtra2[0] += add;

            }
        }
        else if (scoretype == 2)
        {
            if (UnityEngine.Random.Range(1.0f, GameDefine.score2Event[1]) <= GameDefine.score2Event[0] *( GameData.GetDevSpeed(0)/GameDefine.devTime) * (1 + GameData.GetSkillEffect(4)))
            {
                add = (int)(UnityEngine.Random.Range(GameDefine.score2Factor[0], GameDefine.score2Factor[1]) * GameData.Player.cur_Game_Scores[1] * (1 + GameData.GetSkillEffect(5)));

                GameData.Player.cur_GameScoreExtra2[1] += add;

                ani = Ani.Find("score2ani");
            }
        }
        else if (scoretype == 3)
        {
            // The third bonus uses a fixed chance and no skill factors.
            if (UnityEngine.Random.Range(1.0f, GameDefine.score3Event[1]) <= GameDefine.score3Event[0])
            {
                add = (int)(UnityEngine.Random.Range(GameDefine.score3Factor[0], GameDefine.score3Factor[1]) * GameData.Player.cur_Game_Scores[2]);

                GameData.Player.cur_GameScoreExtra3[2] += add;

                ani = Ani.Find("score3ani");
            }
        }
        if(add>0)
        {
            // Turning the popup off and on again restarts its animation, even if one is already
            // playing.
            ani.gameObject.SetActive(false);
            ani.gameObject.SetActive(true);
            ani.Find("Image").Find("Text").gameObject.GetComponent<Text>().text = "+ " + add.ToString();
            ani.gameObject.GetComponent<Animator>().SetTrigger("get");
        }      
    }

    void DeviceWorking()
    {
        // The countdown runs only while device 4 is owned. Experience is paid on the tick after it
        // reaches 0, so the period is plantPeriod + 1 ticks.
        if(GameData.Player.DeviceLevel[4]==1)
        {
            if(plantTime<=0)
            {
                GameData.SetExp(GameDefine.plantExp);
                PlayGetAni("zhiwu_exp");
                plantTime = GameDefine.plantPeriod;
            }
            else
            {
                plantTime--;
            }
        }
    }

    static public void GameWin()
    {
        GameObject obj = GameObject.Find("Canvas");
        obj.transform.Find("win").gameObject.GetComponent<Win>().OpenWindow();        
    }

    public void GameOverrr()
    {
        // Wipes every PlayerPrefs key, including the sound, advert, share and tip flags and the
        // per-game arrays. It then writes DearPlayer again and returns to the menu without calling
        // GameData.Save.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetString("DearPlayer", string.Empty);
        SceneManager.LoadSceneAsync("menu");
    }


    void Timing(bool start)   //天色
    {
        // On Start, the sky shows day when DayTime is above DayTime[1] and night otherwise. Each
        // tick, DayTime counts down. Landing exactly on DayTime[1] switches to night. Reaching 0
        // resets it to DayTime[0] and switches to day.
        if(start)
        {
            if (GameData.World.DayTime > GameDefine.DayTime[1])
            {
                BackGround.Find("bg").gameObject.GetComponent<Animator>().SetTrigger("today");
                BackGround.Find("sky").gameObject.GetComponent<Animator>().SetTrigger("today");
            }
            else
            {
                BackGround.Find("bg").gameObject.GetComponent<Animator>().SetTrigger("tonight");
                BackGround.Find("sky").gameObject.GetComponent<Animator>().SetTrigger("tonight");
            }
        }
        else
        {
            GameData.World.DayTime--;

            if (GameData.World.DayTime == GameDefine.DayTime[1])
            {
                BackGround.Find("bg").gameObject.GetComponent<Animator>().SetTrigger("tonight");
                BackGround.Find("sky").gameObject.GetComponent<Animator>().SetTrigger("tonight");
            }
            else if (GameData.World.DayTime <= 0)
            {
                GameData.World.DayTime = GameDefine.DayTime[0];
                BackGround.Find("bg").gameObject.GetComponent<Animator>().SetTrigger("today");
                BackGround.Find("sky").gameObject.GetComponent<Animator>().SetTrigger("today");
            }
        }

        // The clouds always get the current count. While time is paused, Working sets this
        // parameter to 0 instead.
        BackGround.Find("clouds").gameObject.GetComponent<Animator>().SetInteger("daytime", GameData.World.DayTime);
    }


    void Awarding()
    {
        Award.Find("time").gameObject.SetActive(true);
        // A negative countdown is reset to awardTime. A countdown at 0 stays at 0 until GetAward
        // resets it. While it is at 0, it either pays out at once when AD is true or shows the
        // claimable state on every tick.
        if (GameData.Player.AwardLeftTime < 0)
        {
            GameData.Player.AwardLeftTime = GameDefine.awardTime;
        }
        else if (GameData.Player.AwardLeftTime > 0)
        {
            GameData.Player.AwardLeftTime--;
        }

        if (GameData.Player.AwardLeftTime == 0)
        {
            if (AD)
            {
                GetAward();
            }
            else
            {
                Award.Find("time").gameObject.SetActive(false);
                Award.parent.gameObject.GetComponent<Animator>().SetBool("canget", true);
            }
        }

        Award.Find("time").gameObject.GetComponent<Text>().text = GameData.Player.AwardLeftTime.ToString();
    }
    public void ViewAd()
    {
        // The reward advert, shown by the Ads component on Game, can be requested only when the
        // countdown is at 0. Otherwise the remaining ticks are formatted into string 467.
        if (GameData.Player.AwardLeftTime == 0)
        {
            Game.GetComponent<Ads>().ShowRewardAd();
        }
        else
        {
            string msg = string.Format(LanguageBase.GetString(467), GameData.Player.AwardLeftTime);
            SysMsg(msg);
        }
    }
    public void GetAward()
    {
        // Grants the experience, restarts the countdown, clears the claimable state, closes the
        // award window and resets the advert timer in Ads.
        GameData.SetExp(GameDefine.awardExp);
        string msg = LanguageBase.GetString(468);
        SysMsg(msg);

        viewAd = false;
        GameData.Player.AwardLeftTime = GameDefine.awardTime;

        Award.parent.gameObject.GetComponent<Animator>().SetBool("canget", false);
        Game.GetComponent<Award>().CloseWindow();

        InitAds();
    }
    void InitAds()
    {
        Ads.timekeeping = 0;       //触发再次允许打开广告
    }
    public static void RefreshAwardUI()
    {
        GameObject obj = GameObject.Find("Canvas");
        // Closing and reopening makes Award.OpenWindow run again, so the window rebuilds from the
        // current state.
        obj.transform.Find("award").gameObject.GetComponent<Award>().CloseChioce();
        obj.transform.Find("award").gameObject.GetComponent<Award>().CloseWindow();
        obj.transform.Find("award").gameObject.GetComponent<Award>().OpenWindow();
    }
    public static bool IsADRemoved()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so without a stored value this is false.
        // InitAdState caches the same test in AD.
        if (PlayerPrefs.GetInt("removedAD") == 998)
        {
            return true;
        }
        return false;
    }
    public static void InitAdState()
    {
        if (PlayerPrefs.GetInt("removedAD") == 998)
        {
            AD = true;
        }
        else
        {
            AD = false;
        }
    }

    public void SysMsg1(string msg)
    {
        SysMsg(msg);
    }
    public static void SysMsg(string msg)
    {
        // Finds the sysmsg component under Canvas on each call. It does not use the systemMsg
        // field.
        GameObject obj = GameObject.Find("Canvas");
        obj.transform.Find("sysmsg").gameObject.GetComponent<SystemMsg>().Msg(msg);
    }

    static public void OpenDoingMsg(string msg)
    {
        // doingMsg_time is not reset here, only in CloseDoingMsg. Update adds to it only while the
        // message is shown. CheckDoingMsg runs on world ticks, so the message closes at the first
        // tick after 7 seconds, and only while TimeGo is true.
        doingMsg_show = true;
        GameObject obj = GameObject.Find("Canvas");
        obj.transform.Find("doingSomething").gameObject.SetActive(true);
        obj.transform.Find("doingSomething").Find("msg").gameObject.GetComponent<Text>().text = msg;
    }
    static public void CloseDoingMsg()
    {
        doingMsg_show = false;
        doingMsg_time = 0;
        GameObject obj = GameObject.Find("Canvas");
        obj.transform.Find("doingSomething").gameObject.SetActive(false);
    }
    static private bool doingMsg_show = false;
    static private float doingMsg_time;
    void CheckDoingMsg()
    {
        if (doingMsg_show)
        {
            if (doingMsg_time >= 7)
            {
                CloseDoingMsg();
            }
        }
    }

    static public void FinishShare()
    {
        // With no share awards left, the share panel is hidden. Otherwise the share count goes up
        // by one, and the award panel is refreshed if it is open.
        if (!ShareAwardLeft())
        {
            GameObject obj = GameObject.Find("Canvas");
            obj.transform.Find("share").gameObject.SetActive(false);
        }
        else
        {
            PlayerPrefs.SetInt("shareTimes", GetShareTimes() + 1);

            GameObject obj = GameObject.Find("Canvas");
            if (obj.transform.Find("shareAward").gameObject.activeSelf)
            {
                RefreshShareAwardUI();
            }
        }
    }
    public static void CloseShareAwardUI()
    {
        GameObject obj = GameObject.Find("Canvas");
        obj.transform.Find("shareAward").gameObject.SetActive(false);
    }
    public static void RefreshShareAwardUI()
    {
        GameObject obj = GameObject.Find("Canvas");
        // When a reward can be claimed, the share buttons hide and btn_get shows; otherwise the
        // reverse. With no awards left, the panel and btn_share are hidden.
        if (CanGetShareAward())
        {
            obj.transform.Find("shareAward").Find("window").Find("img_back").Find("btn_share_weixin").gameObject.SetActive(false);
            obj.transform.Find("shareAward").Find("window").Find("img_back").Find("btn_share_weixin (1)").gameObject.SetActive(false);
            obj.transform.Find("shareAward").Find("window").Find("img_back").Find("btn_share_facebook").gameObject.SetActive(false);
            obj.transform.Find("shareAward").Find("window").Find("img_back").Find("btn_get").gameObject.SetActive(true);
        }
        else
        {
            obj.transform.Find("shareAward").Find("window").Find("img_back").Find("btn_share_weixin").gameObject.SetActive(true);
            obj.transform.Find("shareAward").Find("window").Find("img_back").Find("btn_share_weixin (1)").gameObject.SetActive(true);
            obj.transform.Find("shareAward").Find("window").Find("img_back").Find("btn_share_facebook").gameObject.SetActive(true);
            obj.transform.Find("shareAward").Find("window").Find("img_back").Find("btn_get").gameObject.SetActive(false);
        }

        if (!ShareAwardLeft())
        {
            CloseShareAwardUI();
            obj.transform.Find("btn_share").gameObject.SetActive(false);
        }
    }
    void UpdateBtns()
    {
        UpdateBtn_Share();

        UpdateBtn_Gift();

        // Start runs this once. The focus button hides after its award has been taken.
        if (GameData.Player.GetFocusAward == 1)
            Btn_Focus.gameObject.SetActive(false);
    }
    void UpdateBtn_Share()
    {
        // Runs every tick. It only switches to the no-award button and never switches back.
        if (!ShareAwardLeft())
        {
            GameObject obj = GameObject.Find("Canvas");
            obj.transform.Find("btn_share").gameObject.SetActive(false);
            obj.transform.Find("btn_share_noaward").gameObject.SetActive(true);
        }
    }
    void UpdateBtn_Gift()
    {

    }
    public static int GetShareAwardLeft()
    {
        // Both counters come from PlayerPrefs and read 0 when missing. With no shareAward value
        // stored, ShareAwardLeft is false.
        return PlayerPrefs.GetInt("shareAward");
    }
    public static int GetShareTimes()
    {
        return PlayerPrefs.GetInt("shareTimes");
    }
    public static bool CanGetShareAward()
    {
        bool canGet = false;
        if (ShareAwardLeft())
        {
            // Sharing can be claimed while the share count is greater than the number of rewards
            // already taken, which is shareAwardTimes minus the rewards left.
            if (GetShareTimes() - (GameDefine.shareAwardTimes - GetShareAwardLeft()) > 0)
            {
                // For example, with shareAwardTimes 3, two rewards left and two shares, 2 - 1 = 1,
                // so a reward can be claimed. After claiming, one is left, 2 - 2 = 0, and another
                // share is needed.
                canGet = true;
            }
        }
        return canGet;

    }
    public static bool ShareAwardLeft()
    {
        bool fenxiang = false;
        if (GetShareAwardLeft() > 0)
        {
            fenxiang = true;
        }
        return fenxiang;
    }

    public void GetShareAward()
    {
        if (CanGetShareAward())
        {
            // Does nothing unless CanGetShareAward is true. A claim pays shareAward experience and
            // lowers the rewards left by one.
            GameData.SetExp(GameDefine.shareAward);
            SysMsg("领取成功");
            UpdateTopInfo();
            PlayerPrefs.SetInt("shareAward", GetShareAwardLeft() - 1);
        }

    }


    public void OpenNewGameUI()
    {
        NewGameUI.gameObject.SetActive(true);
    }
    public void CloseNewGameUI()
    {
        NewGameUI.gameObject.SetActive(false);
    }

    public void GotoDownloadNewGame(int game)
    {
        if (game == 0)
        {
            // Opens an external page with Application.OpenURL. Both branches pass the same
            // address.
            Application.OpenURL("http://studio-home.example/newgame");
        }
        else
        {
            Application.OpenURL("http://studio-home.example/newgame");
        }
    }
    void CheckActiveNewGameUI()
    {
        // Runs every tick and only switches things on. The button appears from year 3 or 18000
        // players, and grows from year 5 or 1000000 players.
        if (GameData.World.Time[0] >= 3 || GameData.Player.MainPlayer >= 18000)
        {
            Btn_NewGame.gameObject.SetActive(true);
        }
        if (GameData.World.Time[0] >= 5 || GameData.Player.MainPlayer >= 1000000)
        {
            Btn_NewGame.GetComponent<Animator>().SetBool("big", true);
        }
    }


    
    public static bool IsSoundOn()
    {
        // Only the exact value "yes" counts as on. Any other value, including a missing key,
        // counts as off.
        if(PlayerPrefs.GetString("SoundOn")=="yes")
        {
            return true;
        }
        return false;
    }
    public void SoundOn()
    {
        // Toggles the setting despite its name. Off is shown by the switch icon at half alpha and
        // a muted BackgroundMusic source.
        if(!IsSoundOn())
        {
            AudioSwitch.gameObject.GetComponent<Image>().color = new Color(1, 1, 1, 1);
            PlayerPrefs.SetString("SoundOn","yes");
            GameObject.Find("BackgroundMusic").gameObject.GetComponent<AudioSource>().mute = false;
        }
        else
        {
            AudioSwitch.gameObject.GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
            PlayerPrefs.SetString("SoundOn", "no");
            GameObject.Find("BackgroundMusic").gameObject.GetComponent<AudioSource>().mute = true;
        }
    }
    void AudioSwitchInit()
    {
        if (IsSoundOn())
        {
            AudioSwitch.gameObject.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        }
        else
        {
            AudioSwitch.gameObject.GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
        }
    }
    public static void MusicInit()
    {
        if (IsSoundOn())
        {
            // BackgroundMusic is found by name on every call, so it must exist and be active in
            // the scene.
            GameObject.Find("BackgroundMusic").gameObject.GetComponent<AudioSource>().mute = false;
        }
        else
        {
            GameObject.Find("BackgroundMusic").gameObject.GetComponent<AudioSource>().mute = true;
        }
    }
    public static void StopMusic()
    {
        GameObject.Find("BackgroundMusic").gameObject.GetComponent<AudioSource>().mute = true;
    }

    public void ButtonClick_test3()
    {
    }
    public void ButtonClick_test2()
    {
    }


    public void TimeTest()
    {
    }
    public void ButtonClick_test()
    {

    }

    // Use this for initialization
    void Start()
    {
        // The static transforms must be set before ShowNewPlayerTip, UpdateTopInfo and the other
        // helpers run. AudioSwitch is replaced here by lookup.
        ShowLoading();
        Invoke("HideLoading", 1);

        UI_Ani = GameObject.Find("Canvas").transform.Find("Ani");
        Ani = GameObject.Find("sceneUI").transform.Find("Canvas").transform.Find("Ani");
        TopInfo = GameObject.Find("Canvas").transform.Find("information");
        AudioSwitch = GameObject.Find("Canvas").transform.Find("btn_audio");

        // TimeGo is set before ShowNewPlayerTip so that the tip can pause it again. MusicInit runs
        // at the end, so the music follows the sound setting even when the tip has paused time.
        TimeGo = true;

        ShowNewPlayerTip();

        // Any game in progress, with cur_GameId not -1, resumes development on load, even if it
        // was paused before.
        if (GameData.Player.cur_GameId != -1)  //有在制作游戏
        {
            GameData.Player.IsWorking = 1;
        }

        LoadNameAndRole();
        LoadDevice();
        UpdateTopInfo();
        UpdateSellingInfo(-1, -1);
        // The slider value must be set before UpdateProgress, which reads it.
        Slider_progress.value = GetCurSliderProgress();
        UpdateProgress();
        UpdateUIAchieve();

      

        Timing(true);
        
        Invoke("InitDevColor", 0.05f);
        Invoke("FirstEnter", 0.05f);       

        UpdateBtns();

        plantTime = GameDefine.plantPeriod;

        SetImgMake(false);

        MusicInit();

        AudioSwitchInit();
    }
    void Update()
    {
        Working();  
        // timekeeping keeps growing while time is paused. When TimeGo becomes true again, a tick
        // fires on the next frame.
        timekeeping += Time.deltaTime; 

        if (doingMsg_show)
        {
            doingMsg_time += Time.deltaTime;            
        }    
    }
    void Working()
    {
        if (!TimeGo)
        {
            BackGround.Find("clouds").gameObject.GetComponent<Animator>().SetInteger("daytime", 0);
            return;
        }

        // At most one tick runs per frame, however much time has passed. The clock advances first,
        // so every step sees the new time. Deving runs before GameSelling, and CheckDoingMsg runs
        // last.
        if (timekeeping >= GameDefine.perWorldTime)
        {
            timekeeping = 0;
            GameData.WorldTimeGo();
                             
            Timing(false);
            WorldEvent();
            CheckMonthly();
            Deving();
            GameSelling();          
            UpdateTime();
            Awarding();
            UpdateBtn_Share();
            CheckActiveNewGameUI();
            DeviceWorking();
            CheckDoingMsg();
        }
                
    }
}
