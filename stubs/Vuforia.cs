// Stand-in for the Vuforia plug-in's image tracking: the image target's TrackableBehaviour, whose status
// the player's `track found|lost` changes, and the handler interface it reports to.
using System.Collections.Generic;
using UnityEngine;

namespace Vuforia
{
    public interface ITrackableEventHandler
    {
        void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
    }

    public class TrackableBehaviour : MonoBehaviour
    {
        public enum Status { NO_POSE, LIMITED, DETECTED, TRACKED, EXTENDED_TRACKED }

        readonly List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler>();
        public Status CurrentStatus { get; private set; } = Status.NO_POSE;

        public void RegisterTrackableEventHandler(ITrackableEventHandler handler) => handlers.Add(handler);

        /// <summary>The camera sees the poster (or loses it).</summary>
        public void SetStatus(Status status)
        {
            Status previous = CurrentStatus;
            CurrentStatus = status;
            foreach (var h in handlers) h.OnTrackableStateChanged(previous, status);
        }
    }
}
