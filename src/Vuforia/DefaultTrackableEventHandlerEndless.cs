using UnityEngine;

namespace Vuforia
{
	/// <summary>
	/// On the endless scene's image target. In AR mode IsInActiveEndless is true while the poster is
	/// not tracked, which holds the waves.
	/// </summary>
	public class DefaultTrackableEventHandlerEndless : MonoBehaviour, ITrackableEventHandler
	{
		public static bool IsInActiveEndless;

		void Start ()
		{
			GetComponent<TrackableBehaviour> ().RegisterTrackableEventHandler (this);
			IsInActiveEndless = PlayerPrefs.GetString ("AR") == "ON";
		}

		// The flag is static: leaving the scene must not hold the waves of the next endless run.
		void OnDestroy ()
		{
			IsInActiveEndless = false;
		}

		public void OnTrackableStateChanged (TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus)
		{
			if (PlayerPrefs.GetString ("AR") == "ON") {
				IsInActiveEndless = !(newStatus == TrackableBehaviour.Status.DETECTED || newStatus == TrackableBehaviour.Status.TRACKED || newStatus == TrackableBehaviour.Status.EXTENDED_TRACKED);
			}
		}
	}
}
