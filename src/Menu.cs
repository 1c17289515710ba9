/*
 * Runs the start menu. On Start it resolves the language, using the device language when none is
 * saved, shows either the returning-player or the new-player menu, and picks a title variant. New
 * players go through name entry, then role selection, then a one-second scene change into the game
 * scene. Restart wipes saved preferences after repeated confirmation while keeping language, sound
 * and one review flag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Menu : MonoBehaviour
{
    public Transform menu1;
    public Transform menu2;
    public Transform newgameUI;
    public Transform nameUI;
    public Transform roleUI;
    public SystemMsg sysmsg;
    public Transform newplayerMsg;
    public Transform title;
    public Transform LanguageUI;
    private string[] LanguageNames;
    /// <summary>
    /// Start sets this to zero, but a completed reset does not, so any press after the sixth resets
    /// again at once.
    /// </summary>
    public int confirmCount = 0;
    int confirmCountMax = 6;

    public void Restart()
    {
        confirmCount++;

        // Six presses are needed; earlier presses report how many remain, e.g. the second press
        // shows 4.
        if (confirmCount >= confirmCountMax)
        {
            int language = PlayerPrefs.GetInt("Language");
            string sound = PlayerPrefs.GetString("SoundOn");
			//增加需要做评价日志的标记
			string reviewStr = PlayerPrefs.GetString("review_v2");
            PlayerPrefs.DeleteAll();
            // DearPlayer becomes empty rather than "yes", so the next Start treats the player as
            // new.
            PlayerPrefs.SetString("DearPlayer", string.Empty);
            PlayerPrefs.SetString("SoundOn", sound);
			PlayerPrefs.SetString("review_v2",reviewStr);
            // SetLanguage writes the language back, so the next load keeps the choice.
            LanguageBase.SetLanguage(language);

            OpenNewGameUI();
        }
        else
        {
            string tip = string.Format(LanguageBase.GetString(499), (confirmCountMax - confirmCount).ToString());
            sysmsg.Msg(tip);
        }
    }

    public void ButtonClick_EnterGame()
    {
        GameObject.Find("Canvas").transform.Find("changescene").gameObject.SetActive(true);
        // The changescene overlay is shown first, and the scene load starts one second later
        // through Invoke.
        Invoke("ChangeScene", 1f);
    }

    public void ReloadScene()
    {
        SceneManager.LoadSceneAsync("menu");
    }

    private void ChangeScene()
    {
        SceneManager.LoadSceneAsync("game");
    }

    public void OpenNewGameUI()
    {
        newgameUI.gameObject.SetActive(true);
    }

    public void CreateName(Text name)
    {
        // An empty name shows a tip and leaves the name panel open, so role selection is reached
        // only with a non-empty name.
        if (name.text == string.Empty)
        {
            string tip = LanguageBase.GetString(500);
            sysmsg.Msg(tip);
            return;
        }

        GameData.Player.Name = name.text;

        nameUI.gameObject.SetActive(false);

        OpenSelectRoleUI();
    }

    void OpenSelectRoleUI()
    {
        roleUI.gameObject.SetActive(true);

        // One role slot is labelled per IconPath entry, so the scene needs children role_0 up to
        // role_(n-1); each label comes from the string id in Name at the same index.
        for (int i = 0; i < GameConfig.PlayerRole.IconPath.Length; i++)
        {
            Transform role = newgameUI.Find("selectrole").Find("role_" + i.ToString());

            role.Find("name").gameObject.GetComponent<Text>().text = LanguageBase.GetString(GameConfig.PlayerRole.Name[i]);
        }
    }

    public void SelectRole(int index)
    {
        GameData.Player.Role = index;
        ButtonClick_EnterGame();
    }

    public void Score()
    {
        string url = "itms-apps://ax.itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=APP_STORE_ID";
        Application.OpenURL(url);
    }

    public void OpenLanguageUI()
    {
        LanguageUI.gameObject.SetActive(true);

        // LanguageNames is filled only in Start, so this loop depends on Start having run.
        for (int i = 0; i < LanguageNames.Length; i++)
        {
            Transform grid = LanguageUI.Find("window").Find("scroll").Find("grid");

            Transform Slan = Instantiate(grid.Find("lan"));
            Slan.SetParent(grid, false);

            // The ID is the array index plus one, so the third name gets ID 3 and no row gets 0.
            Slan.gameObject.GetComponent<OptionData>().ID = i + 1;
            Slan.Find("name").gameObject.GetComponent<Text>().text = LanguageNames[i];

            Slan.gameObject.SetActive(true);
        }
    }


    public void CloseLanguageUI()
    {
        Transform grid = LanguageUI.Find("window").Find("scroll").Find("grid");
        LanguageUI.gameObject.SetActive(false);

        // Rows with ID -99 stay; the clones added by OpenLanguageUI are destroyed so the next open
        // does not show them twice.
        foreach (Transform btn in grid)
        {
            int id = btn.gameObject.GetComponent<OptionData>().ID;
            if (id != -99)
            {
                Destroy(btn.gameObject);
            }
        }
    }

    // Use this for initialization
    void Start()
    {
        confirmCount = 0;
        int language = PlayerPrefs.GetInt("Language");
        // PlayerPrefs.GetInt returns 0 when the key is absent, so 0 means no saved choice and the
        // device language is used.
        if (language == 0)
        {
            language = LanguageBase.GetDeviceLanguage();
        }
        LanguageBase.SetLanguage(language);

        if (PlayerPrefs.GetString("DearPlayer") == "yes")
        {
            newplayerMsg.gameObject.SetActive(false);
            menu2.gameObject.SetActive(true);
        }
        else
        {
            newplayerMsg.gameObject.SetActive(true);
            menu1.gameObject.SetActive(true);
        }

        // Languages 1 and 2 show text_name1; any other value shows text_name2.
        if (language == 1 || language == 2)
        {
            title.transform.Find("text_name1").gameObject.SetActive(true);
        }
        else
        {
            title.transform.Find("text_name2").gameObject.SetActive(true);
        }

        LanguageNames = new string[]{"简体中文", "繁體中文", "English" , "日本語"};


        GameLogic.MusicInit();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
