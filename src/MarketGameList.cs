/*
 * Shows a ranked list of market games by cloning a row template under the window's scroll grid,
 * one clone per id returned for the market top list, and removes those clones again on close.
 * Clicking a row passes that row to OpenGameInfo, which reads the id stored in its OptionData and
 * fills a detail panel. While the list is open the Canvas "mobile" object is hidden, and the back
 * button appears only after window_delay.
 */
using UnityEngine;
using UnityEngine.UI;

public class MarketGameList : MonoBehaviour {
	public Transform UI_gamelist;

    public void OpenWindow()
    {
        UI_gamelist.gameObject.SetActive(true);

        int[] ids = GameData.GetMarketTopGame(GameDefine.marketTop);
        for (int i = 0; i < ids.Length; i++)
        {
            int id = ids[i];

            // The player's current game is skipped, but the rank text still comes from the
            // position i, so ranks can have a gap: if the current game sits at index 1, the rows
            // read 1, 3, 4.
            if (id != GameData.Player.cur_GameId)
            {
                Transform grid = UI_gamelist.Find("window").Find("scroll").Find("grid");

                Transform btn = Instantiate(grid.Find("game"));
                btn.SetParent(grid, false);

                btn.gameObject.GetComponent<OptionData>().ID = id;
                btn.Find("order").gameObject.GetComponent<Text>().text = (i + 1).ToString();
                btn.Find("name").gameObject.GetComponent<Text>().text = GameData.GetAnyGameName(id);
                btn.Find("company").gameObject.GetComponent<Text>().text = GameData.GetAnyGameCompany(id);
                btn.Find("earning").gameObject.GetComponent<Text>().text = GameData.GetAnyGameEarning(id).ToString();

                // Only ids below marketIDBase turn the share button on; other rows keep whatever
                // state the cloned template has.
                if (id < GameDefine.marketIDBase)
                {
                    btn.Find("btn_share").gameObject.SetActive(true);

                }

                btn.gameObject.SetActive(true);
            }
        }

        Invoke("Btn_back", GameDefine.window_delay);

        GameObject.Find("Canvas").transform.Find("mobile").gameObject.SetActive(false);
    }
    private void Btn_back()
    {
        UI_gamelist.Find("btn_back").gameObject.SetActive(true);
    }


    public void CloseWindow()
    {
        Transform grid = UI_gamelist.Find("window").Find("scroll").Find("grid");

        UI_gamelist.gameObject.SetActive(false);

        // Rows whose ID is -99 are kept and every other child is destroyed; Destroy takes effect
        // at the end of the frame, so removing rows while enumerating the grid does not break the
        // loop.
        foreach (Transform btn in grid)
        {
            int id = btn.gameObject.GetComponent<OptionData>().ID;
            if (id != -99)
            {
                Destroy(btn.gameObject);
            }
        }

        UI_gamelist.Find("btn_back").gameObject.SetActive(false);
        GameObject.Find("Canvas").transform.Find("mobile").gameObject.SetActive(true);
    }

    public void OpenGameInfo(GameObject btn)
    {
        int id = btn.GetComponent<OptionData>().ID;
        Transform gameinfo = UI_gamelist.Find("window").Find("gameinfo");
        Transform info = UI_gamelist.Find("window").Find("gameinfo").Find("img_info");
        gameinfo.gameObject.SetActive(true);

        info.Find("txt_name").gameObject.GetComponent<Text>().text = GameData.GetAnyGameName(id);
        info.Find("txt_back").Find("Text").gameObject.GetComponent<Text>().text = GameData.GetAnyGameBack(id);
        info.Find("txt_gametype").Find("Text").gameObject.GetComponent<Text>().text = GameData.GetAnyGameType(id);
        info.Find("txt_company").Find("Text").gameObject.GetComponent<Text>().text = GameData.GetAnyGameCompany(id);
        info.Find("txt_earing").Find("Text").gameObject.GetComponent<Text>().text = GameData.GetAnyGameEarning(id).ToString();
    }
    public void CloseGameInfo()
    {
        Transform gameinfo = UI_gamelist.Find("window").Find("gameinfo");
        gameinfo.gameObject.SetActive(false);
    }
}
