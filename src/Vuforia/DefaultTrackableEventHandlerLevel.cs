using UnityEngine;

namespace Vuforia
{
	/// <summary>
	/// On the mission scenes' image target. In AR mode IsInActivelevels is true while the poster is
	/// not tracked, which holds the game; a level starts not tracked.
	/// </summary>
	public class DefaultTrackableEventHandlerLevel : MonoBehaviour, ITrackableEventHandler
	{
		public static bool IsInActivelevels;

		void Start ()
		{
			GetComponent<TrackableBehaviour> ().RegisterTrackableEventHandler (this);
			if (PlayerPrefs.GetString ("AR") == "ON") {
				IsInActivelevels = true;
			}
		}

		public void OnTrackableStateChanged (TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus)
		{
			if (PlayerPrefs.GetString ("AR") == "ON") {
				IsInActivelevels = !(newStatus == TrackableBehaviour.Status.DETECTED || newStatus == TrackableBehaviour.Status.TRACKED || newStatus == TrackableBehaviour.Status.EXTENDED_TRACKED);
			}
		}
	}
}
