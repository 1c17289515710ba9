/*
 * Displays a grade summary: ComputeGameGrade returns an array whose first item is the average and
 * whose next four are per-publisher grades. Each publish row also shows a recommend badge when the
 * world's platform recommendation at that index is positive. World time stays paused until
 * CloseWindow.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowGrade : MonoBehaviour {
    public Transform UI_showGrade;

    public void OpenWindow()
    {
        GameLogic.WorldTimePause();
        string[] data = GameData.ComputeGameGrade();

        UI_showGrade.gameObject.SetActive(true);

        Transform publishInfo0 = UI_showGrade.Find("window").Find("img_back").Find("publish0");
        Transform publishInfo1 = UI_showGrade.Find("window").Find("img_back").Find("publish1");
        Transform publishInfo2 = UI_showGrade.Find("window").Find("img_back").Find("publish2");
        Transform publishInfo3 = UI_showGrade.Find("window").Find("img_back").Find("publish3");


        // Index i pairs publish row i with Publish.Name[i], data[i + 1] and PlatformRecmmend[i],
        // so those need at least four entries and data at least five.
        Transform[] publishs = new Transform[4] { publishInfo0, publishInfo1, publishInfo2, publishInfo3 };
        for (int i = 0; i < publishs.Length; i++)
        {
            publishs[i].Find("name").gameObject.GetComponent<Text>().text = LanguageBase.GetString(GameConfig.Publish.Name[i]);
            publishs[i].Find("grade").gameObject.GetComponent<Text>().text = data[i + 1];
            if (GameData.World.PlatformRecmmend[i] > 0)
            {
                publishs[i].Find("recommend").gameObject.SetActive(true);
            }
            else
            {
                publishs[i].Find("recommend").gameObject.SetActive(false);
            }
        }
        UI_showGrade.Find("window").Find("averageGrade").Find("grade").gameObject.GetComponent<Text>().text = data[0];
        // The back button here waits a fixed 0.1 seconds instead of window_delay.
        Invoke("Btn_back", 0.1f);
    }
    private void Btn_back()
    {
        UI_showGrade.Find("btn_back").gameObject.SetActive(true);
    }


    public void CloseWindow()
    {
        GameLogic.WorldTimeContinue();
        UI_showGrade.gameObject.SetActive(false);

        UI_showGrade.Find("btn_back").gameObject.SetActive(false);
    }
}
