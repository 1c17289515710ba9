/*
 * Fills the art entries under img_back with names, levels and costs, then shows the panel; world
 * time is paused on open and resumed by CloseWindow, so the two calls pair up.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChooseArt : MonoBehaviour
{
    public Transform UI_chooseArt;
    public ChooseArt()
    {
    }

    public void OpenWindow()
    {
        GameLogic.WorldTimePause();
        foreach (Transform art in UI_chooseArt.Find("img_back"))
        {
            // Each child's name must be a number, since int.Parse throws otherwise; entry N reads
            // row N-1 of the GameConfig.Art arrays.
            int index = int.Parse(art.name);
            if (index == 0)
            {
                art.Find("Text").gameObject.GetComponent<Text>().text = LanguageBase.GetString(492);
                // Entry 0 has no table row; its level is skill effect 3 times ten, truncated to
                // int, so 0.46 gives Lv.4.
                art.Find("level").gameObject.GetComponent<Text>().text = "Lv." + ((int)(GameData.GetSkillEffect(3) * 10)).ToString();
                art.Find("cost").gameObject.GetComponent<Text>().text = "0";
            }
            else
            {
                art.Find("Text").gameObject.GetComponent<Text>().text = LanguageBase.GetString(GameConfig.Art.Name[index - 1]);
                art.Find("level").gameObject.GetComponent<Text>().text = GameConfig.Art.Desc[index - 1] + (GameConfig.Art.Effect[index - 1] / 10).ToString();
                art.Find("cost").gameObject.GetComponent<Text>().text = GameConfig.Art.Cost[index - 1].ToString();
            }
        }
        UI_chooseArt.gameObject.SetActive(true);
    }
    public void CloseWindow()
    {
        GameLogic.WorldTimeContinue();
        UI_chooseArt.gameObject.SetActive(false);
    }

    void Start()
    {

    }
    void Update()
    {
    }
}
