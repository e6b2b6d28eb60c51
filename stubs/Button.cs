using UnityEngine.Events;

namespace UnityEngine.UI
{
    // Stand-in for UnityEngine.UI.Button: the host presses it through onClick while it is shown and enabled.
    public class Button : MonoBehaviour
    {
        public UnityEvent onClick = new();
        public Image image;
    }
}
