// Stand-in for UnityEngine.Resources: a TextAsset reads the data file copied to Resources/ beside
// the game; any other asset (Sprite, Material, AudioClip) is a blank placeholder.
using System.IO;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class Sprite : Object
    {
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { name = texture.name }; }
    }

    /// <summary>A blank texture.</summary>
    public class Texture2D : Object
    {
        public int width { get { return 1; } }

        public int height { get { return 1; } }
    }

    public class Material : Object { }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) != typeof(TextAsset))
            {
                T blank = (T)System.Activator.CreateInstance(typeof(T), true);
                blank.name = path;
                return blank;
            }
            string file = Path.Combine(System.AppContext.BaseDirectory, "Resources", path + ".json");
            return File.Exists(file) ? (T)(Object)new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) } : null;
        }
    }
}
