/*
 * Alternates two textures on this material. frame2 appears for only a single frame each time timer
 * passes 0.5 s; frame1 shows the rest of the time.
 */
using UnityEngine;

public class textureAnimated : MonoBehaviour {
    public Texture2D frame1;
    public Texture2D frame2;
    public float timer;

    void Start() {
        renderer.material.mainTexture = frame1;
    }

    void Update() {
        if (timer > 0.5f) {
            renderer.material.mainTexture = frame2;
            // Because timer is reset here, the next Update shows frame1 again.
            timer = 0;
        }
        else if (timer < 0.5f) {
            renderer.material.mainTexture = frame1;
            
        }
        timer += Time.deltaTime;
    }
}
