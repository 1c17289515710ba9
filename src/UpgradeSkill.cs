/*
 * Runs a skill-learning panel with four category pages, design, program, art and other, each
 * paired with a tab button. Start caches pages and tabs in two arrays of the same order, so one
 * index from 0 to 3 picks both, and Start must have run before OpenWindow. OpenWindow makes the
 * page's "skill" child the current selection, and RefreshWindow redraws tabs, icons and the learn
 * panel. SelectSkill tracks the chosen skill. Upgrade spends Exp to mark it learned, then redraws
 * after three seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class UpgradeSkill : MonoBehaviour {
    public Transform UI_upgradeSkill;
    public SystemMsg systemMsg;

    private Transform UI_window;
    private Transform UI_design;
    private Transform UI_program;
    private Transform UI_art;
    private Transform UI_other;
    private Transform[] AllUI;

    private Transform btn_design;
    private Transform btn_program;
    private Transform btn_art;
    private Transform btn_other;
    private Transform[] AllBtn;

    public Text money;

    /// <summary>
    /// The selected button and page index are kept so Upgrade and the delayed refresh can reuse
    /// them.
    /// </summary>
    private GameObject curSkill;
    private int uiIndex;
    private int skillIndex;

	// Use this for initialization
	void Start () {
        UI_window = UI_upgradeSkill.Find("window");
        UI_design = UI_window.Find("design");
        UI_program = UI_window.Find("program");
        UI_art = UI_window.Find("art");
        UI_other = UI_window.Find("other");
        AllUI = new Transform[] { UI_design, UI_program, UI_art, UI_other };

        btn_design = UI_window.Find("btn_design");
        btn_program = UI_window.Find("btn_program");
        btn_art = UI_window.Find("btn_art");
        btn_other = UI_window.Find("btn_other");
        AllBtn = new Transform[] { btn_design, btn_program, btn_art, btn_other };
    }

	//打开窗口
	public void OpenWindow(int windowtype)
    {
        // Each page needs a child named "skill", which becomes the default selection whenever the
        // page is opened.
        curSkill = AllUI[windowtype].Find("skill").gameObject;
        RefreshWindow(windowtype, curSkill);
    }
    public void RefreshWindow(int windowtype,GameObject skill)
    {
        // uiIndex is stored before SelectSkill runs, since SelectSkill moves the marker on
        // AllUI[uiIndex].
        uiIndex = windowtype;
        UI_upgradeSkill.gameObject.SetActive(true);
        Hide(windowtype);
        AllUI[windowtype].gameObject.SetActive(true);
        //btn
        foreach (Transform tr in AllBtn)
        {
            // Only the tab matching windowtype shows its img_sel_type highlight.
            if (tr == AllBtn[windowtype])
            {
                tr.Find("img_sel_type").gameObject.SetActive(true);
            }
            else
            {
                tr.Find("img_sel_type").gameObject.SetActive(false);
            }
        }
        //刷新技能
        SelectSkill(curSkill);
        //技能图标
        foreach(Transform tr in AllUI[windowtype])
        {
            // Every page child except the marker is treated as a skill button and needs
            // OptionData, Image and a "skillname" child.
            if (tr.name != "img_sel_skill")
            {
                int id = tr.gameObject.GetComponent<OptionData>().ID;
                Sprite sprite;

                Texture2D tex;
                // A Skill value of 1 means learned and picks IconPath1; any other value uses
                // IconPath.
                if (GameData.Player.Skill[id] == 1)
                {
                    tex = (Texture2D)Resources.Load(GameConfig.PlayerSkill.IconPath1[id]);
                }
                else
                {
                    tex = (Texture2D)Resources.Load(GameConfig.PlayerSkill.IconPath[id]);
                }

                sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));

                tr.gameObject.GetComponent<Image>().sprite = sprite;

                tr.Find("skillname").gameObject.GetComponent<Text>().text = LanguageBase.GetString(GameConfig.PlayerSkill.Name[id]);
            }
        }
    }

    private void Hide(int windowtype)
    {
        for(int c = 0; c < AllUI.Length;c++)
        {
            // Hides every page except windowtype; RefreshWindow then activates the chosen one.
            if (windowtype != c)
            {
                AllUI[c].gameObject.SetActive(false);
            }
        }
    }

    public void SelectSkill(GameObject btn)
    {
        curSkill = btn;
        skillIndex = btn.gameObject.GetComponent<OptionData>().ID;
        // Moves the selection marker onto the chosen button by world position.
        AllUI[uiIndex].Find("img_sel_skill").position = btn.transform.position;

        Transform tr = UI_window.Find("learn");
        // A learned skill hides the learn block; otherwise the block shows the skill's cost.
        if (GameData.Player.Skill[skillIndex] == 1)
        {
            tr.gameObject.SetActive(false);
        }
        else
        {
            tr.gameObject.SetActive(true);
            tr.Find("cost").Find("Text").gameObject.GetComponent<Text>().text = GameConfig.PlayerSkill.Cost[skillIndex].ToString();
        }

        UI_window.Find("desc").gameObject.GetComponent<Text>().text = LanguageBase.GetString(GameConfig.PlayerSkill.Desc[skillIndex]);
    }

    //关闭窗口
    public void CloseWindow()
    {
        UI_upgradeSkill.gameObject.SetActive(false);
    }

    public void Upgrade()
    {
        // Uses skillIndex from the last SelectSkill; not enough Exp shows entry 504 and changes
        // nothing.
        int cost = GameConfig.PlayerSkill.Cost[skillIndex];
        if (GameData.Player.Exp < cost)
        {
            string str = LanguageBase.GetString(504);
            systemMsg.Msg(str);
            return;
        }
        GameData.Player.Exp -= cost;
        // The flag becomes 1 at once, so the next refresh hides the learn block and swaps in the
        // learned icon.
        GameData.Player.Skill[skillIndex] = 1;
        money.text = GameData.Player.Exp.ToString();
        string msg = LanguageBase.GetString(507);
        GameLogic.OpenDoingMsg(msg);
        // Indices 10 to 19 inclusive end with entry 509 and all others with 508; for example 12
        // picks Msg_FinishLearn2, while 9 and 20 pick Msg_FinishLearn1.
        if(skillIndex>=10 && skillIndex <= 19)
        {
            Invoke("Msg_FinishLearn2", 3f);
        }
        else
        {
            Invoke("Msg_FinishLearn1", 3f);
        }
    }

    /// <summary>
    /// Both finish handlers close the progress message and redraw the same page and selection,
    /// differing only in the text shown.
    /// </summary>
    private void Msg_FinishLearn1()
    {
        GameLogic.CloseDoingMsg();
        string msg = LanguageBase.GetString(508);
        systemMsg.Msg(msg);
        RefreshWindow(uiIndex, curSkill);
    }

    private void Msg_FinishLearn2()
    {
        GameLogic.CloseDoingMsg();
        string msg = LanguageBase.GetString(509);
        systemMsg.Msg(msg);
        RefreshWindow(uiIndex, curSkill);
    }
}
