/*
 * Spawns one pop-up per call under UI from one of two templates: uitype 1 makes a news tip with a
 * message, uitype 2 an achievement tip that also shows param as a number. Any other uitype creates
 * nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class NewsTip : MonoBehaviour
{
    public Transform UI;
    public Transform Tip_news;
    public Transform Tip_achievement;

    public void Msg(string msg, int uitype, int param)
    {
        Transform sysmsg;
        if (uitype == 1) {
            sysmsg = Instantiate(Tip_news, new Vector3(0, 180, 0), Tip_news.rotation);
            // With worldPositionStays false, the position passed to Instantiate ends up as the
            // tip's local position under UI.
            sysmsg.SetParent(UI, false);
            sysmsg.Find("msg").gameObject.GetComponent<Text>().text = msg;                                
            sysmsg.gameObject.SetActive(true);
        }else if(uitype==2){
            sysmsg = Instantiate(Tip_achievement, new Vector3(0, -3400, 0), Tip_achievement.rotation);
            sysmsg.SetParent(UI, false);
            sysmsg.Find("msg").gameObject.GetComponent<Text>().text = msg;            
            sysmsg.Find("mainplayer").gameObject.GetComponent<Text>().text = param.ToString();            
            sysmsg.gameObject.SetActive(true);
        }


    }
}
