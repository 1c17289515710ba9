/*
 * Lists every device in GameConfig.Device as a row the player can buy, handles the purchase, and
 * rebuilds the list afterwards. OpenWindow clones a template row for each device and tags both the
 * row and its Button with the device index through OptionData. Upgrade reads that index back to
 * know which device was bought. Upgrade then charges the cost, raises the level, has GameLogic
 * reload the devices, clears the rows with Remove and builds them again with OpenWindow.
 * CloseWindow also clears the rows but additionally hides the window and back button; both paths
 * show the Canvas mobile object again.
 */
using UnityEngine;
using System.IO;
using UnityEngine.UI;

public class BuyDevice : MonoBehaviour
{
    public Transform UI_buyDevice;
    public SystemMsg systemMsg;
    public Text money;
    public void OpenWindow()
    {
        UI_buyDevice.gameObject.SetActive(true);
        Transform scroll = UI_buyDevice.Find("window").Find("scroll").Find("grid");
        // The loop runs over Device.Name, so DeviceLevel, IconPath, Cost and Desc are read with
        // the same index and need at least as many entries.
        for (int i=0; i < GameConfig.Device.Name.Length; i++)
        {
            
            int curDevice = GameData.Player.DeviceLevel[i];
            Transform i_type = Instantiate(scroll.Find("type"));
            i_type.SetParent(scroll, false);
            i_type.gameObject.GetComponent<OptionData>().ID = i;
            // The Button carries the same index as its row, because Upgrade receives the button,
            // not the row.
            i_type.Find("Button").gameObject.GetComponent<OptionData>().ID = i;       
            Texture2D tex = (Texture2D)Resources.Load(GameConfig.Device.IconPath[i]);
            Sprite s_tex = Sprite.Create(tex, new Rect(new Vector2(0, 0), new Vector2(tex.width, tex.height)), new Vector2(0.5f, 0.5f));
            i_type.Find("icon").gameObject.GetComponent<Image>().sprite = s_tex;
            i_type.Find("icon").Find("name").gameObject.GetComponent<Text>().text = LanguageBase.GetString(GameConfig.Device.Name [ i ] );
            // A level above zero counts as owned: the price shows -- and the buy button is hidden,
            // so this row can't start a purchase.
            if (curDevice > 0)
            {
                i_type.Find("money").gameObject.GetComponent<Text>().text = "--";
                i_type.Find("Button").gameObject.SetActive(false);
            }
            else
            {
                string cost = string.Empty;
                // A cost of -1 marks a device that can't be bought: the price shows ???, the
                // button is hidden and toplevel gets text 491.
                if(GameConfig.Device.Cost[i] == -1)
                {
                    cost = "???";
                    i_type.Find("Button").gameObject.SetActive(false);
                    i_type.Find("toplevel").gameObject.GetComponent<Text>().text = LanguageBase.GetString(491);
                }
                else
                {
                    cost = GameConfig.Device.Cost[i].ToString();
                }
                i_type.Find("money").gameObject.GetComponent<Text>().text = cost;
            }
            i_type.Find("desc").gameObject.GetComponent<Text>().text = LanguageBase.GetString(GameConfig.Device.Desc[i]);
            i_type.gameObject.SetActive(true);
        }
        Invoke("Btn_back", GameDefine.window_delay);
		// Hidden while the window is open; Remove and CloseWindow show it again.
		GameObject.Find ("Canvas").transform.Find("mobile").gameObject.SetActive(false);
    }
    void Btn_back()
    {
        UI_buyDevice.Find("btn_back").gameObject.SetActive(true);
    }
    public void CloseWindow()
    {
        Transform grid = UI_buyDevice.Find("window").Find("scroll").Find("grid");
        UI_buyDevice.gameObject.SetActive(false);
        
        foreach (Transform child in grid)
        {
            int ID = child.gameObject.GetComponent<OptionData>().ID;
            // Rows with ID -99 are kept; the clones made in OpenWindow carry indexes from 0 and
            // are destroyed.
            if (ID != -99)
            {
                // Destroy takes effect at the end of the frame, so destroying children inside this
                // foreach does not disturb the iteration.
                Destroy(child.gameObject);
            }
            
        }
        
        UI_buyDevice.Find("btn_back").gameObject.SetActive(false);
        GameObject.Find("Canvas").transform.Find("mobile").gameObject.SetActive(true);
    }
	/// <summary>
	/// Clears the rows like CloseWindow does but leaves the window and back button as they are, so
	/// the list can be rebuilt in place.
	/// </summary>
	public void Remove()
	{
		Transform grid = UI_buyDevice.Find("window").Find("scroll").Find("grid");
		foreach (Transform child in grid)
		{
			int ID = child.gameObject.GetComponent<OptionData>().ID;
			if (ID != -99)
			{
				Destroy(child.gameObject);
			}
			
		}
		GameObject.Find ("Canvas").transform.Find("mobile").gameObject.SetActive(true);
	}
    public void Upgrade(GameObject btn)
    {
        int ID = btn.gameObject.GetComponent<OptionData>().ID;
		int cost = GameConfig.Device.Cost[ID];
        // With Money 500 and cost 300 the purchase goes ahead; with cost 600 text 452 is shown and
        // nothing is changed.
        if (GameData.Player.Money < cost)
        {
            string msg = LanguageBase.GetString(452);
            systemMsg.Msg(msg);
            return;
        }
        // The negative cost is passed to SetMoney before the level is raised.
        GameData.SetMoney(-cost);
        GameData.Player.DeviceLevel[ID] = GameData.Player.DeviceLevel[ID] + 1;
		if (ID == GameDefine.iosDeviceIndex)
		{
			// 玩手机 1
			GameData.Player.cur_GamePlatform[1] = 1;
		}
        money.text = GameData.Player.Money.ToString();
        string msg2 = LanguageBase.GetString(490);
        systemMsg.Msg(msg2);
        GameLogic.LoadDevice();
		// The old rows remain in the grid until the frame ends, but OpenWindow's Find(type)
		// matches the template by name, not the (Clone) copies, so the rebuild still works.
		Remove ();
		OpenWindow ();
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
