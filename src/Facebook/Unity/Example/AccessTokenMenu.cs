/*
 * Shows one button that asks the mobile SDK to refresh the current access token, reporting through
 * HandleResult.
 */
using Facebook.Unity;

namespace Facebook.Unity.Example
{
    internal class AccessTokenMenu : MenuBase
    {
        protected override void GetGui()
        {
            if (Button("Refresh Access Token"))
            {
                FB.Mobile.RefreshCurrentAccessToken(this.HandleResult);
            }
        }
    }
}
