// Stand-in for TextMesh Pro's UI label: it holds its text (the player's `screen` prints it).
using UnityEngine;

namespace TMPro
{
    [RequireComponent(typeof(RectTransform))]
    public class TextMeshProUGUI : MonoBehaviour
    {
        public string text { get; set; }

        public Color color { get; set; }

        public float alpha { get; set; } = 1f;
    }
}
