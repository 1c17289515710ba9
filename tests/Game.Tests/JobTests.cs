/*
 * Plays each job of the game from the player's side, either from the start of the host or after
 * Studio(). A test passes command strings to Run, then checks objects by path, the printed output,
 * PlayerPrefs and GameData. The commands used are "wait" for seconds of play, "call" for a script
 * method with its arguments, "set" for a UI value and "swipe" for a drag. Paths name objects under
 * Canvas or Scene, and a "#" segment picks a list row by its id or index. Tests that need a
 * restart point PlayerPrefs.file at a temporary file, save, call Program.Start and then continue
 * from the menu.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One short test a job of ../shared/PROJECT.md, played through the host's scenes and commands.
public class JobTests : Play
{
    /// <summary>
    /// The scroll list inside a window; a row segment "#n" follows it.
    /// </summary>
    const string Grid = "/window/scroll/grid/";

    static string Words(int text)
    {
        // Takes text number `text` in the current language and keeps only the part before the
        // first '{' or line break, trimmed. A format string such as "Need {0} exp" becomes "Need",
        // which Printed can then find whatever value was filled in.
        return LanguageBase.GetString(text).Split('{', '\n')[0].Trim();
    }

    [Fact]
    public void Start_LoadingTurnsSoundOnAndOpensTheMenu()
    {
        // Three seconds are enough to reach the menu scene. By then sound must be switched on in
        // PlayerPrefs and the first menu page shown.
        Run("wait 3");
        Assert.Equal("menu", EngineLoop.sceneName);
        Assert.Equal("yes", PlayerPrefs.GetString("SoundOn"));
        Assert.True(Active("Canvas/menu1"));
    }

    [Fact]
    public void NewStudio_RefusesAnEmptyNameThenEntersWithAFreshSave()
    {
        // CreateName with no argument is an empty name: text 500 must be printed and the role
        // choice must stay hidden.
        Run("wait 3", "call Menu.OpenNewGameUI", "call Menu.CreateName");
        Assert.True(Printed(Words(500)));
        Assert.False(Active("Canvas/newgame/selectrole"));
        // With a name and role 2, 1.5 seconds load the game scene on a fresh save: start money,
        // the name in the top bar and no title in the making (id -1).
        Run("call Menu.CreateName Pixel Forge", "call Menu.SelectRole 2", "wait 1.5");
        Assert.Equal("game", EngineLoop.sceneName);
        Assert.Equal("Pixel Forge", Text("Canvas/information/img_name/Name"));
        Assert.Equal(2, GameData.Player.Role);
        Assert.Equal(GameDefine.startMoney.ToString(), Text("Canvas/information/Money/Text"));
        Assert.Equal(-1, GameData.Player.cur_GameId);
    }

    [Fact]
    public void Continue_RestoresTheSaveAfterTheHostStartsAgain()
    {
        // A unique temporary file keeps this save apart from other runs.
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
        PlayerPrefs.file = file;
        Studio();
        GameData.Player.Exp = 77;
        Run("call GameLogic.ButtonClick_EnterMenu", "wait 1.5");
        Assert.True(Active("Canvas/menu2"));
        // PlayerPrefs.Save writes the file. Clearing Player and calling Program.Start then act as
        // a restart of the host.
        PlayerPrefs.Save();
        GameData.Player = new GameData.PlayerData();
        Program.Start();
        // The file is removed right after the restart, so the values checked below must already
        // have been read by then.
        File.Delete(file);
        // Continue from the menu must bring back exp 77 and the studio's name.
        Run("wait 3", "call Menu.ButtonClick_EnterGame", "wait 1.5");
        Assert.Equal(77, GameData.Player.Exp);
        Assert.Equal("Pixel Forge", Text("Canvas/information/img_name/Name"));
    }

    [Fact]
    public void Continue_AfterPublishingAndClosingHoldsNoTitleInTheMaking()
    {
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
        PlayerPrefs.file = file;
        Studio();
        MakeAndPublish();
        // Publishing finishes the title. After a restart, Continue must therefore show no finish
        // window, hold no title in the making, and keep both the exp and the one title on sale
        // ({0, 1}).
        int exp = GameData.Player.Exp;
        PlayerPrefs.Save();
        GameData.Player = new GameData.PlayerData();
        Program.Start();
        File.Delete(file);
        Run("wait 3", "call Menu.ButtonClick_EnterGame", "wait 3");
        Assert.False(Active("Canvas/devFinish"));
        Assert.Equal(-1, GameData.Player.cur_GameId);
        Assert.Equal(exp, GameData.Player.Exp);
        Assert.Equal(new int[] { 0, 1 }, GameData.Player.cur_SellingGame.ToArray());
    }

    [Fact]
    public void Restart_SixPressesWipeTheSaveButKeepLanguageAndSound()
    {
        Studio();
        GameData.Player.Money = 5;
        Run("call GameLogic.ButtonClick_EnterMenu", "wait 1.5");
        // The first five presses only warn: text 499 is printed with 1, the one press still
        // needed, and the save remains.
        for (int i = 0; i < 5; i++)
            Run("call Menu.Restart");
        Assert.True(Printed(string.Format(LanguageBase.GetString(499), 1)));
        Assert.Equal("yes", PlayerPrefs.GetString("DearPlayer"));
        // The sixth press clears DearPlayer and the money key but keeps Language at 3 and sound
        // on, and it opens the new-game page.
        Run("call Menu.Restart");
        Assert.Equal(string.Empty, PlayerPrefs.GetString("DearPlayer"));
        Assert.False(PlayerPrefs.HasKey("PlayerMoney"));
        Assert.Equal(3, PlayerPrefs.GetInt("Language"));
        Assert.Equal("yes", PlayerPrefs.GetString("SoundOn"));
        Assert.True(Active("Canvas/newgame"));
        // A studio made after the wipe starts again at startMoney, so the old save's 5 does not
        // carry over.
        Run("call Menu.CreateName Second", "call Menu.SelectRole 0", "wait 1.5");
        Assert.Equal(GameDefine.startMoney, GameData.Player.Money);
    }

    [Fact]
    public void Language_TheChoiceIsUsedByTheNextSceneLoad()
    {
        Run("wait 3", "call Menu.OpenLanguageUI");
        Assert.Equal("日本語", Text("Canvas/language" + Grid + "#4/name"));
        // Row #4 shows "日本語". Choosing it stores 4, and after the menu scene reloads the start
        // button reads Languages[3][332], so the stored number is one above the table index.
        Run("call LanguageBase.SetLanguage1 Canvas/language" + Grid + "#4", "call Menu.CloseLanguageUI", "call Menu.ReloadScene", "wait 0.2");
        Assert.Equal(4, PlayerPrefs.GetInt("Language"));
        Assert.Equal(LanguageBase.Languages[3][332], Text("Canvas/menu1/btn_start/Text"));
    }

    [Fact]
    public void WorldClock_TicksIntoRentReleasesAndTheYearlyReport()
    {
        Studio(true);
        // The clock stands on the last tick of week 2 in month 3. After 1.5 seconds it must show
        // week 3 and a new day (DayTime under DayTime[0]). It must also have printed text 462,
        // taken money below startMoney, and stopped time while the tip is up.
        GameData.World.Time = new int[] { 1, 3, 2, 10, 5 };
        Run("wait 1.5");
        Assert.Equal("3", Text("Canvas/information/Time/month"));
        Assert.Equal("3", Text("Canvas/information/Time/week"));
        Assert.True(GameData.World.DayTime < GameDefine.DayTime[0]);
        Assert.True(Printed(Words(462)));
        Assert.True(GameData.Player.Money < GameDefine.startMoney);
        Assert.False(GameLogic.TimeGo);
        Run("call SystemTip.CloseWindow");
        // At the last tick of week 4 the month rolls over. Text 465 must be printed, along with
        // text 464 minus everything up to its '】'. A hot type must be set in yearHotGameType, and
        // more than two market titles listed.
        GameData.World.Time = new int[] { 1, 3, 4, 10, 5 };
        Run("wait 3");
        Assert.True(Printed(Words(465)));
        Assert.True(GameData.World.yearHotGameType >= 0);
        Assert.True(GameData.World.MarketGame.Count > 2);
        Assert.True(Printed(LanguageBase.GetString(464).Split('】')[1].Trim()));
    }

    [Fact]
    public void NewTitle_RefusesLockedChoicesAndASecondStart()
    {
        Studio();
        string choices = "Canvas/chooseGameType/window/choices/";
        // Row #-1 of the type list is refused with text 496.
        Run("call ChooseGameType.OpenWindow 0", "call ChooseGameType.OpenWindow 2",
            "call ChooseGameType.Select_GameType " + choices + "scroll_gametype/grid/#-1");
        Assert.True(Printed(Words(496)));
        Run("call ChooseGameType.Select_GameType " + choices + "scroll_gametype/grid/#3",
            "call ChooseGameType.OpenWindow 3", "call ChooseGameType.Select_GameDevType " + choices + "scroll_devtype/grid/#2",
            "call ChooseGameType.OpenWindow 4");
        for (int i = 0; i < 4; i++)
            Run("call ChooseGameType.ChangeTraitPoint 2");
        // Four presses on trait point 2, then the confirm, leave the points at {0, 3, 0}.
        Run("call ChooseGameType.ConfirmChangeTraitPoint", "call ChooseGameType.OpenWindow 5",
            "call ChooseGameType.CreateName Star Farm", "call ChooseGameType.StartMaking");
        Assert.Equal(new int[] { 0, 3, 0 }, GameData.Player.cur_GameTraitPoints);
        Assert.Equal("Star Farm", GameData.Player.cur_GameName);
        Assert.Equal(3, GameData.Player.cur_GameType);
        Assert.Equal(2, GameData.Player.cur_GameDevType);
        // The first title takes id 1 with type 3, method 2 and the name given.
        Assert.Equal(1, GameData.Player.cur_GameId);
        // A second StartMaking while a title is in the making must be refused with text 497.
        Run("call ChooseGameType.OpenWindow 0", "call ChooseGameType.StartMaking");
        Assert.True(Printed(Words(497)));
    }

    [Fact]
    public void Development_PassesItsStagesWithTheArtChoiceAndIsPublished()
    {
        Studio();
        GameData.Player.Money = 100;
        Run("call ChooseGameType.StartMaking");
        WaitFor("Canvas/designResult");
        Assert.False(GameLogic.TimeGo);
        // The design stage stops time and has set score 0.
        Assert.True(GameData.Player.cur_Game_Scores[0] > 0);
        Run("call ShowDesignResult.CloseWindow");
        WaitFor("Canvas/devResult");
        // With 100 money, art choice 0 must print text 452 and keep the art window open.
        Run("call ShowDevResult.CloseWindow", "call GameLogic.ChooseArttype 0");
        Assert.True(Printed(Words(452)));
        Assert.True(Active("Canvas/chooseArt"));
        // With enough money the art cost is taken once and the window closes.
        GameData.Player.Money = 100000;
        Run("call GameLogic.ChooseArttype 0");
        Assert.Equal(100000 - GameConfig.Art.Cost[0], GameData.Player.Money);
        Assert.False(Active("Canvas/chooseArt"));
        WaitFor("Canvas/devFinish");
        // On finishing, record 4 must hold score 2, and exp must have been gained.
        Assert.Equal(GameData.Player.cur_Game_Scores[2], GameData.Player.Record[4]);
        Assert.True(GameData.Player.Exp > 0);
        Run("call DevFinish.CloseWindow", "call ShowGrade.OpenWindow");
        // The grade read from the grade window must equal the one stored for id 1. Publishing puts
        // the title on sale as {0, 1} and clears the title in the making.
        string grade = Text("Canvas/showGrade/window/averageGrade/grade");
        Run("call ShowGrade.CloseWindow", "call GameLogic.StartPublish");
        Assert.Equal(new int[] { 0, 1 }, GameData.Player.cur_SellingGame.ToArray());
        Assert.Equal(-1, GameData.Player.cur_GameId);
        Assert.Equal(grade, GameData.GetGameGrade(1)[0]);
    }

    [Fact]
    public void Sales_GainPlayersAndMoneyThenTheRunCreditsSupporters()
    {
        Studio();
        MakeAndPublish();
        // Twelve seconds of sales must add players and money. The selling window's money text and
        // record 0 must both equal title 1's earnings.
        int money = GameData.Player.Money;
        Run("wait 12");
        Assert.True(GameData.GetGamePlayerNum(1) > 0);
        Assert.True(GameData.Player.Money > money);
        Assert.Equal(GameData.GetGameEarnings(1).ToString(), Text("Canvas/SellingInfo/Money/Text"));
        Assert.Equal(GameData.GetGameEarnings(1), GameData.Player.Record[0]);
        // Zero curves of 1000 days for title 1 keep its run going, without adding players or
        // money, while the second title is made and published.
        foreach (string curve in new string[] { "GamePlayerIncrease0", "GamePlayerIncrease1", "GamePlayerIncrease2", "GameEarningIncrease" })
            PlayerPrefsX.SetIntArray("Game1" + curve, new int[1000]);
        MakeAndPublish();
        Assert.Equal(new int[] { 0, 1, 2 }, GameData.Player.cur_SellingGame.ToArray());
        // Each earnings curve is cut to DaysOnSale + 1 entries, so the day now running is the last
        // of each run.
        PlayerPrefsX.SetIntArray("Game1GameEarningIncrease", new int[DaysOnSale(1) + 1]);
        PlayerPrefsX.SetIntArray("Game2GameEarningIncrease", new int[DaysOnSale(2) + 1]);
        int supporters = GameData.Player.MainPlayer;
        int day = GameData.World.Time[3];
        // Frames run one at a time, at most 100, until the day counter moves. By then both runs
        // must have ended, leaving only the leading 0, and the selling window must be closed.
        // Supporters must have grown by at least title 1's count.
        for (int frames = 0; frames < 100 && GameData.World.Time[3] == day; frames++)
            Program.Frame();
        Assert.Single(GameData.Player.cur_SellingGame);
        Assert.False(Active("Canvas/SellingInfo"));
        Assert.True(GameData.Player.MainPlayer >= supporters + GameData.GetGameMainPlayer(1));
    }

    // The days a title has been on sale, as GameLogic counts them.
    static int DaysOnSale(int id)
    {
        int[] now = GameData.World.Time;
        int[] published = GameData.GamePublishTime(id);
        // Days are counted as 480 a year, 40 a month and 10 a week, which matches 12 months of 4
        // weeks of 10 days; the tick unit is left out. Published at {1, 2, 3, 4, _} with now at
        // {2, 1, 1, 5, _}, this gives 480 - 40 - 20 + 1 = 421.
        return (now[0] - published[0]) * 480 + (now[1] - published[1]) * 40 + (now[2] - published[2]) * 10 + now[3] - published[3];
    }

    [Fact]
    public void Promotion_IsRefusedWithoutATitleOnSaleAndPastItsLimits()
    {
        Studio();
        // With nothing on sale, the promotion is refused with text 453.
        Run("call chooseAD.OpenWindow", "call GameLogic.UseAD 0", "call chooseAD.CloseWindow");
        Assert.True(Printed(Words(453)));
        MakeAndPublish();
        GameData.Player.Money = 10;
        // With 10 money, text 452 is printed instead.
        Run("call chooseAD.OpenWindow", "call GameLogic.UseAD 0");
        Assert.True(Printed(Words(452)));
        GameData.Player.Money = 1000000;
        int before = GameData.GamePlayerIncrease0(1).Sum();
        // A paid promotion prints 457, takes Cost[0], raises player curve 0, credits promotion
        // players and closes the window.
        Run("call GameLogic.UseAD 0");
        Assert.True(Printed(Words(457)));
        Assert.Equal(1000000 - GameConfig.AD.Cost[0], GameData.Player.Money);
        Assert.True(GameData.GamePlayerIncrease0(1).Sum() > before);
        Assert.True(GameData.GetGameADPlayer(1) > 0);
        Assert.False(Active("Canvas/chooseAD"));
        // At maxADPlayer, another promotion is refused with text 454. With the count back at 0 but
        // the year moved on, text 456 refuses it instead.
        GameData.SetADPlayer(1, GameDefine.maxADPlayer);
        Run("call GameLogic.UseAD 1");
        Assert.True(Printed(Words(454)));
        GameData.SetADPlayer(1, 0);
        GameData.World.Time[0] += 1;
        Run("call GameLogic.UseAD 1");
        Assert.True(Printed(Words(456)));
    }

    [Fact]
    public void Shop_DevicesNeedMoneyAndDoWhatTheySay()
    {
        Studio(true);
        string rows = "Canvas/buyDevice" + Grid;
        GameData.Player.Money = 100;
        Run("call BuyDevice.OpenWindow");
        // Row #10 is locked: its price reads "???" and it has no button.
        Assert.Equal("???", Text(rows + "#10/money"));
        Assert.False(Active(rows + "#10/Button"));
        // Buying with 100 money fails with text 452, and device 0 stays at level 0.
        Run("call BuyDevice.Upgrade " + rows + "#0/Button");
        Assert.True(Printed(Words(452)));
        Assert.Equal(0, GameData.Player.DeviceLevel[0]);
        GameData.Player.Money = 1000000;
        // Devices 0, 1, 4, 8 and 9 are bought with plenty of money. Row 0 then shows "--" for its
        // price, platform 1 is unlocked, Scene/PC_2 appears, and GetDevSpeed(0) beats
        // GetDevSpeed(1).
        foreach (int device in new int[] { 0, 1, 4, 8, 9 })
            Run("call BuyDevice.Upgrade " + rows + "#" + device + "/Button");
        Assert.Equal("--", Text(rows + "#0/money"));
        Assert.Equal(1, GameData.Player.cur_GamePlatform[1]);
        Assert.True(Active("Scene/PC_2"));
        Assert.True(GameData.GetDevSpeed(0) > GameData.GetDevSpeed(1));
        Run("call BuyDevice.CloseWindow");
        Assert.True(Active("Canvas/mobile"));
        // After 12 seconds, exp must have reached at least plantExp.
        Run("wait 12");
        Assert.True(GameData.Player.Exp >= GameDefine.plantExp);
        int money = GameData.Player.Money;
        // A week rollover must now leave money unchanged.
        GameData.World.Time = new int[] { 1, 1, 2, 10, 5 };
        Run("wait 1.5");
        Assert.Equal(money, GameData.Player.Money);
        Run("call ChooseGameType.StartMaking");
        // Three seconds later, the working time must still be above workingTime[1].
        GameData.Player.WorkingTime = GameDefine.workingTime[1] + 2;
        Run("wait 3");
        Assert.True(GameData.Player.WorkingTime > GameDefine.workingTime[1]);
    }

    [Fact]
    public void Learning_ASkillCostsExp()
    {
        Studio();
        // Without exp, learning design skill #1 is refused with text 504, and the level stays 0.
        Run("call UpgradeSkill.OpenWindow 0", "call UpgradeSkill.SelectSkill Canvas/upgradeSkill/window/design/#1", "call UpgradeSkill.Upgrade");
        Assert.True(Printed(Words(504)));
        Assert.Equal(0, GameData.Player.Skill[1]);
        GameData.Player.Exp = 100;
        // With 100 exp the study ends within 3.5 seconds. Skill 1 is then at level 1, Cost[1] is
        // taken, text 508 is printed, and the learn panel is hidden. GetSkillEffect(0) then gives
        // Effect[1].
        Run("call UpgradeSkill.Upgrade", "wait 3.5");
        Assert.Equal(1, GameData.Player.Skill[1]);
        Assert.Equal(100 - GameConfig.PlayerSkill.Cost[1], GameData.Player.Exp);
        Assert.True(Printed(Words(508)));
        Assert.False(Active("Canvas/upgradeSkill/window/learn"));
        Assert.Equal(GameConfig.PlayerSkill.Effect[1], GameData.GetSkillEffect(0));
    }

    [Fact]
    public void Research_AThemeLevelCostsExp()
    {
        Studio();
        string row = "Canvas/upgradeBackType/window/scroll_back/grid/#7";
        // Theme row #7 without exp is refused with text 504.
        Run("call UpgradeBackType.OpenWindow 1", "call UpgradeBackType.UpgradeBack " + row + "/Button");
        Assert.True(Printed(Words(504)));
        GameData.Player.Exp = 1000;
        // With 1000 exp, after 3.5 seconds the level is 1 and Cost[7][1], the price of level 1, is
        // taken. Text 506 is printed and the row reads "Lv.1".
        Run("call UpgradeBackType.UpgradeBack " + row + "/Button", "wait 3.5");
        Assert.Equal(1, GameData.Player.GameBackLevel[7]);
        Assert.Equal(1000 - GameConfig.GameBack.Cost[7][1], GameData.Player.Exp);
        Assert.True(Printed(Words(506)));
        Assert.Equal("Lv.1", Text(row + "/icon/level"));
    }

    [Fact]
    public void Exchange_ExpBecomesMoneyAtTheYearsRate()
    {
        Studio();
        GameData.Player.Exp = 10;
        GameData.World.Time[0] = 3;
        int money = GameData.Player.Money;
        // A slider value of 20 with only 10 exp must show 10. In year 3 the rate is
        // StartExpExchangeMoney times the scale of 4.
        Run("call PayUI.OpenWindow", "wait 0.2", "set Canvas/pay/window/img_back/exchange/Slider 20");
        Assert.Equal("10", Text("Canvas/pay/window/img_back/exchange/exp/change"));
        Assert.Equal((10 * GameDefine.StartExpExchangeMoney * 4).ToString(), Text("Canvas/pay/window/img_back/exchange/money/change"));
        // Exchange spends all 10 exp and adds the money shown, and the window's balance shows the
        // new total.
        Run("call PayUI.Exchange");
        Assert.Equal(0, GameData.Player.Exp);
        Assert.Equal(money + 10 * GameDefine.StartExpExchangeMoney * 4, GameData.Player.Money);
        Assert.Equal(GameData.Player.Money.ToString(), Text("Canvas/pay/window/img_back/exchange/money/num"));
    }

    [Fact]
    public void MyTitles_TopTenAllAndDetails()
    {
        Studio();
        MakeAndPublish();
        // After 6 seconds of sales, page 2 of the list shows title 1's grade. Page 0 opens its
        // details with no tip and shows score 1 and the earnings.
        Run("wait 6", "call GameList.OpenWindow 2");
        Assert.Equal(GameData.GetGameGrade(1)[0], Text("Canvas/gameList" + Grid + "#1/grade"));
        Run("call GameList.OpenWindow 0", "call GameList.OpenGameInfo Canvas/gameList/window/scroll_all/grid/#1");
        Assert.False(Active("Canvas/gameList/window/Tip"));
        Assert.Equal(GameData.GetGame_Scores(1)[1].ToString(), Text("Canvas/gameList/window/gameinfo/img_info/txt_score/score_1"));
        Assert.Equal(GameData.GetGameEarnings(1).ToString(), Text("Canvas/gameList/window/gameinfo/img_info/txt_earing/Text"));
    }

    [Fact]
    public void MarketRanking_ListsReleasedTitlesWithTheStudiosOwn()
    {
        Studio();
        MakeAndPublish();
        Run("wait 6", "call MarketGameList.OpenWindow");
        string rows = "Canvas/marketList" + Grid;
        // The studio's own row sits under its id 1 with the studio name and a share button. Market
        // rows use ids from marketIDBase, and the first is named by text 127.
        Assert.Equal("Pixel Forge", Text(rows + "#1/company"));
        Assert.True(Active(rows + "#1/btn_share"));
        Assert.Equal(LanguageBase.GetString(127), Text(rows + "#" + GameDefine.marketIDBase + "/name"));
        int[] top = GameData.GetMarketTopGame(GameDefine.marketTop);
        // The order shown is title 1's place, counted from 1, in the top marketTop list.
        Assert.Equal(top.ToList().IndexOf(1) + 1 + "", Text(rows + "#1/order"));
        // The market game's details name company text Company[0], and closing shows Canvas/mobile
        // again.
        Run("call MarketGameList.OpenGameInfo " + rows + "#" + GameDefine.marketIDBase);
        Assert.Equal(LanguageBase.GetString(GameConfig.MarketGame.Company[0]), Text("Canvas/marketList/window/gameinfo/img_info/txt_company/Text"));
        Run("call MarketGameList.CloseWindow");
        Assert.True(Active("Canvas/mobile"));
    }

    [Fact]
    public void News_NewestFirstWithItsBadge()
    {
        Studio();
        GameData.World.News.Add("second");
        // Rows are keyed by their index in World.News. Only the newest entry, at the last index,
        // carries the new badge.
        int last = GameData.World.News.Count - 1;
        Run("call News.OpenWindow");
        Assert.Equal("second", Text("Canvas/news" + Grid + "#" + last + "/Text"));
        Assert.True(Active("Canvas/news" + Grid + "#" + last + "/new"));
        Assert.False(Active("Canvas/news" + Grid + "#0/new"));
        Run("call News.CloseWindow");
        Assert.True(Active("Canvas/mobile"));
    }

    [Fact]
    public void Achievements_EarnedByPlayListedShownAndRewarded()
    {
        Studio();
        MakeAndPublish();
        // The first published title finishes achievement 10, prints text 473 with its name and
        // grants its MainPlayer reward.
        Assert.Equal(1, GameData.Player.AchieveFinish[10]);
        Assert.True(Printed(string.Format(LanguageBase.GetString(473), LanguageBase.GetString(GameConfig.Achievement.Name[10]))));
        Assert.True(GameData.Player.MainPlayer >= GameConfig.Achievement.MainPlayer[10]);
        Run("wait 20");
        // After 20 seconds, the first achievement in UIshow is still open, and its description
        // with progress is on the achievement button.
        Assert.Equal(0, GameData.Player.AchieveFinish[GameConfig.Achievement.UIshow[0]]);
        Assert.Equal(GameData.GetAchieveDescAndCur(GameConfig.Achievement.UIshow[0]), Text("Canvas/btn_achieve/achieve"));
        Run("call AchieveMent.OpenWindow");
        // In the list, row #10 shows the finish mark and a description ending in text 474 filled
        // with 1.
        string row = "Canvas/achievement" + Grid + "#10";
        Assert.True(Active(row + "/finish"));
        Assert.EndsWith(string.Format(LanguageBase.GetString(474), 1), Text(row + "/desc"));
    }

    [Fact]
    public void RiverGod_CountsDownThenTheAdFallbackGivesTheReward()
    {
        Studio();
        // Before the countdown runs out, ViewAd is refused with text 467.
        Run("wait 2", "call GameLogic.ViewAd");
        Assert.True(Printed(Words(467)));
        GameData.Player.AwardLeftTime = 1;
        // With 1 second left, 1.5 seconds end the countdown. After 90 seconds with the window
        // open, ViewAd falls back to opening a link, which Application.OpenURL prints.
        Run("wait 1.5", "call Award.OpenWindow", "wait 90", "call GameLogic.ViewAd");
        Assert.True(Printed("[open url]"));
        Assert.True(Active("Canvas/award/window/img_back/btn_get"));
        // The reward gives awardExp, restarts the countdown at awardTime and prints text 468.
        Run("call GameLogic.GetAward");
        Assert.Equal(GameDefine.awardExp, GameData.Player.Exp);
        Assert.Equal(GameDefine.awardTime, GameData.Player.AwardLeftTime);
        Assert.True(Printed(Words(468)));
        // With the removedAD key set, the window hides the view button and its tip.
        PlayerPrefs.SetInt("removedAD", 998);
        Run("call Award.OpenWindow", "wait 0.2");
        Assert.False(Active("Canvas/award/window/img_back/btn_view"));
        Assert.False(Active("Canvas/award/window/txt_tip"));
    }

    [Fact]
    public void Share_ThePostEarnsTheShareRewardOnce()
    {
        Studio();
        // Sharing with "weixin" prints the share as WeChat, prints text 485 and shows the reward
        // button.
        Run("call ShareAward.OpenWindow", "call Share.ShareGame weixin");
        Assert.True(Printed("[share] WeChat"));
        Assert.True(Printed(Words(485)));
        Assert.True(Active("Canvas/shareAward/window/img_back/btn_get"));
        // Taking the reward gives shareAward exp. After 1.5 seconds the share button is replaced
        // by its no-reward variant, and the share page still opens with a back button.
        Run("call GameLogic.GetShareAward", "call ShareAward.CloseWindow", "wait 1.5");
        Assert.Equal(GameDefine.shareAward, GameData.Player.Exp);
        Assert.False(Active("Canvas/btn_share"));
        Assert.True(Active("Canvas/btn_share_noaward"));
        Run("call ShareAward.OpenWindow_Share", "wait 0.2");
        Assert.True(Active("Canvas/share/btn_back"));
    }

    [Fact]
    public void FollowCode_RightCodeOnceWrongCodeRefused()
    {
        Studio();
        // A wrong code prints the wrong-code message.
        Run("call UI_FocusAward.OpenWindow", "call UI_FocusAward.GetAward WRONG");
        Assert.True(Printed("兑换码错误"));
        // focusCode grants focusAwardExp and hides the follow button. A second use prints the
        // already-used message and adds nothing.
        Run("call UI_FocusAward.GetAward " + GameDefine.focusCode);
        Assert.Equal(GameDefine.focusAwardExp, GameData.Player.Exp);
        Assert.False(Active("Canvas/btn_focus"));
        Run("call UI_FocusAward.GetAward " + GameDefine.focusCode);
        Assert.True(Printed("已经兑换过了"));
        Assert.Equal(GameDefine.focusAwardExp, GameData.Player.Exp);
    }

    [Fact]
    public void Sound_TurnsOffAndOn()
    {
        Studio();
        // Each SoundOn call flips both the stored SoundOn value and the mute of the
        // BackgroundMusic source.
        AudioSource music = GameObject.Find("BackgroundMusic").GetComponent<AudioSource>();
        Run("call GameLogic.SoundOn");
        Assert.Equal("no", PlayerPrefs.GetString("SoundOn"));
        Assert.True(music.mute);
        Run("call GameLogic.SoundOn");
        Assert.Equal("yes", PlayerPrefs.GetString("SoundOn"));
        Assert.False(music.mute);
    }

    [Fact]
    public void NewPlayerTip_ShownOnceWithItsHelp()
    {
        Run("wait 3", "call Menu.OpenNewGameUI", "call Menu.CreateName A", "call Menu.SelectRole 0", "wait 1.5");
        // A first studio shows the new-player tip with time stopped. Closing it and calling
        // WorldTimeContinue2 start time again, and after leaving to the menu and continuing, the
        // tip stays hidden.
        Assert.True(Active("Canvas/newPlayerTip/content"));
        Assert.False(GameLogic.TimeGo);
        Run("call GameLogic.ShowNewPlayerTipDetail");
        Assert.True(Active("Canvas/newPlayerTip/detail"));
        Run("call GameLogic.CloseNewPlayerTip", "call GameLogic.WorldTimeContinue2");
        Assert.True(GameLogic.TimeGo);
        Run("call GameLogic.ButtonClick_EnterMenu", "wait 1.5", "call Menu.ButtonClick_EnterGame", "wait 1.5");
        Assert.False(Active("Canvas/newPlayerTip"));
    }

    [Fact]
    public void UnpaidRent_WarnsThenEndsTheGameThenStartsFresh()
    {
        Studio(true);
        // With 100 money, the week's rent cannot be paid: text 461 warns, and the game goes on.
        GameData.Player.Money = 100;
        GameData.World.Time = new int[] { 1, 1, 2, 10, 5 };
        Run("wait 1.5");
        Assert.True(Printed(Words(461)));
        Assert.False(Active("Canvas/gameover"));
        Run("call SystemTip.CloseWindow");
        // The next unpaid rent ends the game with text 460. GameOverrr goes to the menu, and a new
        // studio starts at startMoney.
        GameData.World.Time = new int[] { 1, 2, 2, 10, 5 };
        Run("wait 1.5");
        Assert.True(Active("Canvas/gameover"));
        Assert.StartsWith(LanguageBase.GetString(460), Text("Canvas/gameover/txt_tip"));
        Run("call GameLogic.GameOverrr");
        Assert.True(Active("Canvas/menu1"));
        Run("call Menu.OpenNewGameUI", "call Menu.CreateName B", "call Menu.SelectRole 1", "wait 1.5");
        Assert.Equal(GameDefine.startMoney, GameData.Player.Money);
    }

    [Fact]
    public void CameraSwipe_MovesTheCameraToTheEdge()
    {
        Studio();
        Transform camera = GameObject.Find("Main Camera").transform;
        // A drag of -500 moves the camera to x 3.9 and one of 500 moves it back to 0, both checked
        // to two decimals.
        Run("swipe -500", "wait 1.5");
        Assert.Equal(3.9f, camera.position.x, 2);
        Run("swipe 500", "wait 1.5");
        Assert.Equal(0f, camera.position.x, 2);
    }

    [Fact]
    public void OtherGame_ButtonShowsFromYearThreeAndOpensItsLink()
    {
        Studio();
        Assert.False(Active("Canvas/btn_newgame"));
        // The other-game button stays hidden until the clock reaches year 3, and its link is
        // opened through Application.OpenURL.
        GameData.World.Time = new int[] { 3, 1, 1, 1, 1 };
        Run("wait 1.5");
        Assert.True(Active("Canvas/btn_newgame"));
        Run("call GameLogic.OpenNewGameUI", "call GameLogic.GotoDownloadNewGame 0");
        Assert.True(Printed("[open url] http://studio-home.example/newgame"));
    }

    [Fact]
    public void StoreReview_OpensTheStoreLink()
    {
        // Menu.Score must open the store's review link, which Application.OpenURL prints.
        Run("wait 3", "call Menu.Score");
        Assert.True(Printed("[open url] itms-apps://"));
    }
}
