/*
 * Drives the new-game setup window. A summary panel shows the selected background, game type,
 * development type, platform, trait points and name, and sub-panels opened by uiType codes 1 to 5
 * let the player change each one. List picks write straight into GameData.Player's cur_sel_ fields
 * and refresh the summary. Trait points are edited on a private copy that only
 * ConfirmChangeTraitPoint commits. StartMaking copies the selections and name into the player's
 * current-game fields, and Start must run first because every method reaches the UI through the
 * cached UI_window.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChooseGameType : MonoBehaviour
{
    public Transform UI_chooseGameType;
    public SystemMsg sysmsg;
    private Transform UI_window;
    /// <summary>
    /// Working copy of the three trait values, loaded from cur_GameTraitPoints by OpenWindow(4) and
    /// written back only by ConfirmChangeTraitPoint, so closing with CloseWindow(4) drops the
    /// edits.
    /// </summary>
    private int[] TraitPoints;
    /// <summary>
    /// Points still free while editing: TraitPoint minus the sum of TraitPoints, set on open and
    /// then moved opposite to each accepted change.
    /// </summary>
    private int TraitPoint_left;
    /// <summary>
    /// Placeholder name from string 493, loaded in Start; StartMaking compares tempName against it
    /// to tell whether the player entered a name.
    /// </summary>
    private string startname;
    private string tempName;

    public ChooseGameType()
    {
    }

    void Start()
    {
        // Cached once here; every other method goes through UI_window, so calling them before
        // Start throws a NullReferenceException.
        UI_window = UI_chooseGameType.Find("window");
        startname = LanguageBase.GetString(493);
        tempName = startname;
    }

    /// <summary>
    /// Rewrites only the summary label for the list that changed (1 background, 2 game type, 3
    /// development type); ID must index that list's Name array, and other codes do nothing.
    /// </summary>
    public void RefreshUI(int uiType, int ID)
    {
        if (uiType == 1)
        {
            UI_window.Find("img_choice").Find("txt_back").Find("back").gameObject.GetComponent<Text>().text = LanguageBase.GetString(GameConfig.GameBack.Name[ID]);
        }
        else if (uiType == 2)
        {
            UI_window.Find("img_choice").Find("txt_gametype").Find("gametype").gameObject.GetComponent<Text>().text = LanguageBase.GetString(GameConfig.GameType.Name[ID]);
        }
        else if (uiType == 3)
        {
            UI_window.Find("img_choice").Find("txt_devtype").Find("devtype").gameObject.GetComponent<Text>().text = LanguageBase.GetString(GameConfig.GameDevType.Name[ID]);
        }
    }

    public void OpenWindow(int uiType)
    {
        // Code 0 shows the whole window and redraws every summary field from the player's current
        // selections; codes 1 to 3 build a selectable list, 4 opens trait editing and 5 opens
        // naming.
        if (uiType == 0)
        {
            UI_chooseGameType.gameObject.SetActive(true);
            UI_window.Find("img_choice").Find("txt_back").Find("back").gameObject.GetComponent<Text>().text = LanguageBase.GetString(GameConfig.GameBack.Name[GameData.Player.cur_sel_GameBack]);
            UI_window.Find("img_choice").Find("txt_gametype").Find("gametype").gameObject.GetComponent<Text>().text = LanguageBase.GetString(GameConfig.GameType.Name[GameData.Player.cur_sel_GameType]);
            UI_window.Find("img_choice").Find("txt_devtype").Find("devtype").gameObject.GetComponent<Text>().text = LanguageBase.GetString(GameConfig.GameDevType.Name[GameData.Player.cur_sel_GameDevType]);
            UI_window.Find("img_choice").Find("txt_platform").Find("platform").gameObject.GetComponent<Text>().text = GameData.GetGamePlatform(-1);
            UI_window.Find("img_choice").Find("txt_name").gameObject.GetComponent<Text>().text = tempName;
            UpdateTraitPoint_chooseUI();
            // The back button appears only after window_delay seconds; Invoke finds Btn_back by
            // its name string, so renaming that method hides the button without any compile error.
            Invoke("Btn_back", GameDefine.window_delay);
        }
        else if (uiType == 1)
        {
            UI_window.Find("choices").gameObject.SetActive(true);
            Transform chooseRoot = UI_window.Find("choices").Find("scroll_back");
            chooseRoot.gameObject.SetActive(true);
            // One row per configured background; each call adds new clones, so CloseWindow(1) has
            // to run before the list is opened again or rows repeat.
            for (int i = 0; i < GameConfig.GameBack.Name.Length; i++)
            {
                // Find returns the child named exactly back, and Unity names copies back(Clone),
                // so every pass clones the original template rather than an earlier copy.
                Transform item_back = Instantiate(chooseRoot.Find("grid").Find("back"));
                item_back.SetParent(chooseRoot.Find("grid"), false);

                int data = i;
                string level = "Lv." + GameData.Player.GameBackLevel[i].ToString();
                // A level of 0 gives the row ID -1, string 494 and a grey tint, and
                // Select_GameBack refuses that -1; e.g. GameBackLevel {2, 0} yields IDs 0 and -1.
                if (GameData.Player.GameBackLevel[i] == 0)
                {
                    data = -1;
                    level = LanguageBase.GetString(494);
                    item_back.gameObject.GetComponent<Image>().color = new Color(0.66f, 0.66f, 0.66f);
                }
                else
                {
                    item_back.gameObject.GetComponent<Image>().color = new Color(0.87f, 0.59f, 0.54f);
                }
                item_back.gameObject.GetComponent<OptionData>().ID = data;
                item_back.Find("name").gameObject.GetComponent<Text>().text = LanguageBase.GetString(GameConfig.GameBack.Name[i]);
                item_back.Find("level").gameObject.GetComponent<Text>().text = level;
                item_back.gameObject.SetActive(true);
            }
        }
        else if (uiType == 2)
        {
            UI_window.Find("choices").gameObject.SetActive(true);
            Transform chooseRoot = UI_window.Find("choices").Find("scroll_gametype");
            chooseRoot.gameObject.SetActive(true);
            // Same build as the background list, with GameTypeLevel deciding which rows get ID -1
            // and the grey tint.
            for (int i = 0; i < GameConfig.GameType.Name.Length; i++)
            {
                Transform item_gametype = Instantiate(chooseRoot.Find("grid").Find("gametype"));
                item_gametype.SetParent(chooseRoot.Find("grid"), false);

                int data = i;
                string level = "Lv." + GameData.Player.GameTypeLevel[i].ToString();
                if (GameData.Player.GameTypeLevel[i] == 0)
                {
                    data = -1;
                    level = LanguageBase.GetString(494);
                    item_gametype.gameObject.GetComponent<Image>().color = new Color(0.66f, 0.66f, 0.66f);
                }
                else
                {
                    item_gametype.gameObject.GetComponent<Image>().color = new Color(0.87f, 0.54f, 0.8f);

                }
                item_gametype.gameObject.GetComponent<OptionData>().ID = data;
                item_gametype.Find("name").gameObject.GetComponent<Text>().text = LanguageBase.GetString(GameConfig.GameType.Name[i]);
                item_gametype.Find("level").gameObject.GetComponent<Text>().text = level;
                item_gametype.gameObject.SetActive(true);
            }
        }
        else if (uiType == 3)
        {
            UI_window.Find("choices").gameObject.SetActive(true);
            Transform chooseRoot = UI_window.Find("choices").Find("scroll_devtype");
            chooseRoot.gameObject.SetActive(true);
            // Development types carry no levels, so every row keeps its index as ID and can be
            // picked; rows 1 and 2 get their own tints and the rest keep the template colour.
            for (int i = 0; i < GameConfig.GameDevType.Name.Length; i++)
            {
                Transform item_devtype = Instantiate(chooseRoot.Find("grid").Find("devtype"));
                item_devtype.SetParent(chooseRoot.Find("grid"), false);
                item_devtype.gameObject.GetComponent<OptionData>().ID = i;
                item_devtype.Find("name").gameObject.GetComponent<Text>().text = LanguageBase.GetString(GameConfig.GameDevType.Name[i]);
                item_devtype.Find("desc").gameObject.GetComponent<Text>().text = LanguageBase.GetString(GameConfig.GameDevType.Desc[i]);
                if (i == 1)
                {
                    item_devtype.gameObject.GetComponent<Image>().color = new Color(1f, 1f, 0.8f);
                }
                else if (i == 2)
                {
                    item_devtype.gameObject.GetComponent<Image>().color = new Color(0.48f, 0.93f, 0.93f);
                }
                item_devtype.gameObject.SetActive(true);
            }
        }
        else if (uiType == 4)
        {
            // Starts editing from the last committed values; e.g. TraitPoint 6 with {1, 2, 0}
            // leaves 3 free.
            TraitPoints = new int[] { GameData.Player.cur_GameTraitPoints[0], GameData.Player.cur_GameTraitPoints[1], GameData.Player.cur_GameTraitPoints[2] };
            TraitPoint_left = GameData.Player.TraitPoint - (TraitPoints[0] + TraitPoints[1] + TraitPoints[2]);
            UpdateTraitPoint();
            UI_window.Find("traitPoints").gameObject.SetActive(true);

        }
        else if (uiType == 5)
        {
            UI_window.Find("createname").gameObject.SetActive(true);
        }
    }
    void Btn_back()
    {
        UI_chooseGameType.Find("btn_back").gameObject.SetActive(true);
    }
    public void CloseWindow(int uiType)
    {
        // Each code undoes the matching OpenWindow code; code 0 also hides the delayed back button
        // so the next open starts without it.
        if (uiType == 0)
        {
            UI_chooseGameType.gameObject.SetActive(false);
            UI_chooseGameType.Find("btn_back").gameObject.SetActive(false);
        }
        else if (uiType == 1)
        {
            Transform chooseRoot = UI_window.Find("choices").Find("scroll_back");
            // Only children whose OptionData ID is -99 survive; rows built in OpenWindow carry IDs
            // of -1 or above, so all of them go. Destroy takes effect at the end of the frame, so
            // the loop still walks every child.
            foreach (Transform item in chooseRoot.Find("grid"))
            {
                int data = item.gameObject.GetComponent<OptionData>().ID;
                if (data != -99)
                {
                    Destroy(item.gameObject);
                }
            }
            UI_window.Find("choices").gameObject.SetActive(false);
            UI_window.Find("choices").Find("scroll_back").gameObject.SetActive(false);
        }
        else if (uiType == 2)
        {
            Transform chooseRoot = UI_window.Find("choices").Find("scroll_gametype");
            foreach (Transform item in chooseRoot.Find("grid"))
            {
                int data = item.gameObject.GetComponent<OptionData>().ID;
                if (data != -99)
                {
                    Destroy(item.gameObject);
                }
            }
            UI_window.Find("choices").gameObject.SetActive(false);
            UI_window.Find("choices").Find("scroll_gametype").gameObject.SetActive(false);
        }
        else if (uiType == 3)
        {
            Transform chooseRoot = UI_window.Find("choices").Find("scroll_devtype");
            foreach (Transform item in chooseRoot.Find("grid"))
            {
                int data = item.gameObject.GetComponent<OptionData>().ID;
                if (data != -99)
                {
                    Destroy(item.gameObject);
                }
            }
            UI_window.Find("choices").gameObject.SetActive(false);
            UI_window.Find("choices").Find("scroll_devtype").gameObject.SetActive(false);
        }
        else if (uiType == 4)
        {
            // Hiding without writing back discards uncommitted trait edits; OpenWindow(4) reloads
            // them from the player next time.
            UI_window.Find("traitPoints").gameObject.SetActive(false);
        }
        else if (uiType == 5)
        {
            UI_window.Find("createname").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Button handler for a background row: ID -1 shows message 495 and leaves the list open, while
    /// any other ID becomes the selection, closes the list and updates the summary.
    /// </summary>
    public void Select_GameBack(GameObject btn)
    {
        int data = btn.gameObject.GetComponent<OptionData>().ID;
        if (data == -1)
        {
            string str = LanguageBase.GetString(495);
            sysmsg.Msg(str);
        }
        else
        {
            GameData.Player.cur_sel_GameBack = data;
            CloseWindow(1);
            RefreshUI(1, data);
        }

    }

    public void Select_GameType(GameObject btn)
    {
        int data = btn.gameObject.GetComponent<OptionData>().ID;
        if (data == -1)
        {
            string str = LanguageBase.GetString(496);
            sysmsg.Msg(str);
        }
        else
        {
            GameData.Player.cur_sel_GameType = data;
            CloseWindow(2);
            RefreshUI(2, data);
        }
    }

    public void Select_GameDevType(GameObject btn)
    {
        // No -1 check here, because OpenWindow(3) gives every row its own index.
        int data = btn.gameObject.GetComponent<OptionData>().ID;
        GameData.Player.cur_sel_GameDevType = data;
        CloseWindow(3);
        RefreshUI(3, data);
    }

    /// <summary>
    /// 改变特质点---增加/删除
    /// </summary>
    /// <param name="param">param>0表示增加 param<0表示减少</param>
    public void ChangeTraitPoint(int param)
    {
        // param encodes trait and direction: 1 to 3 add a point to trait param-1, -1 to -3 remove
        // one from trait -param-1, so -2 lowers TraitPoints[1]; param must be non-zero with
        // magnitude at most 3.
        int change = 1;
        int index;

        if (param < 0)
        {
            change = -1;
            index = -param - 1;
        }
        else
        {
            index = param - 1;
        }

        // Blocks an addition once every point is used: with TraitPoint 5 and values {2, 2, 1},
        // adding gives 6 > 5 and returns; a removal never trips this check.
        if (change + (TraitPoints[0] + TraitPoints[1] + TraitPoints[2]) > GameData.Player.TraitPoint)
        {
            return;
        }
        if (TraitPoints[index] + change < 0)
        {
            return;
        }
        TraitPoints[index] += change;
        // Moving the free count opposite to the trait keeps the trait sum plus TraitPoint_left
        // equal to TraitPoint.
        TraitPoint_left -= change;
        UpdateTraitPoint();
    }

    public void UpdateTraitPoint()
    {
        UI_window.Find("traitPoints").Find("trait_0").Find("num").gameObject.GetComponent<Text>().text = TraitPoints[0].ToString();
        UI_window.Find("traitPoints").Find("trait_1").Find("num").gameObject.GetComponent<Text>().text = TraitPoints[1].ToString();
        UI_window.Find("traitPoints").Find("trait_2").Find("num").gameObject.GetComponent<Text>().text = TraitPoints[2].ToString();
        UI_window.Find("traitPoints").Find("txt_left").Find("num").gameObject.GetComponent<Text>().text = TraitPoint_left.ToString();
    }

    /// <summary>
    /// Reads the committed cur_GameTraitPoints, so the summary shows only confirmed values, never
    /// the working copy.
    /// </summary>
    public void UpdateTraitPoint_chooseUI()
    {
        UI_window.Find("img_choice").Find("trait").Find("Image0").Find("txt_0").gameObject.GetComponent<Text>().text = GameData.Player.cur_GameTraitPoints[0].ToString();
        UI_window.Find("img_choice").Find("trait").Find("Image1").Find("txt_1").gameObject.GetComponent<Text>().text = GameData.Player.cur_GameTraitPoints[1].ToString();
        UI_window.Find("img_choice").Find("trait").Find("Image2").Find("txt_2").gameObject.GetComponent<Text>().text = GameData.Player.cur_GameTraitPoints[2].ToString();
    }

    public void ConfirmChangeTraitPoint()
    {
        // Re-checks the total before committing; on failure the panel stays open and nothing is
        // written.
        if (TraitPoints[0] + TraitPoints[1] + TraitPoints[2] > GameData.Player.TraitPoint)
        {
            sysmsg.Msg("error, close to try again");
            return;
        }
        GameData.Player.cur_GameTraitPoints[0] = TraitPoints[0];
        GameData.Player.cur_GameTraitPoints[1] = TraitPoints[1];
        GameData.Player.cur_GameTraitPoints[2] = TraitPoints[2];

        UpdateTraitPoint_chooseUI();

        CloseWindow(4);
    }

    /// <summary>
    /// An empty input keeps the previous tempName, so the placeholder or an earlier name stays
    /// shown.
    /// </summary>
    public void CreateName(Text name)
    {
        if (name.text != string.Empty)
        {
            tempName = name.text;
        }
        UI_window.Find("img_choice").Find("txt_name").gameObject.GetComponent<Text>().text = tempName;
        CloseWindow(5);
    }

    public void StartMaking()
    {
        string msg = string.Empty;
        // While IsWorking equals 1, only message 497 is shown and no setup field changes.
        if (GameData.Player.IsWorking == 1)
        {
            msg = LanguageBase.GetString(497);
        }
        else
        {
            msg = LanguageBase.GetString(498);
            CloseWindow(0);
            GameLogic.Resume();
            // A name never changed from the placeholder is replaced by string 475 before being
            // stored, and tempName is reset afterwards so the next setup starts from the
            // placeholder.
            if (tempName == startname)
            {
                tempName = LanguageBase.GetString(475);
            }
            GameData.Player.cur_GameName = tempName;
            // The new id is one more than the count of ids saved under the GameIds key, e.g. three
            // saved ids give 4.
            GameData.Player.cur_GameId = PlayerPrefsX.GetIntArray("GameIds").Length + 1;
            GameData.Player.cur_GameBack = GameData.Player.cur_sel_GameBack;
            GameData.Player.cur_GameType = GameData.Player.cur_sel_GameType;
            GameData.Player.cur_GameDevType = GameData.Player.cur_sel_GameDevType;

            tempName = startname;
        }
        sysmsg.Msg(msg);
    }
}
