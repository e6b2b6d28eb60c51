namespace UnityEngine
{
    // Stand-in for UnityEngine.RectTransform: the anchors and offsets that the UI tweens move.
    public class RectTransform : Transform
    {
        public Vector2 anchorMin;
        public Vector2 anchorMax;
        public Vector2 offsetMin;
        public Vector2 offsetMax;
    }
}
