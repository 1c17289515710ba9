using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part: what the three scenes hold for the scripts, built in code since no scene files
/// exist. Only what the scripts read is built: the objects that carry them, their fields, the list
/// templates, the hidden windows and the animators; other look-ups land on plain objects.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        EngineLoop.RegisterScene("loading", Loading);
        EngineLoop.RegisterScene("menu", Menu);
        EngineLoop.RegisterScene("game", Game);
    }

    static void Loading()
    {
        new GameObject("Loading").AddComponent<Loading>();
    }

    static void Menu()
    {
        Transform holder = new GameObject("Menu").transform;
        holder.gameObject.AddComponent<LanguageBase>();
        Menu menu = holder.gameObject.AddComponent<Menu>();
        holder.gameObject.AddComponent<Button_Click>().SceneName = "menu";
        Transform canvas = new GameObject("Canvas").transform;
        Music();

        menu.menu1 = Off(canvas.Find("menu1"));
        Says(canvas, "menu1/btn_start/Text", 332);
        menu.menu2 = Off(canvas.Find("menu2"));
        Says(canvas, "menu2/btn_continue/Text", 333);
        Says(canvas, "menu2/btn_restart/Text", 334);
        Says(canvas, "menu2/btn_score/Text", 537);
        menu.newgameUI = Off(canvas.Find("newgame"));
        menu.nameUI = canvas.Find("newgame/createname");
        Says(canvas, "newgame/createname/Text", 335);
        menu.roleUI = Off(canvas.Find("newgame/selectrole"));
        Says(canvas, "newgame/selectrole/Text", 338);
        menu.newplayerMsg = Off(canvas.Find("newplayerMsg"));
        Says(canvas, "newplayerMsg/Text", 341);
        menu.title = canvas.Find("title");
        Off(canvas.Find("title/text_name1"));
        Off(canvas.Find("title/text_name2"));
        menu.LanguageUI = Off(canvas.Find("language"));
        Template(canvas.Find("language/window/scroll/grid"), "lan");
        Off(canvas.Find("changescene"));
        menu.sysmsg = Messages(canvas);
    }

    static void Game()
    {
        Transform game = new GameObject("Game").transform;
        game.gameObject.AddComponent<LanguageBase>();
        game.gameObject.AddComponent<GameData>();
        GameLogic logic = game.gameObject.AddComponent<GameLogic>();
        game.gameObject.AddComponent<RoleAni>();
        game.gameObject.AddComponent<Ads>();
        game.gameObject.AddComponent<cn.sharesdk.unity3d.ShareSDK>();
        game.gameObject.AddComponent<Share>();
        Transform canvas = new GameObject("Canvas").transform;
        Transform scene = new GameObject("Scene").transform;
        Transform sceneUI = new GameObject("sceneUI").transform;
        game.gameObject.AddComponent<CheckTouch>().maincamera = new GameObject("Main Camera").transform;
        Music();

        // The top bar, the goal and the buttons of the main screen.
        Transform top = canvas.Find("information");
        Shows(top, "Money/Text", "0");
        Shows(top, "Exp/Text", "0");
        Shows(canvas, "goal/img_goal/num", "0");
        Off(canvas.Find("btn_achieve/alldone"));
        Off(canvas.Find("changescene"));
        Off(canvas.Find("doingSomething"));
        Off(canvas.Find("btn_share_noaward"));
        logic.Game = game;
        logic.DevState = Off(canvas.Find("DevState"));
        logic.Slider_progress = canvas.Find("DevState/Slider").GetComponent<Slider>();
        logic.SellingInfo = Off(canvas.Find("SellingInfo"));
        Off(canvas.Find("SellingInfo/Money/Record"));
        Off(canvas.Find("SellingInfo/Player/Record"));
        logic.NewPlayerTip = Off(canvas.Find("newPlayerTip"));
        Says(logic.NewPlayerTip, "content/Text", 434);
        Says(logic.NewPlayerTip, "detail/Text", 437);
        logic.ImgMake = canvas.Find("img_make");
        logic.NewGameUI = Off(canvas.Find("newGame"));
        logic.Btn_NewGame = Off(canvas.Find("btn_newgame"));
        logic.Btn_Focus = canvas.Find("btn_focus");
        logic.Award = canvas.Find("btn_award/award");
        canvas.Find("btn_make").gameObject.AddComponent<ClickSound>().sound = new AudioClip();

        // The room: the role, the bed's quilt and the devices, hidden until bought.
        logic.Role = Off(scene.Find("Role"));
        Plays(logic.Role, "worktosleep", "role_worktosleep");
        logic.BackGround = scene.Find("BackGround");
        Off(scene.Find("beizi"));
        foreach (string device in new string[] { "PC_2", "zhiwu", "youxiji", "jita", "shouban" })
            Off(scene.Find(device));

        // The one-shot animations that update the top bar or hide themselves when played.
        Plays(Off(canvas.Find("Ani/moneyani")), "get", "money");
        Transform ani = sceneUI.Find("Canvas/Ani");
        Plays(Off(ani.Find("expani")), "get", "exp");
        Plays(Off(ani.Find("zhiwu_expani")), "get", "exp");
        Plays(Off(ani.Find("devani")), "dev", "other");
        Plays(Off(ani.Find("artani")), "art", "other");
        foreach (string score in new string[] { "score1ani", "score2ani", "score3ani" })
            Plays(Off(ani.Find(score)), "get", "other");

        // The toasts.
        SystemMsg sysmsg = Messages(canvas);
        logic.systemMsg = sysmsg;
        NewsTip newsTip = canvas.Find("newsTip").gameObject.AddComponent<NewsTip>();
        newsTip.UI = canvas;
        newsTip.Tip_news = Toast(canvas.Find("newsTip/toast_news"));
        newsTip.Tip_achievement = Toast(canvas.Find("newsTip/toast_achievement"));
        logic.newsTip = newsTip;
        Transform systemTip = Off(canvas.Find("systemTip"));
        systemTip.gameObject.AddComponent<SystemTip>().UI_systemTip = systemTip;

        // The windows, hidden until opened. Their scripts sit on Game unless a script finds them by path.
        Award award = game.gameObject.AddComponent<Award>();
        award.UI_award = Window(canvas, "award");
        Off(canvas.Find("award/window/choice"));
        Off(canvas.Find("award/window/txt_tip1"));
        DevFinish devFinish = game.gameObject.AddComponent<DevFinish>();
        devFinish.UI_devFinish = Window(canvas, "devFinish");
        foreach (string score in new string[] { "quwei", "chuangyi", "yishu" })
            Off(canvas.Find("devFinish/" + score + "/Record"));
        logic.devFinish = devFinish;
        logic.gameover = game.gameObject.AddComponent<GameOver>();
        logic.gameover.UI_gameOver = Window(canvas, "gameover");
        Transform win = Window(canvas, "win");
        win.gameObject.AddComponent<Win>().UI_Win = win;
        ChooseArt chooseArt = game.gameObject.AddComponent<ChooseArt>();
        chooseArt.UI_chooseArt = Window(canvas, "chooseArt");
        Rows(chooseArt.UI_chooseArt.Find("img_back"), 4, "Text", "level", "cost");
        logic.chooseArt = chooseArt;
        logic.designResult = game.gameObject.AddComponent<ShowDesignResult>();
        logic.designResult.UI_showDesignResult = Window(canvas, "designResult");
        logic.devResult = game.gameObject.AddComponent<ShowDevResult>();
        logic.devResult.UI_showDevResult = Window(canvas, "devResult");
        logic.devResult.chooseArt = chooseArt;
        Off(canvas.Find("devResult/quwei/Record"));
        Off(canvas.Find("devResult/chuangyi/Record"));
        game.gameObject.AddComponent<ShowGrade>().UI_showGrade = Window(canvas, "showGrade");
        Transform chooseAD = Window(canvas, "chooseAD");
        chooseAD.gameObject.AddComponent<chooseAD>().UI_chooseAD = chooseAD;
        Rows(chooseAD.Find("img_back"), GameConfig.AD.Name.Length, "Text", "effect", "cost");

        ChooseGameType chooseGameType = game.gameObject.AddComponent<ChooseGameType>();
        chooseGameType.UI_chooseGameType = Window(canvas, "chooseGameType");
        chooseGameType.sysmsg = sysmsg;
        Transform choices = Off(canvas.Find("chooseGameType/window/choices"));
        foreach (string kind in new string[] { "back", "gametype", "devtype" })
            Template(Off(choices.Find("scroll_" + kind)).Find("grid"), kind);
        Off(canvas.Find("chooseGameType/window/traitPoints"));
        Off(canvas.Find("chooseGameType/window/createname"));

        BuyDevice buyDevice = game.gameObject.AddComponent<BuyDevice>();
        buyDevice.UI_buyDevice = Window(canvas, "buyDevice");
        buyDevice.systemMsg = sysmsg;
        buyDevice.money = top.Find("Money/Text").GetComponent<Text>();
        Template(canvas.Find("buyDevice/window/scroll/grid"), "type", "Button");

        UpgradeSkill upgradeSkill = game.gameObject.AddComponent<UpgradeSkill>();
        upgradeSkill.UI_upgradeSkill = Window(canvas, "upgradeSkill");
        upgradeSkill.systemMsg = sysmsg;
        upgradeSkill.money = top.Find("Exp/Text").GetComponent<Text>();
        string[] tabs = new string[] { "design", "program", "art", "other" };
        int[] firstSkill = new int[] { 0, 10, 20, GameConfig.PlayerSkill.Name.Length };
        for (int tab = 0; tab < tabs.Length; tab++)
        {
            Transform window = upgradeSkill.UI_upgradeSkill.Find("window");
            window.Find("btn_" + tabs[tab] + "/img_sel_type");
            Transform skills = Off(window.Find(tabs[tab]));
            skills.Find("img_sel_skill");
            int last = tab + 1 < firstSkill.Length ? firstSkill[tab + 1] : firstSkill[tab];
            for (int id = firstSkill[tab]; id < last; id++)
            {
                string name = id == firstSkill[tab] ? "skill" : "skill (" + (id - firstSkill[tab]) + ")";
                skills.Find(name).gameObject.AddComponent<OptionData>().ID = id;
            }
        }

        UpgradeBackType upgradeBackType = game.gameObject.AddComponent<UpgradeBackType>();
        upgradeBackType.UI_upgradeBackType = Window(canvas, "upgradeBackType");
        upgradeBackType.systemMsg = sysmsg;
        upgradeBackType.money = top.Find("Exp/Text").GetComponent<Text>();
        Template(canvas.Find("upgradeBackType/window/scroll_back/grid"), "back", "Button");
        Template(canvas.Find("upgradeBackType/window/scroll_type/grid"), "type", "Button");

        PayUI payUI = game.gameObject.AddComponent<PayUI>();
        payUI.UI_Pay = Window(canvas, "pay");
        canvas.Find("pay/window/img_back/exchange/Slider").GetComponent<Slider>().onValueChanged.AddListener(value => payUI.OnExchange());
        GameList gameList = game.gameObject.AddComponent<GameList>();
        gameList.UI_gamelist = Window(canvas, "gameList");
        Template(canvas.Find("gameList/window/scroll/grid"), "game");
        Template(canvas.Find("gameList/window/scroll_all/grid"), "game");
        Off(canvas.Find("gameList/window/gameinfo"));
        Says(canvas, "gameList/window/Tip", 407);
        MarketGameList marketList = game.gameObject.AddComponent<MarketGameList>();
        marketList.UI_gamelist = Window(canvas, "marketList");
        Off(Template(canvas.Find("marketList/window/scroll/grid"), "game").Find("btn_share"));
        Off(canvas.Find("marketList/window/gameinfo"));
        game.gameObject.AddComponent<News>().UI_news = Window(canvas, "news");
        Off(Template(canvas.Find("news/window/scroll/grid"), "news").Find("new"));
        game.gameObject.AddComponent<AchieveMent>().UI_achievement = Window(canvas, "achievement");
        Off(Template(canvas.Find("achievement/window/scroll/grid"), "achieve").Find("finish"));
        ShareAward shareAward = game.gameObject.AddComponent<ShareAward>();
        shareAward.UI_award = Window(canvas, "shareAward");
        shareAward.UI_share = Window(canvas, "share");
        UI_FocusAward focusAward = game.gameObject.AddComponent<UI_FocusAward>();
        focusAward.UI_award = Window(canvas, "focusAward");
        focusAward.Btn = logic.Btn_Focus;
    }

    static Transform Off(Transform transform)
    {
        transform.gameObject.SetActive(false);
        return transform;
    }

    static void Shows(Transform parent, string path, string text)
    {
        parent.Find(path).gameObject.GetComponent<Text>().text = text;
    }

    // A label whose text comes from LanguageBase when the scene starts.
    static void Says(Transform parent, string path, int text)
    {
        parent.Find(path).gameObject.AddComponent<Language>().uiString_id = text;
    }

    static Transform Window(Transform canvas, string name)
    {
        Transform window = Off(canvas.Find(name));
        Off(window.Find("btn_back"));
        return window;
    }

    // A list row's template: hidden, with the OptionData ID -99 that the clean-ups keep.
    static Transform Template(Transform grid, string name, string button = null)
    {
        Transform row = Off(grid.Find(name));
        row.gameObject.AddComponent<OptionData>().ID = -99;
        if (button != null)
            row.Find(button).gameObject.AddComponent<OptionData>().ID = -99;
        return row;
    }

    // Rows read by name: "0", "1", ...
    static void Rows(Transform parent, int count, params string[] labels)
    {
        for (int i = 0; i < count; i++)
        {
            foreach (string label in labels)
                parent.Find(i + "/" + label);
        }
    }

    // A toast template: hidden, and each copy destroys itself after a while.
    static Transform Toast(Transform toast)
    {
        Off(toast).gameObject.AddComponent<Destroy>().DestroyDelay = 2f;
        toast.Find("msg");
        return toast;
    }

    static SystemMsg Messages(Transform canvas)
    {
        SystemMsg sysmsg = canvas.Find("sysmsg").gameObject.AddComponent<SystemMsg>();
        sysmsg.UI = canvas;
        sysmsg.SysMsg = Toast(canvas.Find("sysmsg/toast"));
        return sysmsg;
    }

    // An animator whose one-shot, set by the trigger, ends in AniFinishEvent.
    static void Plays(Transform transform, string trigger, string anitype)
    {
        AniFinishEvent finish = new AniFinishEvent();
        finish.anitype = anitype;
        transform.gameObject.GetComponent<Animator>().states[trigger] = finish;
    }

    static void Music()
    {
        GameObject music = new GameObject("BackgroundMusic");
        music.AddComponent<AudioSource>();
        music.AddComponent<SoundScript>();
    }
}
