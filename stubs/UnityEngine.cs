// Stand-in for UnityEngine.
namespace UnityEngine;

public class Object { public string name; public static void DontDestroyOnLoad(Object target) { } }

public class MonoBehaviour : Object { }
public class Font : Object { }
public enum TextureFormat { Alpha8 }

public static class Resources { public static T GetBuiltinResource<T>(string path) where T : Object, new() => new() { name = path }; }

public class Texture2D : Object
{
    public int width, height;
    /// <summary>
    /// The format and mipmaps arguments are ignored here; Unity's Resize also sets the texture's
    /// format.
    /// </summary>
    public void Resize(int w, int h, TextureFormat format, bool mipmaps) { width = w; height = h; }
}
