// Stand-in for the Unity engine (not Unity's code): animation clips that play for their length,
// sounds that are written to the console, and textures read from PNG files.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
    public class AnimationClip : Object {
        public float length;
    }

    public class AnimationState {
        public float speed = 1;
        public int layer;
        internal float length, end = -1;
        internal bool playing => Time.time < end;
    }

    // Nothing is moved by a clip: a clip only plays for its length, divided by its speed.
    public class Animation : Behaviour {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public void AddClip(AnimationClip clip, string newName) { states[newName] = new AnimationState { length = clip.length }; }
        public AnimationState this[string name] => states.TryGetValue(name, out AnimationState s) ? s : null;
        public bool isPlaying { get { foreach (AnimationState s in states.Values) if (s.playing) return true; return false; } }
        public bool IsPlaying(string name) => this[name]?.playing == true;

        // Stops the other clips of the same layer; a clip that is already playing goes on.
        public bool Play(string animation) {
            AnimationState state = this[animation];
            if (state == null)
                return false;
            foreach (AnimationState s in states.Values)
                if (s != state && s.layer == state.layer)
                    s.end = -1;
            if (!state.playing)
                state.end = Time.time + state.length / state.speed;
            return true;
        }
        public void CrossFade(string animation, float fadeLength) => Play(animation);
        public void Stop() {
            foreach (AnimationState s in states.Values)
                s.end = -1;
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Debug.Log("PlayClipAtPoint " + clip?.name);
    }

    public class Texture : Object {
        public int width, height;
    }

    public class Texture2D : Texture {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class GUIText : Behaviour { }

    public static class Resources {
        public static Object Load(string path) => Load(path, typeof(Object));

        // Reads path.png from the Resources folder beside the program; its size comes from the PNG header.
        public static Object Load(string path, Type systemTypeInstance) {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
            if (!File.Exists(file) || !systemTypeInstance.IsAssignableFrom(typeof(Texture2D)))
                return null;
            byte[] png = File.ReadAllBytes(file);
            int BigEndian(int at) => png[at] << 24 | png[at + 1] << 16 | png[at + 2] << 8 | png[at + 3];
            return new Texture2D(BigEndian(16), BigEndian(20)) { name = path };
        }
    }
}
