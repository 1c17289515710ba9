/*
 * Builds the news window by cloning a row template for each entry in the world's news, newest
 * first, and destroys those rows again on close. The back button appears after window_delay, and
 * the Canvas "mobile" object is hidden while the window is open.
 */
using UnityEngine;
using UnityEngine.UI;

public class News : MonoBehaviour {
    public Transform UI_news;

    public void OpenWindow()
    {
        UI_news.gameObject.SetActive(true);

        string[] news = GameData.World.News.ToArray();
        // Walking from the last entry down puts the newest at the top: with three entries, rows
        // are added for indices 2, 1, 0, and only index 2 gets the "new" badge.
        for (int i = news.Length-1; i >=0; i--)
        {
            Transform grid = UI_news.Find("window").Find("scroll").Find("grid");
            Transform btn = Instantiate(grid.Find("news"));
            btn.SetParent(grid, false);

            btn.gameObject.GetComponent<OptionData>().ID = i;

            btn.Find("Text").gameObject.GetComponent<Text>().text = news[i];
            if (i == news.Length-1)
            {
                btn.Find("new").gameObject.SetActive(true);
            }

            btn.gameObject.SetActive(true);
        }

        Invoke("Btn_back", GameDefine.window_delay);

        GameObject.Find("Canvas").transform.Find("mobile").gameObject.SetActive(false);
    }
    private void Btn_back()
    {
        UI_news.Find("btn_back").gameObject.SetActive(true);
    }


    public void CloseWindow()
    {
        Transform grid = UI_news.Find("window").Find("scroll").Find("grid");

        UI_news.gameObject.SetActive(false);

        foreach (Transform btn in grid)
        {
            int id = btn.gameObject.GetComponent<OptionData>().ID;
            if (id != -99)
            {
                Destroy(btn.gameObject);
            }
        }

        UI_news.Find("btn_back").gameObject.SetActive(false);
        GameObject.Find("Canvas").transform.Find("mobile").gameObject.SetActive(true);
    }
}
