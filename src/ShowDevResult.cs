/*
 * Shows two development result texts with optional record markers while world time is paused;
 * closing resumes time, hides both markers and opens the art-choice window as the next step.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowDevResult : MonoBehaviour {
    public Transform UI_showDevResult;
    public ChooseArt chooseArt;

    public void OpenWindow(string quwei,string chuangyi,int record1,int record2)
    {
        GameLogic.WorldTimePause();
        UI_showDevResult.Find("quwei").Find("Text").gameObject.GetComponent<Text>().text = quwei;
        UI_showDevResult.Find("chuangyi").Find("Text").gameObject.GetComponent<Text>().text = chuangyi;
        // Only the value 1 turns a marker on; other values leave it as it was, which relies on
        // CloseWindow having hidden both markers.
        if (record1 == 1)
        {
            UI_showDevResult.Find("quwei").Find("Record").gameObject.SetActive(true);
        }
        if (record2 == 1)
        {
            UI_showDevResult.Find("chuangyi").Find("Record").gameObject.SetActive(true);
        }
        UI_showDevResult.gameObject.SetActive(true);
    }

    public void CloseWindow()
    {
        GameLogic.WorldTimeContinue();

        UI_showDevResult.Find("quwei").Find("Record").gameObject.SetActive(false);
        UI_showDevResult.Find("chuangyi").Find("Record").gameObject.SetActive(false);
        UI_showDevResult.gameObject.SetActive(false);
        // The art-choice window opens right after time resumes, so the result panel hands straight
        // over to it.
        chooseArt.OpenWindow();
    }
    // Use this for initialization
    void Start()
    {

    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
