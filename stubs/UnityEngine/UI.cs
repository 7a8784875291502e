// Stand-in for the Unity engine: the UI components that the scripts use.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();
        /// <summary>
        /// This gives the object's own Image, where Unity gives the button's target graphic as an
        /// Image.
        /// </summary>
        public Image image => GetComponent<Image>();
    }

    public class Toggle : MonoBehaviour
    {
        public bool isOn;
    }

    public class ScrollRect : MonoBehaviour
    {
        public float verticalNormalizedPosition;
    }
}
