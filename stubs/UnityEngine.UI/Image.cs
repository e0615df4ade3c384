// Stand-in for UnityEngine.UI's Graphic, Image, Text, Button, GridLayoutGroup and LayoutElement: they hold what is
// set on them; nothing is drawn or laid out.
namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class Graphic : MonoBehaviour
    {
        public Material material { get; set; }

        public Color color { get; set; }

        public bool raycastTarget { get; set; } = true;
    }

    public class Text : Graphic
    {
        public string text { get; set; }
    }

    public class Button : MonoBehaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class GridLayoutGroup : MonoBehaviour
    {
        public int constraintCount { get; set; }
    }

    public class LayoutElement : MonoBehaviour
    {
        public float preferredHeight { get; set; }
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }

        public float fillAmount { get; set; } = 1f;
    }
}
