using UnityEngine;

namespace TMPro
{
    // Stand-in for TextMeshPro's TMP_Text.
    public class TMP_Text : MonoBehaviour
    {
        public string text;
    }
}
