// A plain stand-in for the Unity engine: renderers, materials, textures, sounds and Resources; it draws and plays nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public Material material { get; set; } = new Material();
    }

    public class Material : Object
    {
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public Texture mainTexture => textures.GetValueOrDefault("_MainTex");

        public void SetTexture(string name, Texture value) => textures[name] = value;
    }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("PlayOneShot: " + clip.name);
    }

    public static class Resources
    {
        // Finds Resources/<path>.<any extension> beside the built program.
        public static T Load<T>(string path) where T : Object, new()
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string file = Directory.Exists(folder) ? Directory.EnumerateFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            // Gives an empty object named after the first matching file, unlike Unity, which loads
            // the asset's content.
            return file == null ? null : new T { name = Path.GetFileNameWithoutExtension(file) };
        }
    }
}
