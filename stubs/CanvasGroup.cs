namespace UnityEngine
{
    // Stand-in for UnityEngine.CanvasGroup.
    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
    }
}
