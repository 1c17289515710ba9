// Stand-in for the Together ad SDK (TGSDK). There is no ad network here: it initialises, never has
// an ad ready and says so through its callbacks, so the game's own fallback gives the reward.
using System;

namespace Together
{
    /// <summary>
    /// Only Initialize and PreloadAd answer, each at once before returning, with a fixed message.
    /// CouldShowAd always gives false, the parameter getters give back the default they are handed,
    /// and no show, close or reward callback is ever raised.
    /// </summary>
    public enum TGPayingUser
    {
        TGMediumPaymentUser
    }

    public static class TGSDK
    {
        public static Action<string> SDKInitFinishedCallback;
        public static Action<string> PreloadAdSuccessCallback;
        public static Action<string> PreloadAdFailedCallback;
        public static Action<string> CPAdLoadedCallback;
        public static Action<string> VideoAdLoadedCallback;
        public static Action<string> AdShowSuccessCallback;
        public static Action<string> AdShowFailedCallback;
        public static Action<string> AdCompleteCallback;
        public static Action<string> AdCloseCallback;
        public static Action<string> AdClickCallback;
        public static Action<string> AdRewardSuccessCallback;
        public static Action<string> AdRewardFailedCallback;

        public static void Initialize(string appKey)
        {
            if (SDKInitFinishedCallback != null)
                SDKInitFinishedCallback("no ad network here");
        }

        public static void TagPayingUser(TGPayingUser user, string currency, float currentAmount, float totalAmount)
        {
        }

        public static void PreloadAd()
        {
            if (PreloadAdFailedCallback != null)
                PreloadAdFailedCallback("no ad network here");
        }

        public static bool CouldShowAd(string scene)
        {
            return false;
        }

        public static string GetCPImagePath(string scene)
        {
            return null;
        }

        public static void ShowCPView(string scene)
        {
        }

        public static void ReportCPClose(string scene)
        {
        }

        public static void ShowAd(string scene)
        {
        }

        public static int GetIntParameterFromAdScene(string scene, string key, int defaultValue)
        {
            return defaultValue;
        }

        public static float GetFloatParameterFromAdScene(string scene, string key, float defaultValue)
        {
            return defaultValue;
        }

        public static string GetStringParameterFromAdScene(string scene, string key, string defaultValue)
        {
            return defaultValue;
        }
    }
}
