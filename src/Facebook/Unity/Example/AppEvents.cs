/*
 * Example menu that logs an unlocked-achievement app event with a description parameter when its
 * button is pressed, then logs where results can be viewed for this app.
 */
using Facebook.Unity;

namespace Facebook.Unity.Example
{
    using System.Collections.Generic;
    using UnityEngine;

    internal class AppEvents : MenuBase
    {
        protected override void GetGui()
        {
            if (Button("Log FB App Event"))
            {
                // No callback is passed to LogAppEvent, so this status only records that the call
                // was made.
                this.Status = "Logged FB.AppEvent";
                var logParameters = new Dictionary<string, object>()
                {
                    { AppEventParameterName.Description, "Clicked 'Log AppEvent' button" },
                };
                FB.LogAppEvent(
                    AppEventName.UnlockedAchievement,
                    parameters: logParameters
                );

                LogView.AddLog("You may see results showing up at https://www.facebook.com/analytics/" + FB.AppId);
            }
        }
    }
}
