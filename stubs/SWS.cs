// Stand-in for SWS, a spline mover that no registry serves: only pausing and resuming; a paused
// mover is a disabled behaviour.
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        /// <summary>Pauses for the given seconds, or until Resume when 0.</summary>
        public void Pause(float seconds)
        {
            enabled = false;
            if (seconds > 0)
            {
                Invoke("Resume", seconds);
            }
        }

        public void Resume()
        {
            enabled = true;
        }
    }
}
