// Stand-in for the Unity engine (not Unity's code): the immediate-mode GUI. Nothing is drawn; each
// call of the last OnGUI pass is kept as a line of Engine.screen, and a button answers a tap.
using System;

namespace UnityEngine {
    public enum ScaleMode { StretchToFill }

    public class GUIStyleState {
        public Texture2D background;
    }

    public class GUIStyle {
        public string name = "";
        public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
        public int fontSize;
        public float fixedWidth, fixedHeight;
    }

    public class GUISkin : Object {
        public GUIStyle[] customStyles = new GUIStyle[0];
        public GUIStyle horizontalSlider = new GUIStyle(), horizontalSliderThumb = new GUIStyle();
    }

    public static class GUI {
        public static GUISkin skin;

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode = ScaleMode.StretchToFill, bool alphaBlend = true, float imageAspect = 0) {
            if (image == null)
                throw new ArgumentNullException(nameof(image));
            Engine.screen.Add("DrawTexture " + image.name + " " + position);
        }

        // True in the frame in which a finger touches down inside the rect (GUI coordinates: origin
        // top left).
        public static bool Button(Rect position, string text, GUIStyle style = null) {
            Engine.screen.Add("Button " + (style == null ? "" : style.name + " ") + (text == "" ? "" : "\"" + text + "\" ") + position);
            for (int i = 0; i < Input.touchCount; i++) {
                Touch t = Input.GetTouch(i);
                if (t.began && position.Contains(new Vector2(t.position.x, Screen.height - t.position.y)))
                    return true;
            }
            return false;
        }

        public static void Label(Rect position, string text, GUIStyle style = null) {
            Engine.screen.Add("Label \"" + text + "\" " + position);
        }
    }
}
