namespace UnityEngine.UI
{
    // Stand-in for UnityEngine.UI.Image: a blank, tinted rectangle.
    public class Image : MonoBehaviour
    {
        public Color color = Color.white;
    }
}
