// Stand-in for UnityEngine.Resources: a TextAsset reads the data file copied to Resources/ beside
// the game; any other asset (Sprite, Material, AudioClip) is a blank placeholder.
using System.IO;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class Sprite : Object { }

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
