/*
 * Sets up the TGSDK ad library and shows rewarded ads. On Awake it registers an init callback, and
 * that callback tags the user, wires every ad callback and starts preloading. ShowRewardAd shows
 * an ad when one is ready. If none is ready and more than 90 seconds have passed, it opens a web
 * page and grants the reward flag; otherwise it shows a wait message. Both the ad reward callback
 * and that fallback signal the reward only by setting the static GameLogic.viewAd to true.
 */
using System.Text.RegularExpressions;
using Together;
using UnityEngine;

public class Ads : MonoBehaviour {
    /// <summary>
    /// Seconds added by Update and reset to zero when a video loads, when ShowAd is called and when
    /// the fallback page opens, so it measures time since the last of these.
    /// </summary>
    public static float timekeeping = 0f;
    string[] scenes;

    void Awake()
    {
        // Assigned before Initialize so it is in place when initialisation completes; preloading
        // waits for it.
        TGSDK.SDKInitFinishedCallback = (msg) =>
        {
            TGSDK.TagPayingUser(TGPayingUser.TGMediumPaymentUser, "CNY", 0, 0);

            PreloadAd();

            Log("TGSDK finished : " + msg);
        };

        TGSDK.Initialize("YOUR_TGSDK_APP_KEY");
    }

    // message log
    public void Log(string message)
    {

    }

    public void PreloadAd()
    {
        // Every callback is set before TGSDK.PreloadAd at the end, so none is unset when preload
        // results arrive.
        TGSDK.PreloadAdSuccessCallback = (msg) => {
            Log("PreloadAdSuccessCallback : " + msg);

            // The message is split on commas into scene IDs, e.g. "a,b" gives two scenes. Each is
            // logged with four parameters, and the given defaults (-44, -44.44f, "NONE", empty)
            // stand in where a parameter is missing.
            scenes = Regex.Split(msg, ",", RegexOptions.IgnoreCase);

            foreach (string scene in scenes)
            {
                Log(string.Format("TGSDK Scene [{0}] Parameter [intParam] = {1}", scene, TGSDK.GetIntParameterFromAdScene(scene, "intParam", -44)));
                Log(string.Format("TGSDK Scene [{0}] Parameter [floatParam] = {1}", scene, TGSDK.GetFloatParameterFromAdScene(scene, "floatParam", -44.44f)));
                Log(string.Format("TGSDK Scene [{0}] Parameter [stringParam] = {1}", scene, TGSDK.GetStringParameterFromAdScene(scene, "stringParam", "NONE")));
                Log(string.Format("TGSDK Scene [{0}] Parameter [imageParam] = {1}", scene, TGSDK.GetStringParameterFromAdScene(scene, "imageParam", string.Empty)));
            }
        };

        TGSDK.PreloadAdFailedCallback = (msg) => {
            Log("PreloadAdFailedCallback : " + msg);
        };

        TGSDK.CPAdLoadedCallback = (msg) => {
            Log("CPAdLoadedCallback : " + msg);
        };

        TGSDK.VideoAdLoadedCallback = (msg) => {
            timekeeping = 0f;
            Log("VideoAdLoadedCallback : " + msg);
        };

        TGSDK.AdShowSuccessCallback = (msg) => {
            Log("AdShowSuccessCallback : " + msg);
        };

        TGSDK.AdShowFailedCallback = (msg) => {
            Log("AdShowFailedCallback : " + msg);
        };

        TGSDK.AdCompleteCallback = (msg) => {
            Log("AdCompleteCallback : " + msg);
        };

        TGSDK.AdCloseCallback = (msg) => {
            Log("AdCloseCallback : " + msg);
        };

        TGSDK.AdClickCallback = (msg) => {
            Log("AdClickCallback : " + msg);
        };

        TGSDK.AdRewardSuccessCallback = (msg) => {
            // Sets the same static flag that the fallback branch in ShowRewardAd sets.
            GameLogic.viewAd = true;
            Log("AdRewardSuccessCallback : " + msg);
        };

        TGSDK.AdRewardFailedCallback = (msg) => {
            Log("AdRewardFailedCallback : " + msg);
        };

        TGSDK.PreloadAd();
    }

    public void ShowRewardAd()
    {
        string incentScene = "YOUR_AD_SCENE_ID";

        // Three outcomes in turn: show the ad, open the fallback page after more than 90 seconds,
        // or show a wait message.
        if (TGSDK.CouldShowAd(incentScene))
        {
            string imagePath = TGSDK.GetCPImagePath(incentScene);

            // show CP
            if (imagePath != null)
            {
                TGSDK.ShowCPView(incentScene);
                TGSDK.ReportCPClose(incentScene);
            }

            // show video
            TGSDK.ShowAd(incentScene);
            timekeeping = 0f;
        }
        else if(timekeeping > 90f)
        {
            // Reached only when no ad is ready and, for example, 95 seconds have passed since the
            // last reset; the reward flag is set anyway and the count restarts.
            Application.OpenURL("http://game-home.example/homepage");
            GameLogic.viewAd = true;
            timekeeping = 0f;
        } else {
            // Random.Range with ints excludes 100, so values run from 0 to 99 and 51–99 (49 of
            // 100) pick the first message.
            if(Random.Range(0,100) > 50)
                GameLogic.SysMsg("广告正在加载，请稍后再试");
            else
                GameLogic.SysMsg("若广告长时间未加载，请重启游戏");
        }
    }

    void Update()
    {
        timekeeping += Time.deltaTime;
    }
}
