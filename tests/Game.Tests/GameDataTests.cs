/*
 * Checks the rules under the game's jobs by setting fields of GameData.Player and GameData.World
 * directly, calling GameData's static methods and asserting on what they return or store. The
 * later tests first call Studio and then drive the game's own scripts with Run. They read scene
 * objects back by path with Active and Text, and console output with Printed. Most expected
 * numbers are given as ranges one wide, which leaves room for rounding inside the computation.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The rules the jobs rest on, in GameData and in the game's loop.
public class GameDataTests : Play
{
    [Fact]
    public void Clock_FiveTicksADayAndEachUnitRollsOver()
    {
        // World.Time holds five units, and the last one ticks. From {1,1,1,1,1}, five ticks pass
        // the last unit's top of 5, so it goes back to 1 and the fourth unit steps to 2. The
        // second case sits at the top of every lower unit (12, 4, 10, 5), so one tick rolls each
        // of them to 1 and carries into the first unit.
        GameData.World.Time = new int[] { 1, 1, 1, 1, 1 };
        for (int i = 0; i < 5; i++)
            GameData.WorldTimeGo();
        Assert.Equal(new int[] { 1, 1, 1, 2, 1 }, GameData.World.Time);
        GameData.World.Time = new int[] { 1, 12, 4, 10, 5 };
        GameData.WorldTimeGo();
        Assert.Equal(new int[] { 2, 1, 1, 1, 1 }, GameData.World.Time);
    }

    [Fact]
    public void Scores_GrowWithTraitPointsSkillsRoleMethodAndArt()
    {
        // With role 0, development method 1 and two trait points in the first slot, stage 1 must
        // give about 132 for score 0 and about 100 for score 1.
        GameData.Player.Role = 0;
        GameData.Player.cur_GameDevType = 1;
        GameData.Player.cur_GameTraitPoints = new int[] { 2, 0, 0 };
        GameData.ComputeGameScore(1, -1);
        Assert.InRange(GameData.Player.cur_Game_Scores[0], 131, 132);
        Assert.InRange(GameData.Player.cur_Game_Scores[1], 99, 100);
        // Skill 5 at level 1 together with method 0 must bring score 1 down to about 65.
        GameData.Player.Skill[5] = 1;
        GameData.Player.cur_GameDevType = 0;
        GameData.ComputeGameScore(1, -1);
        Assert.InRange(GameData.Player.cur_Game_Scores[1], 64, 65);
        GameData.Player.cur_GameDevType = 1;
        // Stage 3 with 2 as the second argument must reach about 280 for score 2, against about
        // 100 when the second argument is -1.
        GameData.ComputeGameScore(3, 2);
        Assert.InRange(GameData.Player.cur_Game_Scores[2], 279, 280);
        GameData.ComputeGameScore(3, -1);
        Assert.InRange(GameData.Player.cur_Game_Scores[2], 99, 100);
    }

    [Fact]
    public void Speed_MethodTimeAndSpeedDevicesOnlyInDevelopment()
    {
        // Method 2 divides the base devTime by 1.5 for both arguments. A level-1 device in slot 1
        // then multiplies only GetDevSpeed(0) by 1.15, while GetDevSpeed(1) stays at devTime /
        // 1.5. Comparisons go to three decimal places.
        GameData.Player.cur_GameDevType = 2;
        Assert.Equal(GameDefine.devTime / 1.5f, GameData.GetDevSpeed(1), 3);
        GameData.Player.DeviceLevel[1] = 1;
        Assert.Equal(GameDefine.devTime / 1.5f * 1.15f, GameData.GetDevSpeed(0), 3);
        Assert.Equal(GameDefine.devTime / 1.5f, GameData.GetDevSpeed(1), 3);
    }

    [Fact]
    public void Grades_DrawnOnceAndGoodOnesAreRecommended()
    {
        GameData.Player.cur_GameId = 1;
        // Scores of 1000 must give five grade strings, led by "10.0", and must set every platform
        // recommendation to 1.
        GameData.Player.cur_Game_Scores = new int[] { 1000, 1000, 1000 };
        string[] grades = GameData.ComputeGameGrade();
        Assert.Equal(5, grades.Length);
        Assert.Equal("10.0", grades[0]);
        Assert.All(GameData.World.PlatformRecmmend, recommend => Assert.Equal(1, recommend));
        // Lowering the scores afterwards must not change the grades of id 1, so they are drawn the
        // first time and read back after that.
        GameData.Player.cur_Game_Scores = new int[] { 10, 10, 10 };
        Assert.Equal(grades, GameData.ComputeGameGrade());
    }

    [Fact]
    public void Curves_OneLengthAndMorePlayersForHotTitlesOnIos()
    {
        // Level 1 in theme 0 and type 0, with scores of 100, gives the baseline curves.
        GameData.Player.GameBackLevel[0] = 1;
        GameData.Player.GameTypeLevel[0] = 1;
        GameData.Player.cur_GameId = 1;
        GameData.Player.cur_Game_Scores = new int[] { 100, 100, 100 };
        GameData.ComputeGamePlayer();
        GameData.ComputeGameEarning();
        int plain = GameData.GamePlayerIncrease1(1).Sum();
        int days = GameData.GameEarningIncrease(1).Length;
        Assert.True(days > 0);
        // Each of the player curves 0 to 2 must have one entry per day of the earnings curve.
        Assert.Equal(days, GameData.GamePlayerIncrease0(1).Length);
        Assert.Equal(days, GameData.GamePlayerIncrease2(1).Length);
        // Making theme 0 and type 0 the hot ones and adding platform 1 must raise the total of
        // player curve 1 above the baseline.
        GameData.World.curHotGameBack = 0;
        GameData.World.curHotGameType = 0;
        GameData.Player.cur_GamePlatform[1] = 1;
        GameData.ComputeGamePlayer();
        Assert.True(GameData.GamePlayerIncrease1(1).Sum() > plain);
    }

    [Fact]
    public void Earnings_FollowGameplayTheYearsScaleAndTheUpkeep()
    {
        GameData.Player.cur_GameId = 1;
        GameData.Player.cur_Game_Scores = new int[] { 200, 100, 100 };
        // Title 1 is saved before ComputeEarning reads it. With 1000 as input, the call must give
        // about 1950.
        GameData.Save();
        Assert.InRange(GameData.ComputeEarning(1, 1000), 1949, 1950);
        // In year 3 the money scale is 4, and the same call gives about 7800, which is four times
        // 1950.
        GameData.World.Time[0] = 3;
        Assert.Equal(4f, GameData.GetMoneyScale());
        Assert.InRange(GameData.ComputeEarning(1, 1000), 7799, 7800);
        // A year as late as 40 must give the last entry of MoneyScale, so the scale stops growing
        // there.
        GameData.World.Time[0] = 40;
        Assert.Equal(GameDefine.MoneyScale[GameDefine.MoneyScale.Length - 1], GameData.GetMoneyScale());
    }

    [Fact]
    public void Money_NeverPastTheCapButCanGoBelowZero()
    {
        // SetMoney adds its argument. maxMoney - 5 plus maxMoney is capped at maxMoney, while 10
        // plus -30 keeps -20, with no floor at zero.
        GameData.Player.Money = GameDefine.maxMoney - 5;
        GameData.SetMoney(GameDefine.maxMoney);
        Assert.Equal(GameDefine.maxMoney, GameData.Player.Money);
        GameData.Player.Money = 10;
        GameData.SetMoney(-30);
        Assert.Equal(-20, GameData.Player.Money);
    }

    [Fact]
    public void SaveAndLoad_GiveTheStudioBackWhole()
    {
        // The name and the news line hold '|' and a line break, so the save format must carry both
        // characters intact.
        GameData.Player.Name = "Pixel | Forge";
        GameData.Player.Exp = 42;
        GameData.Player.curProgress = 2500.5f;
        GameData.Player.cur_GameId = 3;
        GameData.Player.cur_GameName = "Star Farm";
        // After adding id 2, the list reads back as {0, 2}: a leading 0 stays in front of the ids.
        GameData.Player.cur_SellingGame.Add(2);
        GameData.World.News.Add("line one\nline | two");
        GameData.World.Time = new int[] { 2, 3, 4, 5, 1 };
        GameData.Save();
        // Save marks the store with DearPlayer = "yes" and lists the current title, id 3, as the
        // only game.
        Assert.Equal("yes", PlayerPrefs.GetString("DearPlayer"));
        Assert.Equal(new int[] { 3 }, GameData.GetGameList());
        // Fresh PlayerData and WorldData make sure every value checked below comes from Load.
        GameData.Player = new GameData.PlayerData();
        GameData.World = new GameData.WorldData();
        GameData.Load();
        Assert.Equal("Pixel | Forge", GameData.Player.Name);
        Assert.Equal(42, GameData.Player.Exp);
        Assert.Equal(2500.5f, GameData.Player.curProgress);
        Assert.Equal(new int[] { 0, 2 }, GameData.Player.cur_SellingGame.ToArray());
        Assert.Equal(new List<string> { "line one\nline | two" }, GameData.World.News);
        Assert.Equal(new int[] { 2, 3, 4, 5, 1 }, GameData.World.Time);
        Assert.Equal("Star Farm", GameData.GetGameName(3));
    }

    [Fact]
    public void MarketTop_SortsOwnAndReleasedTitlesByEarnings()
    {
        Studio();
        GameData.Player.cur_GameId = 1;
        GameData.Save();
        // Title 1 is saved and given one more than the first market game's earnings, and two
        // market ids starting at marketIDBase are added.
        GameData.SetGameEarnings(1, GameConfig.MarketGame.Earning[0] + 1);
        GameData.World.MarketGame.AddRange(new int[] { GameDefine.marketIDBase, GameDefine.marketIDBase + 1 });
        // The top two must leave out marketIDBase - 1, an id just below the market ids, and must
        // be sorted by falling earnings. The top three must include the studio's title 1.
        int[] top = GameData.GetMarketTopGame(2);
        Assert.Equal(2, top.Length);
        Assert.DoesNotContain(GameDefine.marketIDBase - 1, top);
        Assert.True(GameData.GetAnyGameEarning(top[0]) >= GameData.GetAnyGameEarning(top[1]));
        Assert.Contains(1, GameData.GetMarketTopGame(3));
    }

    [Fact]
    public void AchievementsAndTheWin_RewardedOnce()
    {
        Studio();
        // Starting from 999 total players, SetCurPlayer must finish achievement 5. Calling it
        // twice checks that the MainPlayer reward lands only once.
        GameData.Player.TotalPlayer = 999;
        int supporters = GameData.Player.MainPlayer;
        GameData.SetCurPlayer(1, 0, 0);
        GameData.SetCurPlayer(1, 0, 0);
        Assert.Equal(1, GameData.Player.AchieveFinish[5]);
        Assert.Equal(supporters + GameConfig.Achievement.MainPlayer[5], GameData.Player.MainPlayer);
        // Ten more supporters on top of 999990 reach the win and open Canvas/win. After it is
        // closed, another ten must not open it again.
        GameData.Player.MainPlayer = 999990;
        GameData.SetMainPlayer(10);
        Assert.True(Active("Canvas/win"));
        Run("call Win.CloseWindow");
        GameData.SetMainPlayer(10);
        Assert.False(Active("Canvas/win"));
    }

    [Fact]
    public void Development_SleepsAfterWorkingTimeAndAcceleratesByTaps()
    {
        Studio();
        Run("call ChooseGameType.StartMaking");
        float start = GameData.Player.curProgress;
        // One tap must add at least 1000 progress.
        Run("call GameLogic.AccelerateDeving");
        Assert.True(GameData.Player.curProgress >= start + 1000);
        // Working time past workingTime[1] puts the developer to sleep within 3 seconds:
        // Scene/beizi shows, and progress stops moving over the next 3 seconds.
        GameData.Player.WorkingTime = GameDefine.workingTime[1] + 1;
        Run("wait 3");
        Assert.True(Active("Scene/beizi"));
        float progress = GameData.Player.curProgress;
        Run("wait 3");
        Assert.Equal(progress, GameData.Player.curProgress);
        // Ten short of progress_1, one more tap must finish the design stage and open its result.
        GameData.Player.curProgress = GameDefine.progress_1 - 10;
        Run("call GameLogic.AccelerateDeving");
        Assert.True(Active("Canvas/designResult"));
    }

    [Fact]
    public void TopBar_AtMaxMoneyKeepsUpdating()
    {
        Studio();
        // At maxMoney the top bar shows text 458 instead of the number. A later update must still
        // reach the exp field and print no error.
        GameData.Player.Money = GameDefine.maxMoney;
        Run("call GameLogic.UpdateTopInfo");
        Assert.Equal(LanguageBase.GetString(458), Text("Canvas/information/Money/Text"));
        GameData.SetExp(5);
        Run("call GameLogic.UpdateTopInfo");
        Assert.False(Printed("[error]"));
        Assert.Equal("5", Text("Canvas/information/Exp/Text"));
    }
}
