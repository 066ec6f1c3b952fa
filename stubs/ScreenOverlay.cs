// Stand-in for the standard assets' ScreenOverlay image effect: it keeps its intensity; nothing is
// drawn.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class ScreenOverlay : MonoBehaviour
    {
        public float intensity = 1f;
    }
}
