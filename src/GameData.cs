/*
 * Keeps the studio and the world in two static objects, Player and World, and stores them in
 * PlayerPrefs by reflection: each public field is saved under its prefix plus its field name, such
 * as "PlayerMoney". Each published title keeps its own keys under "Game" + id, and the "GameIds"
 * array lists the player's own titles. A title moves through ComputeGameScore during development,
 * then ComputeGameGrade, which sets World.PlatformRecmmend for ComputeGamePlayer.
 * ComputeGamePlayer writes the daily player curves that ComputeGameEarning reads, so these calls
 * must run in that order. InitGame then clears the title, and the achievement checks run whenever
 * a total changes.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The studio's save, the world clock and the rules the windows call. It sits in the game scene
/// like LanguageBase: its Awake reads the saved studio back when there is one ("DearPlayer" is
/// "yes"), and otherwise makes a new studio with the name and role the menu set.
/// A title's data lives under "Game" + id + field, such as "Game3GamePlayerIncrease0".
/// </summary>
public class GameData : MonoBehaviour
{
    /// <summary>
    /// SaveFields and LoadFields handle int, float, string, int[] and List&lt;int&gt; fields, and
    /// treat any other field type as List&lt;string&gt;. A renamed field gets a new key, so an
    /// older save leaves it at the default set here.
    /// </summary>
    public class PlayerData
    {
        public string Name = string.Empty;
        public int Role;
        public int Money = GameDefine.startMoney;
        public int Exp;
        public int MainPlayer;  //支持者
        public int TraitPoint = GameDefine.startTraitPoint;
        public int WorkingTime = GameDefine.workingTime[0];
        public int IsWorking;
        public int AwardLeftTime = -1;  //-1: 新存档开始倒计时
        public int GetFocusAward;
        public int Won;  //已达成百万支持者
        public int TotalEarning;  //累计收入
        public int TotalPlayer;  //累计下载
        public int[] Record = new int[5];  //最高收入、最高玩家、玩法、创意、美术
        /// <summary>
        /// These lengths follow the GameConfig name tables, but a loaded array replaces the whole
        /// field, so after Load the length is whatever was saved.
        /// </summary>
        public int[] DeviceLevel = new int[GameConfig.Device.Name.Length];
        public int[] Skill = new int[GameConfig.PlayerSkill.Name.Length];
        public int[] GameBackLevel = new int[GameConfig.GameBack.Name.Length];
        public int[] GameTypeLevel = new int[GameConfig.GameType.Name.Length];
        public int[] AchieveFinish = new int[GameConfig.Achievement.Name.Length];
        public List<int> cur_SellingGame = new List<int> { 0 };  //第0个只是占位
        public int cur_sel_GameBack;
        public int cur_sel_GameType;
        public int cur_sel_GameDevType;
        //在制作的游戏
        public int cur_GameId = -1;  //-1: 没有在制作的游戏
        public string cur_GameName = string.Empty;
        public int cur_GameBack;
        public int cur_GameType;
        public int cur_GameDevType;
        /// <summary>
        /// GetGamePlatform and ComputeGamePlayer check only [1] == 1 to decide that a title is on
        /// iOS.
        /// </summary>
        public int[] cur_GamePlatform = new int[] { 1, 0 };  //安卓、iOS
        public int[] cur_GamePublishTime = new int[5];
        /// <summary>
        /// Score reads this array with the score index, so 0 is gameplay, 1 creativity and 2 art.
        /// </summary>
        public int[] cur_GameTraitPoints = new int[3];
        /// <summary>
        /// ComputeGameScore fills these, and CurScores adds the two extra arrays to them before
        /// anything is graded or stored.
        /// </summary>
        public int[] cur_Game_Scores = new int[3];  //玩法、创意、美术
        public int[] cur_GameScoreExtra2 = new int[3];
        public int[] cur_GameScoreExtra3 = new int[3];
        public float curProgress;
    }

    public class WorldData
    {
        /// <summary>
        /// The clone matters because WorldTimeGo changes Time in place, and without it the shared
        /// GameDefine start array would advance too.
        /// </summary>
        public int[] Time = (int[])GameDefine.worldStartTime.Clone();  //年、月、周、日、时
        public int DayTime = GameDefine.DayTime[0];
        /// <summary>
        /// Ids at or above GameDefine.marketIDBase are market titles, so this first entry sits
        /// below that range and GetMarketTopGame leaves it out.
        /// </summary>
        public List<int> MarketGame = new List<int> { GameDefine.marketIDBase - 1 };  //最后一个的下一个将上市
        public List<string> News = new List<string>();
        /// <summary>
        /// There is one flag per GameConfig.Publish store, and ComputeGameGrade sets 1 where a
        /// store recommends the title.
        /// </summary>
        public int[] PlatformRecmmend = new int[GameConfig.Publish.Name.Length];
        /// <summary>
        /// A value of -1 means nothing is hot, and no theme or genre index matches it, so
        /// ComputeGamePlayer gives no hot bonus.
        /// </summary>
        public int curHotGameBack = -1;
        public int curHotGameType = -1;
        public int yearHotGameType = -1;
    }

    /// <summary>
    /// Both are static, so every window shares them across scene loads. Load and NewStudio replace
    /// the objects, so any reference kept from before points at the old data.
    /// </summary>
    public static PlayerData Player = new PlayerData();
    public static WorldData World = new WorldData();
    /// <summary>
    /// The achievements that GameConfig.Achievement.UIshow leaves out, grouped by kind.
    /// </summary>
    public static List<List<int>> LeaveAchieveList = LeaveAchieves();

    /// <summary>
    /// PlayerPrefsX uses this control character to join the News strings into one stored value and
    /// to split them again.
    /// </summary>
    const char newsSeparator = '\u001f';

    void Awake()
    {
        // Save writes "DearPlayer" as its last step, so a studio is loaded only after a complete
        // save.
        if (PlayerPrefs.GetString("DearPlayer") == "yes")
            Load();
        else
            NewStudio();
    }

    /// <summary>
    /// The menu fills Player.Name and Player.Role before this runs. Only those two are carried
    /// over, and every other field starts from its default.
    /// </summary>
    static void NewStudio()
    {
        PlayerData player = new PlayerData();
        player.Name = Player.Name;
        player.Role = Player.Role;
        // The first themes and genres are known, so the first title can be made.
        for (int i = 0; i < 5; i++)
            player.GameBackLevel[i] = 1;
        for (int i = 0; i < 4; i++)
            player.GameTypeLevel[i] = 1;
        Player = player;
        World = new WorldData();
        // A new studio also resets the stored count of share awards to the starting number.
        PlayerPrefs.SetInt("shareAward", GameDefine.shareAwardTimes);
    }

    public static void Load()
    {
        // Fresh objects come first, so any field with no saved key keeps its default instead of a
        // value from the previous session.
        Player = new PlayerData();
        World = new WorldData();
        LoadFields(Player, "Player");
        LoadFields(World, "World");
    }

    public static void Save()
    {
        SaveFields(Player, "Player");
        SaveFields(World, "World");
        int id = Player.cur_GameId;
        if (id != -1)
        {
            string key = "Game" + id;
            PlayerPrefs.SetString(key + "Name", Player.cur_GameName);
            PlayerPrefs.SetInt(key + "Back", Player.cur_GameBack);
            PlayerPrefs.SetInt(key + "Type", Player.cur_GameType);
            PlayerPrefs.SetInt(key + "DevType", Player.cur_GameDevType);
            // The stored scores already include both extra arrays, and GetGame_Scores later reads
            // this sum.
            PlayerPrefsX.SetIntArray(key + "Scores", CurScores());
            PlayerPrefsX.SetIntArray(key + "Platform", Player.cur_GamePlatform);
            PlayerPrefsX.SetIntArray(key + "GamePublishTime", Player.cur_GamePublishTime);
            // The id is added only when it is missing, so GameIds holds no duplicates. Its length
            // is the title count that Earning uses for upkeep.
            List<int> ids = new List<int>(GetGameList());
            if (!ids.Contains(id))
            {
                ids.Add(id);
                PlayerPrefsX.SetIntArray("GameIds", ids.ToArray());
            }
        }
        PlayerPrefs.SetString("DearPlayer", "yes");
    }

    static void SaveFields(object data, string prefix)
    {
        // Only public instance fields are returned here, and each one's key is the prefix joined
        // to the field name.
        foreach (FieldInfo field in data.GetType().GetFields())
        {
            string key = prefix + field.Name;
            object value = field.GetValue(data);
            // Dispatch is on the runtime value, while LoadFields dispatches on the declared field
            // type, so the two must handle the same set of types.
            if (value is int)
                PlayerPrefs.SetInt(key, (int)value);
            else if (value is float)
                PlayerPrefs.SetFloat(key, (float)value);
            else if (value is string)
                PlayerPrefs.SetString(key, (string)value);
            else if (value is int[])
                PlayerPrefsX.SetIntArray(key, (int[])value);
            else if (value is List<int>)
                PlayerPrefsX.SetIntArray(key, ((List<int>)value).ToArray());
            else
            {
                PlayerPrefs.DeleteKey(key);
                PlayerPrefsX.SetStringArray(key, newsSeparator, ((List<string>)value).ToArray());
            }
        }
    }

    static void LoadFields(object data, string prefix)
    {
        // The loop walks the same public fields as SaveFields, so the keys match for the same
        // class.
        foreach (FieldInfo field in data.GetType().GetFields())
        {
            string key = prefix + field.Name;
            // A key that was never saved is skipped, which leaves the constructor default in
            // place.
            if (!PlayerPrefs.HasKey(key))
                continue;
            if (field.FieldType == typeof(int))
                field.SetValue(data, PlayerPrefs.GetInt(key));
            else if (field.FieldType == typeof(float))
                field.SetValue(data, PlayerPrefs.GetFloat(key));
            else if (field.FieldType == typeof(string))
                field.SetValue(data, PlayerPrefs.GetString(key));
            else if (field.FieldType == typeof(int[]))
                field.SetValue(data, PlayerPrefsX.GetIntArray(key));
            else if (field.FieldType == typeof(List<int>))
                field.SetValue(data, new List<int>(PlayerPrefsX.GetIntArray(key)));
            else
                field.SetValue(data, new List<string>(PlayerPrefsX.GetStringArray(key, newsSeparator)));
        }
    }

    /// <summary>
    /// After publishing: clears the title in the making, so the next one starts clean.
    /// </summary>
    public static void InitGame()
    {
        int type = Player.cur_GameType;
        int devType = Player.cur_GameDevType;
        // Setting the id to -1 before CheckAchieve lets GetAchieveCur count the title just
        // published, since it skips only the id still in the making.
        Player.cur_GameId = -1;
        Player.cur_GameName = string.Empty;
        // New arrays are assigned rather than cleared in place, so no array handed out earlier
        // changes.
        Player.cur_GamePublishTime = new int[5];
        Player.cur_GameTraitPoints = new int[3];
        Player.cur_Game_Scores = new int[3];
        Player.cur_GameScoreExtra2 = new int[3];
        Player.cur_GameScoreExtra3 = new int[3];
        Player.curProgress = 0;
        // Achievement kind 2 counts titles by genre and kind 3 by development method, so each call
        // passes that title's value.
        CheckAchieve(2, type);
        CheckAchieve(3, devType);
        // With the id now -1, this Save stores Player and World but no title keys.
        Save();
    }

    //时间走一格：每天 oneDayTime / perWorldTime 格，每周10天，每月4周，每年12月
    public static void WorldTimeGo()
    {
        int[] time = World.Time;
        // Each check below runs after the carry from the one before, so one tick can roll several
        // units. For example, the last hour of day 10, week 4 and month 12 becomes hour 1, day 1,
        // week 1, month 1 of the next year. Every unit counts from 1.
        time[4]++;
        if (time[4] > GameDefine.oneDayTime / GameDefine.perWorldTime)
        {
            time[4] = 1;
            time[3]++;
        }
        if (time[3] > 10)
        {
            time[3] = 1;
            time[2]++;
        }
        if (time[2] > 4)
        {
            time[2] = 1;
            time[1]++;
        }
        if (time[1] > 12)
        {
            time[1] = 1;
            time[0]++;
        }
    }

    #region 制作游戏
    /// <summary>
    /// Progress per tick: stage 0 is development, which the speed devices help; 1 is design and art.
    /// </summary>
    public static float GetDevSpeed(int stage)
    {
        // The method's Time is the divisor, so a method with a longer Time gives less progress per
        // tick.
        float speed = GameDefine.devTime / GameConfig.GameDevType.Time[Player.cur_GameDevType];
        if (stage == 0)
            speed *= 1 + GetDeviceEffect(2);
        return speed;
    }

    /// <summary>
    /// The best learned skill of a kind, as a fraction: 0 gameplay, 1 creativity, 2 development
    /// speed, 3 own art, 4 chance of an extra score, 5 size of an extra score.
    /// </summary>
    public static float GetSkillEffect(int kind)
    {
        float effect = 0;
        for (int i = 0; i < Player.Skill.Length; i++)
        {
            // Only learned skills (value 1) count. The strongest effect of the kind wins and
            // effects are not added, so with no learned skill the result is 0.
            if (Player.Skill[i] == 1 && GameConfig.PlayerSkill.Kind[i] == kind && GameConfig.PlayerSkill.Effect[i] > effect)
                effect = GameConfig.PlayerSkill.Effect[i];
        }
        return effect;
    }

    static float GetDeviceEffect(int kind)
    {
        float effect = 0;
        for (int i = 0; i < Player.DeviceLevel.Length; i++)
        {
            // Any level above 0 gives a device's full effect. Devices of the same kind add their
            // effects together.
            if (Player.DeviceLevel[i] > 0 && GameConfig.Device.Kind[i] == kind)
                effect += GameConfig.Device.Effect[i];
        }
        return effect;
    }

    /// <summary>
    /// Stage 1 (end of design) sets the expected gameplay and creativity, stage 2 (end of
    /// development) sets them for good, stage 3 sets the art from the art chosen (-1: own art).
    /// </summary>
    public static void ComputeGameScore(int stage, int art)
    {
        float[] range = GameConfig.GameDevType.Effect[Player.cur_GameDevType];
        // Stage 1 uses the middle of the method's range, so the estimate does not change between
        // views. Later stages draw from the range at random. For example, a range of 0.8–1.2 gives
        // exactly 1.0 at stage 1.
        float method = stage == 1 ? (range[0] + range[1]) / 2 : Random.Range(range[0], range[1]);
        if (stage == 3)
        {
            // Art table effects are stored as percentages, so an effect of 20 becomes 0.2. Own art
            // uses skill kind 3 instead.
            float artEffect = art == -1 ? GetSkillEffect(3) : GameConfig.Art.Effect[art] / 100f;
            Player.cur_Game_Scores[2] = Score(2, artEffect, 3, method);
        }
        else
        {
            // The device kind passed equals the score index. A stage 2 call overwrites the stage 1
            // estimate with a new random method factor.
            Player.cur_Game_Scores[0] = Score(0, GetSkillEffect(0), 0, method);
            Player.cur_Game_Scores[1] = Score(1, GetSkillEffect(1), 1, method);
        }
    }

    //基础分 × 特质点 × 技能或美术 × 设备 × 角色 × 研发方式
    static int Score(int index, float effect, int deviceKind, float method)
    {
        // Worked example with made-up inputs: a base of 100, 2 trait points with a traitEffect of
        // 10 gives 1.2, a skill of 0.1 gives 1.1, no devices gives 1 and a method of 1.0 gives 1.
        // The score is 100 × 1.2 × 1.1 × 1 × 1 = 132.
        float score = GameDefine.scores[index] * (1 + Player.cur_GameTraitPoints[index] * GameDefine.traitEffect / 100f) * (1 + effect) * (1 + GetDeviceEffect(deviceKind)) * method;
        // Role numbers line up with score indexes, so role 0 raises gameplay, role 1 creativity
        // and role 2 art.
        if (Player.Role == index)
            score *= 1 + GameConfig.PlayerRole.Effect;
        // The cast drops the fraction, so 132.9 is stored as 132.
        return (int)score;
    }

    static int[] CurScores()
    {
        int[] scores = new int[3];
        for (int i = 0; i < scores.Length; i++)
            scores[i] = Player.cur_Game_Scores[i] + Player.cur_GameScoreExtra2[i] + Player.cur_GameScoreExtra3[i];
        return scores;
    }

    /// <summary>
    /// [0] the average grade, [1..4] one for each GameConfig.Publish store. The grades are drawn
    /// once for a title; World.PlatformRecmmend marks the stores that recommend it.
    /// </summary>
    public static string[] ComputeGameGrade()
    {
        string key = "Game" + Player.cur_GameId;
        // The grades are rolled only the first time for each title id. Opening the result again
        // reads the stored grades and recommendation flags.
        if (!PlayerPrefs.HasKey(key + "Grade"))
        {
            int total = 0;
            foreach (int score in CurScores())
                total += score;
            string[] grades = new string[GameConfig.Publish.Name.Length + 1];
            int[] recommend = new int[GameConfig.Publish.Name.Length];
            float sum = 0;
            for (int i = 0; i < recommend.Length; i++)
            {
                // A total equal to standardScore gives 10 before the spread. The spread of
                // 0.85–1.15 turns that into 8.5–11.5, which the clamp holds to 10.
                float grade = Mathf.Clamp(total / GameDefine.standardScore * 10 * Random.Range(0.85f, 1.15f), 1, 10);
                grades[i + 1] = grade.ToString("f1");
                // A store recommends the title when its own grade is at least 8 after clamping.
                recommend[i] = grade >= 8 ? 1 : 0;
                sum += grade;
            }
            // Every store grade is already clamped, so the average also stays between 1 and 10.
            grades[0] = (sum / recommend.Length).ToString("f1");
            PlayerPrefsX.SetStringArray(key + "Grade", grades);
            PlayerPrefsX.SetIntArray(key + "Recommend", recommend);
        }
        // The flags are read back from storage, so a repeated call sets the same recommendations
        // that were first rolled.
        World.PlatformRecmmend = PlayerPrefsX.GetIntArray(key + "Recommend");
        return GetGameGrade(Player.cur_GameId);
    }

    public static string[] GetGameGrade(int id)
    {
        return PlayerPrefsX.GetStringArray("Game" + id + "Grade");
    }

    /// <summary>
    /// The new players of each kind for each day on sale: more for better scores, for the levels of
    /// the theme and genre, for the hot theme and genre, for recommending stores and for iOS.
    /// </summary>
    public static void ComputeGamePlayer()
    {
        int[] scores = CurScores();
        float total = scores[0] + scores[1] + scores[2];
        // The score ratio is capped at 2, so a run lasts 20 to 100 days. For example, half the
        // standard score gives 20 + 20 = 40 days.
        int days = 20 + (int)(40 * Mathf.Min(total / GameDefine.standardScore, 2));  //销售天数

        // A level is the index into the Effect table, so level 0 uses Effect[0].
        float factor = (1 + GameConfig.GameBack.Effect[Player.GameBackLevel[Player.cur_GameBack]]) * (1 + GameConfig.GameType.Effect[Player.GameTypeLevel[Player.cur_GameType]]);
        bool hotBack = Player.cur_GameBack == World.curHotGameBack;
        bool hotType = Player.cur_GameType == World.curHotGameType;
        // Being hot in both theme and genre uses the larger factor, [1], instead of applying two
        // bonuses.
        if (hotBack && hotType)
            factor *= 1 + GameDefine.hotBackTypeFactor[1];
        else if (hotBack || hotType)
            factor *= 1 + GameDefine.hotBackTypeFactor[0];
        if (Player.cur_GameType == World.yearHotGameType)
            factor *= 1 + Random.Range(GameDefine.yearHotTypeFactor[0], GameDefine.yearHotTypeFactor[1]);
        foreach (int recommend in World.PlatformRecmmend)
        {
            // Each recommending store multiplies the factor again, so two stores give 1.25 × 1.25
            // = 1.5625.
            if (recommend > 0)
                factor *= 1.25f;
        }
        if (Player.cur_GamePlatform[1] == 1)
            factor *= GameDefine.iosPlayerFactor;

        // One low and one high value are drawn per title and shared by all three kinds of players.
        float low = Random.Range(GameDefine.playerFactor_min_min, GameDefine.playerFactor_min_max);
        float high = Random.Range(GameDefine.playerFactor_max_min, GameDefine.playerFactor_max_max);
        // Because days is at least 20, peak is at least 5 and days − peak is positive, so neither
        // division in the curve is by zero.
        int peak = days / 4;
        for (int k = 0; k < GameDefine.player.Length; k++)
        {
            float perDay = GameDefine.player[k] * ScoreScale(scores[k], GameDefine.playerExScore, GameDefine.playerFactorEx) * factor;
            int[] curve = new int[days];
            for (int d = 0; d < days; d++)
            {
                // Rises to a peak in the first quarter, then falls away.
                float shape = d < peak ? (d + 1f) / peak : (float)(days - d) / (days - peak);
                curve[d] = (int)(perDay * (low + (high - low) * shape));
            }
            // The kind index is added to the key, which is how GamePlayerIncrease0, 1 and 2 find
            // each curve.
            PlayerPrefsX.SetIntArray("Game" + Player.cur_GameId + "GamePlayerIncrease" + k, curve);
        }
    }

    //分数在范围内从1倍到factor倍
    static float ScoreScale(float score, float[] range, float factor)
    {
        // Example: with a range of 100–300 and a factor of 3, a score of 200 gives 1 + 0.5 × 2 =
        // 2. Scores below the range give 1, and scores above it give the full factor.
        return 1 + (Mathf.Clamp(score, range[0], range[1]) - range[0]) / (range[1] - range[0]) * (factor - 1);
    }

    public static void ComputeGameEarning()
    {
        // This reads the curves ComputeGamePlayer stored, so it must run after that. It uses
        // CurScores rather than the stored Scores.
        int id = Player.cur_GameId;
        int gameplay = CurScores()[0];
        int[] increase0 = GamePlayerIncrease0(id);
        int[] increase1 = GamePlayerIncrease1(id);
        int[] increase2 = GamePlayerIncrease2(id);
        int[] earning = new int[increase0.Length];
        for (int d = 0; d < earning.Length; d++)
            earning[d] = Earning(gameplay, increase0[d]) + Earning(gameplay, increase1[d]) + Earning(gameplay, increase2[d]);
        PlayerPrefsX.SetIntArray("Game" + id + "GameEarningIncrease", earning);
    }

    public static void ComputeExp()
    {
        int total = 0;
        foreach (int score in CurScores())
            total += score;
        // Experience follows the total score measured against the base gameplay score, times a
        // random factor from the ExpFactor range.
        SetExp((int)(GameDefine.ExpBase * total / GameDefine.scores[0] * Random.Range(GameDefine.ExpFactor[0], GameDefine.ExpFactor[1])));
    }
    #endregion

    #region 销售
    public static int ComputeEarning(int id, int players)
    {
        // A published title is paid from its stored gameplay score, not from the title in the
        // making.
        return Earning(GetGame_Scores(id)[0], players);
    }

    //玩法越好，每个玩家带来越多；减去维护费，每研发一个新游戏降低payRateOff
    static int Earning(int gameplay, int players)
    {
        // Example with made-up values: a payRate of 0.3, a payRateOff of 0.05 and 2 titles in
        // GameIds give an upkeep of 0.2, so the studio keeps 80%. Once there are enough titles,
        // the upkeep reaches 0.
        float upkeep = Mathf.Clamp(GameDefine.payRate - GameDefine.payRateOff * GetGameList().Length, 0, 1);
        return (int)(players * gameplay / GameDefine.scores[0] * GetMoneyScale() * (1 - upkeep));
    }

    public static float GetMoneyScale()
    {
        // Year 1 uses MoneyScale[0]. Any year past the end of the table keeps using the last
        // entry.
        int year = World.Time[0] - 1;
        if (year > GameDefine.MoneyScale.Length - 1)
            year = GameDefine.MoneyScale.Length - 1;
        return GameDefine.MoneyScale[year];
    }

    public static int[] GamePublishTime(int id)
    {
        return PlayerPrefsX.GetIntArray("Game" + id + "GamePublishTime");
    }

    public static int[] GamePlayerIncrease0(int id)
    {
        return PlayerPrefsX.GetIntArray("Game" + id + "GamePlayerIncrease0");
    }

    public static int[] GamePlayerIncrease1(int id)
    {
        return PlayerPrefsX.GetIntArray("Game" + id + "GamePlayerIncrease1");
    }

    public static int[] GamePlayerIncrease2(int id)
    {
        return PlayerPrefsX.GetIntArray("Game" + id + "GamePlayerIncrease2");
    }

    public static int[] GameEarningIncrease(int id)
    {
        return PlayerPrefsX.GetIntArray("Game" + id + "GameEarningIncrease");
    }

    public static int[] GetGamePlayer(int id)
    {
        // The extra arguments give an array of three zeros when the title has no stored player
        // counts.
        return PlayerPrefsX.GetIntArray("Game" + id + "GamePlayer", 0, 3);
    }

    public static void SetGamePlayer(int id, int[] players)
    {
        PlayerPrefsX.SetIntArray("Game" + id + "GamePlayer", players);
    }

    public static int GetGamePlayerNum(int id)
    {
        int num = 0;
        foreach (int players in GetGamePlayer(id))
            num += players;
        return num;
    }

    public static int GetGameEarnings(int id)
    {
        return PlayerPrefs.GetInt("Game" + id + "GameEarnings");
    }

    public static void SetGameEarnings(int id, int earnings)
    {
        // Only the change from the stored amount is added, so passing a title's running total
        // again does not count it twice. Example: stored 500, new 800 and a TotalEarning of 1000
        // give 1300. The long sum caps the result at int.MaxValue.
        long total = (long)Player.TotalEarning + earnings - GetGameEarnings(id);
        Player.TotalEarning = total > int.MaxValue ? int.MaxValue : (int)total;
        PlayerPrefs.SetInt("Game" + id + "GameEarnings", earnings);
        CheckAchieve(0, 0);
    }

    /// <summary>
    /// The supporters a finished run leaves: a share of its players that grows with creativity.
    /// </summary>
    public static int GetGameMainPlayer(int id)
    {
        // Creativity is clamped and then divided by the low bound, so a score at or below the low
        // bound uses a multiplier of 1. A score at the high bound uses high ÷ low.
        float creativity = Mathf.Clamp(GetGame_Scores(id)[1], GameDefine.mainPlayerScore[0], GameDefine.mainPlayerScore[1]);
        return (int)(GetGamePlayerNum(id) * GameDefine.mainPlayerFactor * creativity / GameDefine.mainPlayerScore[0]);
    }

    public static int GetGameADPlayer(int id)
    {
        return PlayerPrefs.GetInt("Game" + id + "ADPlayer");
    }

    public static void SetADPlayer(int id, int players)
    {
        PlayerPrefs.SetInt("Game" + id + "ADPlayer", players);
    }

    public static string GetGameName(int id)
    {
        return PlayerPrefs.GetString("Game" + id + "Name");
    }

    public static string GetGameBack(int id)
    {
        return LanguageBase.GetString(GameConfig.GameBack.Name[PlayerPrefs.GetInt("Game" + id + "Back")]);
    }

    public static string GetGameType(int id)
    {
        return LanguageBase.GetString(GameConfig.GameType.Name[PlayerPrefs.GetInt("Game" + id + "Type")]);
    }

    public static string GetGameDevType(int id)
    {
        return LanguageBase.GetString(GameConfig.GameDevType.Name[PlayerPrefs.GetInt("Game" + id + "DevType")]);
    }

    /// <summary>
    /// -1 gives the platforms of the title in the making; iOS needs the iMac.
    /// </summary>
    public static string GetGamePlatform(int id)
    {
        // A title with no stored platform key reads as two zeros, which counts as Android only.
        int[] platform = id == -1 ? Player.cur_GamePlatform : PlayerPrefsX.GetIntArray("Game" + id + "Platform", 0, 2);
        // When the title is not on iOS, a fixed text id is shown in its place.
        string ios = platform[1] == 1 ? LanguageBase.GetString(GameConfig.Publish.Platform[1]) : LanguageBase.GetString(472);
        return LanguageBase.GetString(GameConfig.Publish.Platform[0]) + " / " + ios;
    }

    public static int[] GetGame_Scores(int id)
    {
        return PlayerPrefsX.GetIntArray("Game" + id + "Scores", 0, 3);
    }

    public static void SetCurPlayer(int player0, int player1, int player2)
    {
        // All three kinds of players are added together, and the long sum caps the total at
        // int.MaxValue.
        long total = (long)Player.TotalPlayer + player0 + player1 + player2;
        Player.TotalPlayer = total > int.MaxValue ? int.MaxValue : (int)total;
        CheckAchieve(1, 0);
    }
    #endregion

    #region 游戏列表
    public static int[] GetGameList()
    {
        return PlayerPrefsX.GetIntArray("GameIds");
    }

    //自己的游戏按收入排名
    public static int[] GetTopGame(int num)
    {
        return TopByEarning(new List<int>(GetGameList()), num);
    }

    //已上市的市场游戏和自己的游戏一起按收入排名
    public static int[] GetMarketTopGame(int num)
    {
        List<int> ids = new List<int>(GetGameList());
        foreach (int id in World.MarketGame)
        {
            // Only real market ids are added here, which drops the placeholder entry below
            // marketIDBase.
            if (id >= GameDefine.marketIDBase)
                ids.Add(id);
        }
        return TopByEarning(ids, num);
    }

    static int[] TopByEarning(List<int> ids, int num)
    {
        // Titles are sorted from highest earning to lowest. Each comparison reads the earning
        // again, from PlayerPrefs for the player's own titles.
        ids.Sort((a, b) => GetAnyGameEarning(b).CompareTo(GetAnyGameEarning(a)));
        // When num is at least the count, every title is returned.
        if (ids.Count > num)
            ids.RemoveRange(num, ids.Count - num);
        return ids.ToArray();
    }

    public static string GetAnyGameName(int id)
    {
        // Ids below marketIDBase are the player's own titles. All others index the
        // GameConfig.MarketGame tables at id − marketIDBase.
        if (id < GameDefine.marketIDBase)
            return GetGameName(id);
        return LanguageBase.GetString(GameConfig.MarketGame.Name[id - GameDefine.marketIDBase]);
    }

    public static string GetAnyGameCompany(int id)
    {
        if (id < GameDefine.marketIDBase)
            return Player.Name;
        return LanguageBase.GetString(GameConfig.MarketGame.Company[id - GameDefine.marketIDBase]);
    }

    public static int GetAnyGameEarning(int id)
    {
        if (id < GameDefine.marketIDBase)
            return GetGameEarnings(id);
        return GameConfig.MarketGame.Earning[id - GameDefine.marketIDBase];
    }

    public static string GetAnyGameBack(int id)
    {
        if (id < GameDefine.marketIDBase)
            return GetGameBack(id);
        return LanguageBase.GetString(GameConfig.GameBack.Name[GameConfig.MarketGame.GameBack[id - GameDefine.marketIDBase]]);
    }

    public static string GetAnyGameType(int id)
    {
        if (id < GameDefine.marketIDBase)
            return GetGameType(id);
        return LanguageBase.GetString(GameConfig.GameType.Name[GameConfig.MarketGame.GameType[id - GameDefine.marketIDBase]]);
    }
    #endregion

    #region 金钱、经验、支持者
    public static void SetMoney(int add)
    {
        long money = (long)Player.Money + add;
        // Money is capped only at the top, at GameDefine.maxMoney. A negative add can take it
        // below zero.
        Player.Money = money > GameDefine.maxMoney ? GameDefine.maxMoney : (int)money;
    }

    public static void SetExp(int add)
    {
        Player.Exp += add;
    }

    //达成一百万支持者即胜利，只一次
    public static void SetMainPlayer(int add)
    {
        Player.MainPlayer += add;
        // Won is saved with Player, so GameWin fires once per studio, even across later saves and
        // loads.
        if (Player.MainPlayer >= 1000000 && Player.Won == 0)
        {
            Player.Won = 1;
            GameLogic.GameWin();
        }
    }
    #endregion

    #region 成就
    static List<List<int>> LeaveAchieves()
    {
        List<List<int>> list = new List<List<int>>();
        for (int i = 0; i < GameConfig.Achievement.Kind.Length; i++)
        {
            int kind = GameConfig.Achievement.Kind[i];
            // The list grows to reach each kind, so list[kind] exists even when every achievement
            // of that kind is shown in the UI.
            while (list.Count <= kind)
                list.Add(new List<int>());
            if (System.Array.IndexOf(GameConfig.Achievement.UIshow, i) < 0)
                list[kind].Add(i);
        }
        return list;
    }

    /// <summary>
    /// Marks each goal of the kind that is reached (for kinds 2 and 3, of that genre or method),
    /// gives its supporters and shows the achievement toast.
    /// </summary>
    public static void CheckAchieve(int kind, int param)
    {
        for (int i = 0; i < GameConfig.Achievement.Kind.Length; i++)
        {
            // Finished achievements are skipped, so each one gives its supporters only once.
            if (GameConfig.Achievement.Kind[i] != kind || Player.AchieveFinish[i] == 1)
                continue;
            // Kinds 2 and 3 only check achievements whose Param matches the genre or method passed
            // in.
            if ((kind == 2 || kind == 3) && GameConfig.Achievement.Param[i] != param)
                continue;
            if (GetAchieveCur(i) < GameConfig.Achievement.Goal[i])
                continue;
            Player.AchieveFinish[i] = 1;
            // This can reach the million-supporter mark and call GameLogic.GameWin in the middle
            // of the loop.
            SetMainPlayer(GameConfig.Achievement.MainPlayer[i]);
            string msg = string.Format(LanguageBase.GetString(473), LanguageBase.GetString(GameConfig.Achievement.Name[i]));
            // The toast is found by name on each hit, which needs a "Canvas" object with a
            // "newsTip" child in the scene.
            GameObject.Find("Canvas").transform.Find("newsTip").gameObject.GetComponent<NewsTip>().Msg(msg, 2, GameConfig.Achievement.MainPlayer[i]);
        }
        // The achievement UI is refreshed even when nothing new was finished.
        GameLogic.UpdateUIAchieve();
    }

    static int GetAchieveCur(int id)
    {
        int kind = GameConfig.Achievement.Kind[id];
        if (kind == 0)
            return Player.TotalEarning;
        if (kind == 1)
            return Player.TotalPlayer;
        int count = 0;
        // Kind 4 counts the player's own titles that are in the market top list. Kinds 2 and 3
        // walk every title in GameIds.
        int[] games = kind == 4 ? GetMarketTopGame(GameDefine.marketTop) : GetGameList();
        foreach (int game in games)
        {
            // The title in the making and all market titles are never counted.
            if (game == Player.cur_GameId || game >= GameDefine.marketIDBase)
                continue;
            if (kind == 4
                || (kind == 2 && PlayerPrefs.GetInt("Game" + game + "Type") == GameConfig.Achievement.Param[id])
                || (kind == 3 && PlayerPrefs.GetInt("Game" + game + "DevType") == GameConfig.Achievement.Param[id]))
                count++;
        }
        return count;
    }

    public static string GetAchieveDescAndCur(int id)
    {
        int kind = GameConfig.Achievement.Kind[id];
        int goal = GameConfig.Achievement.Goal[id];
        string desc;
        if (kind == 2)
            desc = string.Format(LanguageBase.GetString(75), LanguageBase.GetString(GameConfig.GameType.Name[GameConfig.Achievement.Param[id]]), goal);
        else if (kind == 3)
            desc = string.Format(LanguageBase.GetString(76), LanguageBase.GetString(GameConfig.GameDevType.Name[GameConfig.Achievement.Param[id]]), goal);
        else
            desc = string.Format(LanguageBase.GetString(73 + kind), goal);
        // The current value from GetAchieveCur is added after the goal text, so the window shows
        // progress toward the goal.
        return desc + string.Format(LanguageBase.GetString(474), GetAchieveCur(id));
    }
    #endregion
}
