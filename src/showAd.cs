/*
 * Draws a fixed 200-pixel "Show Ads" button; the "click" label appears only during the frame the
 * button reports a click.
 */
using UnityEngine;

[System.Serializable]
public class showAd : MonoBehaviour {

    public showAd() {
    }

    public virtual void Start() {
    }

    public virtual void Update() {
    }

    public virtual void OnGUI() {
        if (GUI.Button(new Rect(50.0f, 50.0f, 200.0f, 200.0f), "Show Ads"))
            GUI.Label(new Rect(0.0f, 0.0f, 100.0f, 100.0f), "click");
    }

    public virtual void Main() {
    }

}
