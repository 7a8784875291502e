// Stand-in for the GUI kit's SpinWheel: a spin turns the wheel's own transform to a random angle
// over a short time and raises spinWheelStopped when it stops.
using System;
using System.Collections;
using UnityEngine;

namespace Ricimi
{
    public class SpinWheel : MonoBehaviour
    {
        private const float SpinTime = 3f;
        public event EventHandler spinWheelStopped;
        private bool spinning;

        /// <summary>Wired to the wheel's spin button.</summary>
        public void Spin()
        {
            if (spinning) return;
            spinning = true;
            StartCoroutine(Turn(transform.eulerAngles.z, 3 * 360 + UnityEngine.Random.Range(0f, 360f)));
        }

        private IEnumerator Turn(float from, float by)
        {
            for (float t = 0; t < SpinTime; t += Time.deltaTime)
            {
                float eased = 1 - (1 - t / SpinTime) * (1 - t / SpinTime);
                transform.eulerAngles = new Vector3(0, 0, (from + by * eased) % 360);
                yield return null;
            }
            transform.eulerAngles = new Vector3(0, 0, (from + by) % 360);
            spinning = false;
            spinWheelStopped?.Invoke(this, EventArgs.Empty);
        }
    }
}
