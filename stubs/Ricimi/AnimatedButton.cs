// Stand-in for the GUI kit's AnimatedButton: a button whose click reaches onClick only while it is
// interactable (the kit's press animation is not drawn).
using UnityEngine;
using UnityEngine.Events;

namespace Ricimi
{
    public class AnimatedButton : MonoBehaviour
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();

        /// <summary>A click on the button.</summary>
        public void Click()
        {
            if (interactable) onClick.Invoke();
        }
    }
}
