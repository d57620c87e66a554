// Stand-in for the Facebook SDK, a sign-in service that is not rebuilt here: a login signs in at once
// with what it asks for, a picture query gets a blank texture of the size asked for, and a share is
// only printed.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);
    public delegate void FacebookDelegate<T>(T result);
    public enum HttpMethod { GET }

    public interface IResult { string Error { get; } }
    public interface ILoginResult : IResult { }
    public interface IShareResult : IResult { }
    public interface IGraphResult : IResult { Texture2D Texture { get; } }

    class Result : ILoginResult, IGraphResult
    {
        public string Error { get; set; }
        public Texture2D Texture { get; set; }
    }

    public class AccessToken
    {
        public static AccessToken CurrentAccessToken;
        public List<string> Permissions = new List<string>();
    }

    public static class Util
    {
        public static string GetPictureURL(string id, int? width, int? height, string type) =>
            "/" + id + "/picture?width=" + width + "&height=" + height + "&type=" + type;
    }

    public static class FB
    {
        static HideUnityDelegate onHideUnity;
        public static bool IsInitialized { get; private set; }
        public static bool IsLoggedIn => AccessToken.CurrentAccessToken != null;

        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
        {
            IsInitialized = true;
            FB.onHideUnity = onHideUnity;
            onInitComplete();
        }

        /// <summary>
        /// ActivateApp does nothing here, whereas the Facebook SDK logs an app activation event.
        /// </summary>
        public static void ActivateApp() { }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback = null) => LogIn(permissions, callback);
        public static void LogInWithPublishPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback = null) => LogIn(permissions, callback);

        // The login dialog covers the game while it signs in.
        static void LogIn(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            onHideUnity?.Invoke(false);
            AccessToken.CurrentAccessToken ??= new AccessToken();
            AccessToken.CurrentAccessToken.Permissions.AddRange(permissions);
            onHideUnity?.Invoke(true);
            callback?.Invoke(new Result());
        }

        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback)
        {
            int Size(string key) => int.Parse(Regex.Match(query, key + @"=(\d+)").Groups[1].Value);
            callback(new Result { Texture = new Texture2D(Size("width"), Size("height")) });
        }

        /// <summary>
        /// ShareLink never invokes its callback here, whereas the SDK reports the share's result
        /// through it.
        /// </summary>
        public static void ShareLink(Uri contentURL, string contentTitle, string contentDescription, Uri photoURL, FacebookDelegate<IShareResult> callback)
        {
            Console.WriteLine("shares " + contentURL + " \"" + contentTitle + "\" \"" + contentDescription + "\" " + photoURL);
        }
    }
}

namespace Facebook.MiniJSON { }
