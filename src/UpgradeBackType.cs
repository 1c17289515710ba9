/*
 * Builds and runs an upgrade window with two lists, one for game backgrounds and one for game
 * types. Each list's rows are cloned from a template child in its grid and filled from GameConfig
 * tables and the player's saved levels. OpenWindow clears old rows, switches the visible list and
 * tab highlight, clones fresh rows, then shows the outer back button after a delay. A row's button
 * calls UpgradeBack or UpgradeType, which spend Exp, raise the stored level and, three seconds
 * later, rebuild the same list. Cleanup keeps only grid children whose OptionData ID is -99 and
 * destroys the rest.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class UpgradeBackType : MonoBehaviour
{
    /// <summary>
    /// Root of the window; every child is looked up by name under it, so renaming a child in the
    /// scene breaks the Find chains here.
    /// </summary>
    public Transform UI_upgradeBackType;
    public SystemMsg systemMsg;

    /// <summary>
    /// Shows the player's Exp and is refreshed after each purchase.
    /// </summary>
    public Text money;

    //打开窗口
    public void OpenWindow(int window)
    {
        UI_upgradeBackType.gameObject.SetActive(true);
        // Old rows are cleared first so reopening does not stack a second set of clones.
        Remove();
        // Any value other than 1, such as 2, selects the type list both here and in Clone.
        if (window == 1)
        {
            SetSelect(1);
        }
        else
        {
            SetSelect(0);
        }
        Clone(window);

        // Invoke finds the method by its name string, so renaming Btn_back breaks this call; the
        // outer back button stays hidden until GameDefine.window_delay seconds pass.
        Invoke("Btn_back", GameDefine.window_delay);
    }

    private void Btn_back()
    {
        // This is the back button at the root, not the window/btn_back tab toggled in SetSelect.
        UI_upgradeBackType.Find("btn_back").gameObject.SetActive(true);
    }

    /// <summary>
    /// 选择一边
    /// </summary>
    private void SetSelect(int index)
    {
        // Index 1 shows the background scroll view and lights the btn_back tab; any other index
        // shows the type scroll view and lights btn_type, so one of each pair is active.
        if (index == 1)
        {
            UI_upgradeBackType.Find("window").Find("scroll_back").gameObject.SetActive(true);
            UI_upgradeBackType.Find("window").Find("scroll_type").gameObject.SetActive(false);

            UI_upgradeBackType.Find("window").Find("btn_back").Find("Image").gameObject.SetActive(true);
            UI_upgradeBackType.Find("window").Find("btn_type").Find("Image").gameObject.SetActive(false);
        }
        else
        {
            UI_upgradeBackType.Find("window").Find("scroll_back").gameObject.SetActive(false);
            UI_upgradeBackType.Find("window").Find("scroll_type").gameObject.SetActive(true);

            UI_upgradeBackType.Find("window").Find("btn_back").Find("Image").gameObject.SetActive(false);
            UI_upgradeBackType.Find("window").Find("btn_type").Find("Image").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 克隆各种预设
    /// </summary>
    /// <param name="window">1 background 2 type</param>
    private void Clone(int window)
    {
        // Both branches are the same except for the GameConfig table, the player level array and
        // the template name, so they must be kept in step when either changes.
        if (window == 1)
        {
            // One row per entry of GameBack.Name; GameBackLevel, IconPath and Cost must have at
            // least as many entries, indexed by the same c.
            for (int c = 0; c < GameConfig.GameBack.Name.Length; c++)
            {
                Transform grid = UI_upgradeBackType.Find("window").Find("scroll_back").Find("grid");
                int level = GameData.Player.GameBackLevel[c];
                // The copy takes the template's active state, which is why it is switched on at
                // the end of the loop.
                Transform tr = Instantiate(grid.Find("back"));
                tr.SetParent(grid, false);
                // The row and its button both get the entry index c, which is 0 or more;
                // UpgradeBack reads it back, and Remove destroys the row because only ID -99
                // survives cleanup.
                tr.gameObject.GetComponent<OptionData>().ID = c;
                tr.Find("Button").gameObject.GetComponent<OptionData>().ID = c;

                // The sprite covers the whole texture with a centred pivot.
                Texture2D tex = (Texture2D)Resources.Load(GameConfig.GameBack.IconPath[c]);
                Sprite sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
                tr.Find("icon").gameObject.GetComponent<Image>().sprite = sprite;
                tr.Find("icon").Find("name").gameObject.GetComponent<Text>().text = LanguageBase.GetString(GameConfig.GameBack.Name[c]);
                tr.Find("icon").Find("level").gameObject.GetComponent<Text>().text = "Lv." + level.ToString();
                string buffstr = string.Empty;
                // Effect is one table shared by all entries and indexed by level, so its length
                // sets the maximum level: with length 5, levels 0 to 3 show a next level and level
                // 4 is maxed. For level 1 with Effect[1] 0.10 and Effect[2] 0.15, the text is
                // "15%" followed by entry 501 formatted with "10"; the int cast truncates, so
                // 0.159 shows 15.
                if (level < GameConfig.GameBack.Effect.Length - 1)
                {
                    buffstr = ((int)(GameConfig.GameBack.Effect[level + 1] * 100)).ToString() + "%" + string.Format(LanguageBase.GetString(501), ((int)(GameConfig.GameBack.Effect[level] * 100)).ToString());
                    // Cost is per entry and per level; the shown price is the cost of reaching
                    // level + 1.
                    tr.Find("money").gameObject.GetComponent<Text>().text = GameConfig.GameBack.Cost[c][level + 1].ToString();
                    // A cost of -1 means the level cannot be bought from this row: the price shows
                    // "???", the button is hidden and the toplevel label takes entry 502.
                    if (GameConfig.GameBack.Cost[c][level + 1] == -1)
                    {
                        tr.Find("money").gameObject.GetComponent<Text>().text = "???";
                        tr.Find("Button").gameObject.SetActive(false);
                        tr.Find("toplevel").gameObject.GetComponent<Text>().text = LanguageBase.GetString(502);
                    }
                }
                else    //满级
                {
                    // At max level only the current effect is shown and the button is hidden, so
                    // this row cannot call UpgradeBack with level + 1 past the tables.
                    buffstr = ((int)(GameConfig.GameBack.Effect[level] * 100)).ToString() + "%";
                    tr.Find("money").gameObject.GetComponent<Text>().text = "--";
                    tr.Find("Button").gameObject.SetActive(false);
                }

                tr.Find("desc").gameObject.GetComponent<Text>().text = LanguageBase.GetString(503) + buffstr;
                tr.gameObject.SetActive(true);
            }
        }
        else
        {
            // Same steps as above using the GameType tables, GameTypeLevel and the "type"
            // template.
            for (int c = 0; c < GameConfig.GameType.Name.Length; c++)
            {
                Transform grid = UI_upgradeBackType.Find("window").Find("scroll_type").Find("grid");
                int level = GameData.Player.GameTypeLevel[c];
                Transform tr = Instantiate(grid.Find("type"));
                tr.SetParent(grid, false);
                tr.gameObject.GetComponent<OptionData>().ID = c;
                tr.Find("Button").gameObject.GetComponent<OptionData>().ID = c;

                Texture2D tex = (Texture2D)Resources.Load(GameConfig.GameType.IconPath[c]);
                Sprite sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
                tr.Find("icon").gameObject.GetComponent<Image>().sprite = sprite;
                tr.Find("icon").Find("name").gameObject.GetComponent<Text>().text = LanguageBase.GetString(GameConfig.GameType.Name[c]);
                tr.Find("icon").Find("level").gameObject.GetComponent<Text>().text = "Lv." + level.ToString();
                string buffstr = string.Empty;
                if (level < GameConfig.GameType.Effect.Length - 1)
                {
                    buffstr = ((int)(GameConfig.GameType.Effect[level + 1] * 100)).ToString() + "%" + string.Format(LanguageBase.GetString(501), ((int)(GameConfig.GameType.Effect[level] * 100)).ToString());
                    tr.Find("money").gameObject.GetComponent<Text>().text = GameConfig.GameType.Cost[c][level + 1].ToString();
                    if (GameConfig.GameType.Cost[c][level + 1] == -1)
                    {
                        tr.Find("money").gameObject.GetComponent<Text>().text = "???";
                        tr.Find("Button").gameObject.SetActive(false);
                        tr.Find("toplevel").gameObject.GetComponent<Text>().text = LanguageBase.GetString(502);
                    }
                }
                else    //满级
                {
                    buffstr = ((int)(GameConfig.GameType.Effect[level] * 100)).ToString() + "%";
                    tr.Find("money").gameObject.GetComponent<Text>().text = "--";
                    tr.Find("Button").gameObject.SetActive(false);
                }

                tr.Find("desc").gameObject.GetComponent<Text>().text = LanguageBase.GetString(503) + buffstr;
                tr.gameObject.SetActive(true);
            }
        }
    }

    //关闭窗口
    public void CloseWindow()
    {
        // Every grid child needs an OptionData component, or GetComponent returns null and reading
        // ID throws.
        Transform grid1 = UI_upgradeBackType.Find("window").Find("scroll_back").Find("grid");
        Transform grid2 = UI_upgradeBackType.Find("window").Find("scroll_type").Find("grid");

        UI_upgradeBackType.gameObject.SetActive(false);
        foreach (Transform t in grid1)
        {
            int id = t.gameObject.GetComponent<OptionData>().ID;
            if (id != -99)
            {
                Destroy(t.gameObject);
            }
        }

        foreach (Transform t in grid2)
        {
            int id = t.gameObject.GetComponent<OptionData>().ID;
            if (id != -99)
            {
                Destroy(t.gameObject);
            }
        }
        // Hidden again so the next OpenWindow can re-show it after the delay.
        UI_upgradeBackType.Find("btn_back").gameObject.SetActive(false);
    }

    //删除场景预设
    private void Remove()
    {
        // Same cleanup as CloseWindow without hiding anything. Destroy takes effect at the end of
        // the frame, so during OpenWindow the old rows are still children while new ones are
        // cloned.
        Transform grid1 = UI_upgradeBackType.Find("window").Find("scroll_back").Find("grid");
        Transform grid2 = UI_upgradeBackType.Find("window").Find("scroll_type").Find("grid");

        foreach (Transform t in grid1)
        {
            int id = t.gameObject.GetComponent<OptionData>().ID;
            if (id != -99)
            {
                Destroy(t.gameObject);
            }
        }

        foreach (Transform t in grid2)
        {
            int id = t.gameObject.GetComponent<OptionData>().ID;
            if (id != -99)
            {
                Destroy(t.gameObject);
            }
        }
    }
    #region 升级相关
    public void UpgradeBack(GameObject btn)
    {
        // The ID was set on the button in Clone and is the entry index into Cost and
        // GameBackLevel.
        int id = btn.gameObject.GetComponent<OptionData>().ID;
        int cost = GameConfig.GameBack.Cost[id][GameData.Player.GameBackLevel[id] + 1];
        // Not enough Exp shows entry 504 and changes nothing; for example Exp 80 against cost 100
        // stops here, while Exp 120 leaves 20 and raises the level by one.
        if (GameData.Player.Exp < cost)
        {
            string str = LanguageBase.GetString(504);
            systemMsg.Msg(str);
            return;
        }
        GameData.Player.Exp -= cost;
        GameData.Player.GameBackLevel[id] = GameData.Player.GameBackLevel[id] + 1;
        // GameData changes now; the three-second wait only delays the message and the redraw.
        money.text = GameData.Player.Exp.ToString();
        string msg = LanguageBase.GetString(505);
        GameLogic.OpenDoingMsg(msg);
        // Msg_FinishLearn1 rebuilds the background list; UpgradeType uses Msg_FinishLearn2 for the
        // type list.
        Invoke("Msg_FinishLearn1", 3f);
    }

    public void UpgradeType(GameObject btn)
    {
        // Mirror of UpgradeBack for the type list, reading GameType costs and GameTypeLevel.
        int id = btn.gameObject.GetComponent<OptionData>().ID;
        int cost = GameConfig.GameType.Cost[id][GameData.Player.GameTypeLevel[id] + 1];
        if (GameData.Player.Exp < cost)
        {
            string str = LanguageBase.GetString(504);
            systemMsg.Msg(str);
            return;
        }
        GameData.Player.Exp -= cost;
        GameData.Player.GameTypeLevel[id] = GameData.Player.GameTypeLevel[id] + 1;
        money.text = GameData.Player.Exp.ToString();
        string msg = LanguageBase.GetString(505);
        GameLogic.OpenDoingMsg(msg);
        Invoke("Msg_FinishLearn2", 3f);
    }

    /// <summary>
    /// Closes the progress message, shows entry 506 and reopens the background list so the row
    /// shows its new level and next cost; OpenWindow also schedules the delayed back button again.
    /// </summary>
    private void Msg_FinishLearn1()
    {
        GameLogic.CloseDoingMsg();
        string msg = LanguageBase.GetString(506);
        systemMsg.Msg(msg);
        Remove();
        OpenWindow(1);
    }

    private void Msg_FinishLearn2()
    {
        // Same as Msg_FinishLearn1 but reopens with 2, which selects the type list.
        GameLogic.CloseDoingMsg();
        string msg = LanguageBase.GetString(506);
        systemMsg.Msg(msg);
        Remove();
        OpenWindow(2);
    }
    #endregion
}
