/*
 * Fills the achievement window with one row per entry in GameConfig.Achievement.IconPath, and
 * removes those rows again when the window closes. OpenWindow clones a template row for each entry
 * and sets the clone's OptionData.ID to its index. CloseWindow uses that ID to tell clones apart
 * from rows it keeps. Each open needs a close before the next open, otherwise a second set of rows
 * is added on top of the first.
 */
using UnityEngine;
using System.IO;
using UnityEngine.UI;

public class AchieveMent : MonoBehaviour
{

    public Transform UI_achievement;
    public void OpenWindow()
    {
        UI_achievement.gameObject.SetActive(true);
        string[] PicPath = GameConfig.Achievement.IconPath;
        for (int i=0; i<PicPath.Length; i++)
        {
            Transform scroll = UI_achievement.Find("window").Find("scroll").Find("grid");
            // Find returns the first child named achieve, and Instantiate adds a (Clone) suffix to
            // each copy's name, so every pass still copies the original template.
            Transform i_achieve = Instantiate(scroll.Find("achieve"));
            i_achieve.SetParent(scroll, false);
            i_achieve.gameObject.GetComponent<OptionData>().ID = i;
            i_achieve.Find("name").gameObject.GetComponent<Text>().text = LanguageBase.GetString(GameConfig.Achievement.Name [ i ] );
            i_achieve.Find("desc").gameObject.GetComponent<Text>().text = GameData.GetAchieveDescAndCur(i);
            i_achieve.Find("mainplayer").gameObject.GetComponent<Text>().text = GameConfig.Achievement.MainPlayer[ i ].ToString();
            Texture2D tex = (Texture2D)Resources.Load(PicPath[i]);
            // The sprite covers the whole texture and has its pivot at the centre.
            Sprite s_tex = Sprite.Create(tex, new Rect(new Vector2(0, 0), new Vector2(tex.width, tex.height)), new Vector2(0.5f, 0.5f));
            i_achieve.Find("icon").gameObject.GetComponent<Image>().sprite = s_tex;
            // The finish marker is only ever switched on here, so an unfinished row shows whatever
            // state the template's marker has.
            if (GameData.Player.AchieveFinish[i] == 1)
            {
                i_achieve.Find("finish").gameObject.SetActive(true);
            }

            i_achieve.gameObject.SetActive(true);
        }
        // The back button appears only after GameDefine.window_delay seconds.
        Invoke("Btn_back", GameDefine.window_delay);

    }
    void Btn_back()
    {
        UI_achievement.Find("btn_back").gameObject.SetActive(true);
    }
    public void CloseWindow()
    {
        Transform grid = UI_achievement.Find("window").Find("scroll").Find("grid");
        UI_achievement.gameObject.SetActive(false);

        foreach (Transform child in grid)
        {
            int ID = child.gameObject.GetComponent<OptionData>().ID;
            // Rows with ID -99 stay; clones carry IDs from 0 upward and are destroyed.
            if (ID != -99)
            {
                Destroy(child.gameObject);
            }

        }

        UI_achievement.Find("btn_back").gameObject.SetActive(false);
    }

}
