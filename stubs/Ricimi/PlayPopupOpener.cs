// Stand-in for the GUI kit's PlayPopupOpener: opens the popup that starts a level.
using UnityEngine;

namespace Ricimi
{
    public class PlayPopupOpener : MonoBehaviour
    {
        public int level;
        public int starsObtained;
        public int targetScore;
        public GameObject popupPrefab;

        /// <summary>Makes this level the one to play and shows an active copy of the popup.</summary>
        public void OpenPopup()
        {
            VariableManager.instance.setLevelToPlay(level);
            Instantiate(popupPrefab).SetActive(true);
        }
    }
}
