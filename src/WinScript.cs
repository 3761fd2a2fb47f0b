/*
 * Once 3 s have passed, fades the white object in and quits at 10 s. The RGB values come from this
 * object's own material; only alpha changes.
 */
using UnityEngine;

public class WinScript : MonoBehaviour {
    public GameObject white;
    public float alpha;
    public float sceneTimer;

    void Start() {
        white.renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, 0.0f);
    }

    void Update() {
        sceneTimer += Time.deltaTime;


        if (sceneTimer > 3.0f) {
            // Alpha is sceneTimer*0.1, so it is 0.3 when the fade starts and 1 when the
            // application quits.
            alpha = Mathf.Lerp(0.0f, 1.0f, sceneTimer * 0.1f);
            white.renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, alpha);
        }

        if (sceneTimer > 10.0f) {
            Application.Quit();
        }
    }
}
