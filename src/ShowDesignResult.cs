/*
 * Shows two result texts in one panel while world time is paused; each OpenWindow needs a matching
 * CloseWindow to resume time.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowDesignResult : MonoBehaviour {
    public Transform UI_showDesignResult;

    public void OpenWindow(string quwei,string chuangyi)
    {
        GameLogic.WorldTimePause();
        UI_showDesignResult.Find("quwei").Find("Text").gameObject.GetComponent<Text>().text = quwei;
        UI_showDesignResult.Find("chuangyi").Find("Text").gameObject.GetComponent<Text>().text = chuangyi;
        UI_showDesignResult.gameObject.SetActive(true);
    }

    public void CloseWindow()
    {
        GameLogic.WorldTimeContinue();
        UI_showDesignResult.gameObject.SetActive(false);
    }
    // Use this for initialization
    void Start()
    {

    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
