// Stand-in for the Facebook SDK (a sign-in service, not rebuilt): no network; it answers as a phone
// with no signed-in user would. MenuBase and LogView stand in for the SDK example's own helpers.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public interface IResult
    {
        string Error { get; }
        string RawResult { get; }
    }

    public interface IAppLinkResult : IResult
    {
        string Url { get; }
    }

    public interface IAccessTokenRefreshResult : IResult { }

    class Result : IAppLinkResult, IAccessTokenRefreshResult
    {
        public string Error { get; set; }
        public string RawResult { get; set; }
        public string Url { get; set; }
    }

    public static class AppEventName
    {
        public const string UnlockedAchievement = "UnlockedAchievement";
    }

    public static class AppEventParameterName
    {
        public const string Description = "Description";
    }

    public static class Constants
    {
        /// <summary>
        /// Fixed to true in this stub; the SDK reports whether the platform it runs on is mobile.
        /// </summary>
        public static bool IsMobile => true;
    }

    public static class FB
    {
        public static string AppId => Environment.GetEnvironmentVariable("FB_APP_ID") ?? "0";

        /// <summary>
        /// Only prints the event here; the SDK sends it to Facebook.
        /// </summary>
        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
            => Console.WriteLine($"facebook: app event {logEvent}" + (parameters == null ? "" : " " + string.Join(", ", parameters.Select(p => $"{p.Key}={p.Value}"))));

        /// <summary>The app was not opened from a link, so the link is empty.</summary>
        public static void GetAppLink(FacebookDelegate<IAppLinkResult> callback)
            => callback(new Result { Url = "", RawResult = "{\"url\":\"\"}" });

        public static class Mobile
        {
            /// <summary>
            /// Answers at once with an error and contacts no server, unlike the SDK, which asks
            /// Facebook to refresh the token.
            /// </summary>
            public static void RefreshCurrentAccessToken(FacebookDelegate<IAccessTokenRefreshResult> callback)
                => callback(new Result { Error = "no access token: no user is signed in" });

            /// <summary>No link was waiting for this install.</summary>
            public static void FetchDeferredAppLinkData(FacebookDelegate<IAppLinkResult> callback)
                => callback(new Result { Url = "", RawResult = "{\"url\":\"\"}" });
        }
    }
}

namespace Facebook.Unity.Example
{
    public static class LogView
    {
        public static void AddLog(string log) => Console.WriteLine("facebook log: " + log);
    }

    public abstract class MenuBase : MonoBehaviour
    {
        public string Status { get; protected set; } = "Ready";

        protected abstract void GetGui();

        void OnGUI() => GetGui();

        protected bool Button(string label) => GUI.Button(new Rect(0, 0, Screen.width, Screen.height / 10), label);

        protected void HandleResult(IResult result)
        {
            Status = result.Error != null ? "Error: " + result.Error : "Success: " + result.RawResult;
            LogView.AddLog(Status);
        }
    }
}
