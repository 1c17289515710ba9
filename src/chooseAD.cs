/*
 * Shows the ad choice window with world time paused, and resumes time when the window closes, so
 * OpenWindow and CloseWindow go in pairs.
 */
using UnityEngine;
using UnityEngine.UI;

public class chooseAD : MonoBehaviour
{
    public Transform UI_chooseAD;

    public void OpenWindow()
    {
        GameLogic.WorldTimePause();
        foreach (Transform ad in UI_chooseAD.Find("img_back")){
            // Each child's name is parsed as its index into the GameConfig.AD arrays, so a name
            // that is not a number makes int.Parse throw.
            int index = int.Parse(ad.name);
            ad.Find("Text").gameObject.GetComponent<Text>().text = LanguageBase.GetString(GameConfig.AD.Name [ index ] );
            // The effect figure is Player times the second Rand value, shown with no decimals,
            // e.g. 120 and 1.5 give 180.
            ad.Find("effect").gameObject.GetComponent<Text>().text = string.Format(LanguageBase.GetString(GameConfig.AD.Desc[index]), (GameConfig.AD.Player[index] * GameConfig.AD.Rand[index][1]).ToString("f0"));
            ad.Find("cost").gameObject.GetComponent<Text>().text = GameConfig.AD.Cost[index].ToString();
        }
        UI_chooseAD.gameObject.SetActive(true);
    }
    
    public void CloseWindow()
    {
        GameLogic.WorldTimeContinue();
        UI_chooseAD.gameObject.SetActive(false);
    }

    // Use this for initialization
    void Start()
    {
        
    }
    
    // Update is called once per frame
    void Update()
    {
        
    }
}
