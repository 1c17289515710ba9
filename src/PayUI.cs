/*
 * Converts player experience into money. Opening pauses world time and, 0.1 seconds later, resets
 * the panel: the slider runs from 0 to the current Exp, the rate tip shows the money for one
 * point, and both balances refresh. Moving the slider previews the trade through OnExchange, and
 * Exchange commits it. The exchange transform is looked up in Start, so every method that uses it
 * needs Start to have run.
 */
using UnityEngine;
using UnityEngine.UI;

public class PayUI : MonoBehaviour {
    public Transform UI_Pay;
    Transform exchange;

    public void OpenWindow()
    {
        GameLogic.WorldTimePause();
        UI_Pay.gameObject.SetActive(true);

        Invoke("Btn_back", GameDefine.window_delay);

        Invoke("UpdateUI", 0.1f);
    }
    private void Btn_back()
    {
        UI_Pay.Find("btn_back").gameObject.SetActive(true);
    }


    public void CloseWindow()
    {
        GameLogic.WorldTimeContinue();
        UI_Pay.gameObject.SetActive(false);

        UI_Pay.Find("btn_back").gameObject.SetActive(false);
    }


    public void UpdateUI()
    {
        InitExchange();
        UpdateExchange(0);
        UpdateMoney();
    }

    public void InitExchange()
    {
        exchange.Find("Slider").GetComponent<Slider>().value = 0;
        exchange.Find("Slider").GetComponent<Slider>().minValue = 0;
        exchange.Find("Slider").GetComponent<Slider>().maxValue = GameData.Player.Exp;

        exchange.Find("tip").GetComponent<Text>().text = string.Format(LanguageBase.GetString(542), GetChangedNum(1).ToString("f0"));
    }

    void UpdateMoney()
    {
        exchange.Find("exp/num").GetComponent<Text>().text = GameData.Player.Exp.ToString();
        exchange.Find("money/num").GetComponent<Text>().text = GameData.Player.Money.ToString();
    }
    void UpdateExchange(int exp)
    {
        // Zero hides both change labels and their signs, which is how UpdateUI clears an earlier
        // preview.
        if(exp == 0)
        {
            exchange.Find("exp/change").gameObject.SetActive(false);
            exchange.Find("exp/-").gameObject.SetActive(false);
            exchange.Find("money/change").gameObject.SetActive(false);
            exchange.Find("money/+").gameObject.SetActive(false);
        }else
        {
            exchange.Find("exp/change").gameObject.SetActive(true);
            exchange.Find("exp/-").gameObject.SetActive(true);
            exchange.Find("money/change").gameObject.SetActive(true);
            exchange.Find("money/+").gameObject.SetActive(true);            
            exchange.Find("exp/change").GetComponent<Text>().text = exp.ToString();
            exchange.Find("money/change").GetComponent<Text>().text = GetChangedNum(exp).ToString();
        }
        
    }
    public void OnExchange()
    {
        int v = (int)exchange.Find("Slider").GetComponent<Slider>().value;
        UpdateExchange(v);
    }
    public void Exchange()
    {
        int v = (int)exchange.Find("Slider").GetComponent<Slider>().value;
        // A slider value of 0 does nothing; checking Exp again keeps a trade within the current
        // balance rather than the maximum set at the last refresh.
        if (v > 0 && GameData.Player.Exp >= v)
        {
            GameData.SetExp(-v);
            GameData.SetMoney(GetChangedNum(v));
            GameLogic.UpdateTopInfo();
            GameLogic.SysMsg("兑换成功");
            // Refreshing puts the slider back to 0 with the reduced Exp as its new maximum.
            UpdateUI();
        }
    }

    int GetChangedNum(int exp)
    {
        // The int cast drops the fraction: if rate times scale were 2.5, 3 exp would give 7.5 and
        // pay 7.
        return (int)(exp * GameDefine.StartExpExchangeMoney * GameData.GetMoneyScale());
    }

    // Use this for initialization
    void Start () {
        exchange = UI_Pay.Find("window").Find("img_back").Find("exchange");
    }
}
