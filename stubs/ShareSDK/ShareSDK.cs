// Stand-in for the ShareSDK social-share SDK (cn.sharesdk.unity3d). There is no social network here:
// a share prints the post it was handed and answers through the share handler, Success when the post
// has a link and Fail when it has none.
using System;
using System.Collections;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
    public enum PlatformType
    {
        WeChat,
        WeChatMoments,
        Facebook
    }

    public enum ResponseState
    {
        Success,
        Fail,
        Cancel
    }

    public class ContentType
    {
        public const int Webpage = 4;
    }

    public delegate void ResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result);

    public class ShareContent
    {
        public string title;
        public string imageUrl;
        public string url;

        public void SetTitle(string title)
        {
            this.title = title;
        }

        public void SetImageUrl(string imageUrl)
        {
            this.imageUrl = imageUrl;
        }

        public void SetUrl(string url)
        {
            this.url = url;
        }

        public void SetShareType(int shareType)
        {
        }
    }

    public class ShareSDK : MonoBehaviour
    {
        public ResultHandler shareHandler;
        public ResultHandler authHandler;
        public ResultHandler showUserHandler;
        int requests;

        public int ShareContent(PlatformType platform, ShareContent content)
        {
            requests++;
            Console.WriteLine("[share] " + platform + ": " + content.title + " | " + content.url + " | " + content.imageUrl);
            ResponseState state = string.IsNullOrEmpty(content.url) ? ResponseState.Fail : ResponseState.Success;
            if (shareHandler != null)
                shareHandler(requests, state, platform, new Hashtable());
            return requests;
        }
    }
}
