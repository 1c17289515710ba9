/*
 * Builds share content for ShareSDK and reports the result to the player. Each share method sets
 * platformType, opens the in-progress message with GameLogic.OpenDoingMsg and fills a new
 * ShareContent with a title, image, link and webpage type. It then hands that content to
 * ssdk.ShareContent. ShareResultHandler, connected in Start, closes the message when a result
 * arrives and shows a success, failure or cancel text; only success calls GameLogic.FinishShare.
 * Start has to run before any share call, because it sets the handlers and loads the titles and
 * message.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Share : MonoBehaviour
{
    /// <summary>
    /// ShareSDK物体
    /// </summary>
    public cn.sharesdk.unity3d.ShareSDK ssdk;
    /// <summary>
    /// 分享平台类型
    /// </summary>
    public cn.sharesdk.unity3d.PlatformType platformType;
    private cn.sharesdk.unity3d.ShareContent content;
    private string msg;
    private string title1;//title1是邀请朋友的title
    private string title2;//title2是充实世界分享的title
    private string title3;//title3是排行榜分享的的title

    // Use this for initialization
    void Start()
    {   
        // Replaces any ShareSDK assigned in the inspector with the one on this same GameObject.
        ssdk = this.gameObject.GetComponent<cn.sharesdk.unity3d.ShareSDK> ();
        ssdk.shareHandler = ShareResultHandler;
        ssdk.authHandler = AuthResultHandler;
        ssdk.showUserHandler = GetUserInfoResultHandler;
        // The texts are read once here, so they keep the language that was active when Start ran.
        msg = LanguageBase.GetString(481);
        title1 = LanguageBase.GetString(482);
        title2 = LanguageBase.GetString(483);
        title3 = LanguageBase.GetString(484);
    }
    //此方法为分享游戏出来的分享界面分享的内容
    public void ShareGame(string platform)
    {
        // An unknown platform name leaves platformType as set by the last call or the inspector,
        // and the share goes to that platform.
        if(platform == "weixin"){
            platformType = cn.sharesdk.unity3d.PlatformType.WeChat;
        }
        if(platform == "weixinMoments"){
            platformType = cn.sharesdk.unity3d.PlatformType.WeChatMoments;
        }
        if(platform == "facebook"){
            platformType = cn.sharesdk.unity3d.PlatformType.Facebook;
        }
        GameLogic.OpenDoingMsg (msg);
        content = new cn.sharesdk.unity3d.ShareContent ();

        if (platformType == cn.sharesdk.unity3d.PlatformType.WeChat)
        {
            content.SetTitle(title1);
            content.SetImageUrl("http://share.example/images/invite.jpg"); 
            content.SetUrl("http://share.example/home");
            content.SetShareType (cn.sharesdk.unity3d.ContentType.Webpage);

        }

        if (platformType == cn.sharesdk.unity3d.PlatformType.WeChatMoments)
        {
            content.SetTitle (title1);
            content.SetImageUrl ("http://share.example/images/invite.jpg");
            content.SetUrl ("http://share.example/home");
            content.SetShareType (cn.sharesdk.unity3d.ContentType.Webpage);

        }
        // Facebook content gets no title, unlike the two WeChat cases.
        if (platformType == cn.sharesdk.unity3d.PlatformType.Facebook) {
            content.SetImageUrl("https://share.example/images/invite_fb.jpg"); 
            content.SetUrl("http://share.example/home");
            content.SetShareType (cn.sharesdk.unity3d.ContentType.Webpage);
        }

        ssdk.ShareContent(platformType, content);
    }
    
    public void ShareOneGame(GameObject opt)
    {
        int ID = opt.GetComponent<OptionData>().ID;
        // In-game shares always go to WeChat, whatever platform was used last.
        platformType = cn.sharesdk.unity3d.PlatformType.WeChat;
        GameLogic.OpenDoingMsg (msg);
        // title2 is used as a format string, with the game's name, player count and earnings as
        // arguments 0, 1 and 2.
        string title = string.Format(title2,GameData.GetGameName(ID),GameData.GetGamePlayerNum(ID),GameData.GetGameEarnings(ID)); 
        content = new cn.sharesdk.unity3d.ShareContent ();
        
        content.SetTitle(title);
        content.SetImageUrl("http://share.example/images/game.jpg"); 
        content.SetUrl("http://share.example/home");
        content.SetShareType (cn.sharesdk.unity3d.ContentType.Webpage);
        ssdk.ShareContent(platformType, content);
    }
    
    public void ShareOneGameInMarket(GameObject opt)
    {
        // The name and order text are read straight from the clicked row's name and order
        // children.
        string gamename = opt.transform.Find("name").gameObject.GetComponent<Text>().text;
        string order = opt.transform.Find("order").gameObject.GetComponent<Text>().text;
        
        platformType = cn.sharesdk.unity3d.PlatformType.WeChat;
        GameLogic.OpenDoingMsg (msg);
        // title3 is formatted with the game name as argument 0 and the order text as argument 1.
        string title = string.Format(title3,gamename,order); 
        content = new cn.sharesdk.unity3d.ShareContent ();
        
        content.SetTitle(title);
        content.SetImageUrl("http://share.example/images/game.jpg"); 
        content.SetUrl("http://share.example/home");
        content.SetShareType (cn.sharesdk.unity3d.ContentType.Webpage);
        ssdk.ShareContent(platformType, content);
    }

    #region 回调方法
    void AuthResultHandler(int reqID, cn.sharesdk.unity3d.ResponseState state, cn.sharesdk.unity3d.PlatformType type, Hashtable result)
    {
    }

    void GetUserInfoResultHandler(int reqID, cn.sharesdk.unity3d.ResponseState state, cn.sharesdk.unity3d.PlatformType type, Hashtable result)
    {
    }

    void ShareResultHandler(int reqID, cn.sharesdk.unity3d.ResponseState state, cn.sharesdk.unity3d.PlatformType type, Hashtable result)
    {
        // Each of these three states closes the in-progress message before showing its text; other
        // states are ignored here.
        if(state == cn.sharesdk.unity3d.ResponseState.Success)
        {
            GameLogic.CloseDoingMsg();
            GameLogic.FinishShare();
            string str = LanguageBase.GetString(485);
            GameLogic.SysMsg(str);
        }
        else if(state == cn.sharesdk.unity3d.ResponseState.Fail)
        {
            GameLogic.CloseDoingMsg();
            string str = LanguageBase.GetString(486);
            GameLogic.SysMsg(str);
        }
        else if(state == cn.sharesdk.unity3d.ResponseState.Cancel)
        {
            GameLogic.CloseDoingMsg();
            string str = LanguageBase.GetString(487);
            GameLogic.SysMsg(str);
        }
    }
    #endregion
    
    // Update is called once per frame
    void Update () {
    }
}
