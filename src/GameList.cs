/*
 * Lists games as rows cloned from a template, either a top list from GetTopGame or the full list
 * from GetGameList, with a tab marker showing which one is active. Clicking a row opens a detail
 * panel filled from GameData by that row's id. Rows are built by Clone and torn down by Remove or
 * CloseWindow, both of which delete every grid child except those whose ID is -99.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameList : MonoBehaviour
{
    public Transform UI_gamelist;

    void Start()
    {

    }
    void Update()
    {
    }

    public GameList()
    {
    }

    public void OpenWindow(int window)
    {
        UI_gamelist.gameObject.SetActive(true);
        // Modes 1 and 2 show the top list, with mode 2 clearing old rows first; any other value
        // clears and shows the full list. Mode 1 adds rows on top of whatever is already there.
        if (window == 1 || window == 2)
        {
            SetSelect(1);
            if (window == 2)
                Remove();
            int[] games = GameData.GetTopGame(GameDefine.personTop);
            for (int i = 0; i < games.Length; i++)
            {
                // The player's current game id is left out of both lists.
                if (games[i] != GameData.Player.cur_GameId)
                    Clone(games, i, "scroll");
            }
        }
        else
        {
            SetSelect(0);
            Remove();

            int[] games = GameData.GetGameList();
            // Walks backwards so the last id from GetGameList becomes the first row; e.g. {4, 7,
            // 9} shows 9, 7, 4.
            for (int i = games.Length - 1; i >= 0; i--)
            {
                if (games[i] != GameData.Player.cur_GameId)
                    Clone(games, i, "scroll_all");
            }
        }
        Invoke("Btn_back", GameDefine.window_delay);
    }
    void Btn_back()
    {
        UI_gamelist.Find("btn_back").gameObject.SetActive(true);
    }
    /// <summary>
    /// Clones the grid's child named game and fills it from GameData by id; the OptionData ID
    /// stored here is what OpenGameInfo later reads.
    /// </summary>
    void Clone(int[] games, int index, string scroll)
    {
        Transform listRoot = UI_gamelist.Find("window").Find(scroll).Find("grid");
        Transform item_game = Instantiate(listRoot.Find("game"));
        item_game.SetParent(listRoot, false);

        int id = games[index];
        item_game.gameObject.GetComponent<OptionData>().ID = id;
        item_game.Find("name").gameObject.GetComponent<Text>().text = GameData.GetGameName(id);
        item_game.Find("user").gameObject.GetComponent<Text>().text = GameData.GetGamePlayerNum(id).ToString();

        // Only the first string of the grade array is displayed, here and in OpenGameInfo.
        string[] grade = GameData.GetGameGrade(id);
        item_game.Find("grade").gameObject.GetComponent<Text>().text = grade[0];
        item_game.Find("earning").gameObject.GetComponent<Text>().text = GameData.GetGameEarnings(id).ToString();

        item_game.gameObject.SetActive(true);
        // Adding any row hides Tip.
        UI_gamelist.Find("window").Find("Tip").gameObject.SetActive(false);
    }
    /// <summary>
    /// Index 1 selects the top-list scroll and its tab marker, any other value the full-list one;
    /// the two pairs are always set opposite each other.
    /// </summary>
    void SetSelect(int index)
    {
        if (index == 1)
        {
            UI_gamelist.Find("window").Find("scroll").gameObject.SetActive(true);
            UI_gamelist.Find("window").Find("scroll_all").gameObject.SetActive(false);
            UI_gamelist.Find("window").Find("btn_top10").Find("Image").gameObject.SetActive(true);
            UI_gamelist.Find("window").Find("btn_all").Find("Image").gameObject.SetActive(false);
        }
        else
        {
            UI_gamelist.Find("window").Find("scroll").gameObject.SetActive(false);
            UI_gamelist.Find("window").Find("scroll_all").gameObject.SetActive(true);
            UI_gamelist.Find("window").Find("btn_top10").Find("Image").gameObject.SetActive(false);
            UI_gamelist.Find("window").Find("btn_all").Find("Image").gameObject.SetActive(true);
        }
    }

    public void CloseWindow()
    {
        Transform curList = UI_gamelist.Find("window").Find("scroll").Find("grid");
        Transform allList = UI_gamelist.Find("window").Find("scroll_all").Find("grid");
        UI_gamelist.gameObject.SetActive(false);
        // Deletes every row except children with ID -99, by the same rule as Remove; Destroy is
        // deferred to the end of the frame, so the loop still sees every child.
        foreach (Transform item in curList)
        {
            int data = item.gameObject.GetComponent<OptionData>().ID;
            if (data != -99)
            {
                Destroy(item.gameObject);
            }
        }
        foreach (Transform item in allList)
        {
            int data = item.gameObject.GetComponent<OptionData>().ID;
            if (data != -99)
            {
                Destroy(item.gameObject);
            }
        }
        UI_gamelist.Find("btn_back").gameObject.SetActive(false);
    }
    /// <summary>
    /// Clears both grids regardless of which one is visible, so switching modes leaves no stale
    /// rows in the hidden one.
    /// </summary>
    void Remove()
    {
        Transform curList = UI_gamelist.Find("window").Find("scroll").Find("grid");
        Transform allList = UI_gamelist.Find("window").Find("scroll_all").Find("grid");
        foreach (Transform item in curList)
        {
            int data = item.gameObject.GetComponent<OptionData>().ID;
            if (data != -99)
            {
                Destroy(item.gameObject);
            }
        }
        foreach (Transform item in allList)
        {
            int data = item.gameObject.GetComponent<OptionData>().ID;
            if (data != -99)
            {
                Destroy(item.gameObject);
            }
        }
    }
    public void OpenGameInfo(GameObject btn)
    {
        int gameID = btn.GetComponent<OptionData>().ID;
        Transform gameinfo = UI_gamelist.Find("window").Find("gameinfo");
        Transform info = UI_gamelist.Find("window").Find("gameinfo").Find("img_info");
        gameinfo.gameObject.SetActive(true);
        info.Find("txt_name").gameObject.GetComponent<Text>().text = GameData.GetGameName(gameID);
        info.Find("txt_back").Find("Text").gameObject.GetComponent<Text>().text = GameData.GetGameBack(gameID);
        info.Find("txt_gametype").Find("Text").gameObject.GetComponent<Text>().text = GameData.GetGameType(gameID);
        info.Find("txt_devtype").Find("Text").gameObject.GetComponent<Text>().text = GameData.GetGameDevType(gameID);
        info.Find("txt_platform").Find("Text").gameObject.GetComponent<Text>().text = GameData.GetGamePlatform(gameID);
        info.Find("txt_grade").Find("Text").gameObject.GetComponent<Text>().text = GameData.GetGameGrade(gameID)[0];
        info.Find("txt_earing").Find("Text").gameObject.GetComponent<Text>().text = GameData.GetGameEarnings(gameID).ToString();
        int[] game_score = GameData.GetGame_Scores(gameID);
        // Writes score_0 up to score_(n-1) for the n scores returned, so the panel needs a label
        // for each; a missing child makes Find return null and the assignment throw.
        for (int i = 0; i < game_score.Length; i++)
        {
            info.Find("txt_score").Find("score_" + i.ToString()).gameObject.GetComponent<Text>().text = game_score[i].ToString();
        }
        info.Find("txt_player").Find("player_0").gameObject.GetComponent<Text>().text = GameData.GetGamePlayerNum(gameID).ToString();
    }
    public void CloseGameInfo()
    {
        Transform gameinfo = UI_gamelist.Find("window").Find("gameinfo");

        gameinfo.gameObject.SetActive(false);
    }
}
