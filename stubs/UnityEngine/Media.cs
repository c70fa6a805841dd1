// Stand-in for Unity's engine (UnityEngine), which is not rebuilt: assets, rendering and sound.
// Nothing is drawn or played; a sound played once prints "sound CLIP".
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class Font : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public static class Resources
    {
        /// <summary>
        /// Loads Resources/PATH.png, .wav or .ttf from the program's folder as a Texture2D, AudioClip
        /// or Font named by the path; null when there is no such file.
        /// </summary>
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (File.Exists(file + ".png"))
                return new Texture2D { name = path };
            if (File.Exists(file + ".wav"))
                return new AudioClip { name = path };
            if (File.Exists(file + ".ttf"))
                return new Font { name = path };
            return null;
        }
    }

    public class Material
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public Color color { get; set; } = Color.white;

        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.GetValueOrDefault(name);
    }

    public class Renderer : Component
    {
        public Material material { get; } = new Material();
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset { get; set; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float pitch { get; set; } = 1;
        public bool isPlaying { get; private set; }

        public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound " + clip.name);
        public void Play() => isPlaying = true;
        public void PlayDelayed(float delay) => isPlaying = true;
        public void Pause() => isPlaying = false;
    }
}
