/*
 * Runs a timed scene. It fades this object's material from opaque to clear, then shows two prompt
 * lines at set times. After a Jump press, or on its own after 12 s, it plays the thread's catch
 * animation and the figure's fall animation and fades back to opaque. Static fields share the
 * outcome with other scripts, and once startTimer passes 2 it sets StartScript.flag.
 */
using UnityEngine;

public class WhiteScript : MonoBehaviour {
    public float startTimer;
    public float alpha;
    public static float sceneTimer;
    public static bool flag = false;
    public static bool indecision;
    public GUIText text;
    public GameObject dude;
    public GUITexture gui;
    public GameObject thread;
    public float waitTimer;
    public static bool decisionMade;
    public float nextTimer;
    public bool initial = true;

    void Start() {
        // Statics keep their values across scene loads, so each one is cleared here before the
        // first Update reads it.
        sceneTimer = 0;
        flag = false;
        indecision = false;
        decisionMade = false;
        GameObject.Find("chatbox").guiTexture.enabled = false;
        GameObject.Find("GUI Text").guiText.enabled = false;
        // Alpha starts at 0, but the first Update of the opening fade sets it back to nearly 1.
        renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, 0.0f);
    }

    void Update() {
        // sceneTimer is static; Start sets it back to 0 at each load of the scene.
        sceneTimer += Time.deltaTime;
        Debug.Log(flag);

        if (initial) {
            // Fades from 1 to 0: at sceneTimer 0.625 alpha is 0.5, and from 1.25 s on it stays 0.
            alpha = Mathf.Lerp(1.0f, 0.0f, sceneTimer * 0.8f);
            renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, alpha);
        }
        if (sceneTimer > 2.0f & sceneTimer < 4.0f) {
            // Ends the opening fade so that it no longer overwrites alpha set by the later fades.
            initial = false;
        }
        if (sceneTimer > 6.0f && sceneTimer < 8.0f && flag == false) {

            text.text = "Do it. I COMMAND you to do it!";

            
        }
        if (sceneTimer > 10.0f && sceneTimer < 12.0f && flag == false) {

            text.text = "Oh well,you're going down anyway";

            
        }
        // With no Jump press by 12 s, the outcome is forced. indecision also enters the block
        // below, so startTimer then grows twice per frame.
        if (sceneTimer > 12.0f) {
            indecision = true;
            startTimer += Time.deltaTime;
            thread.animation.Play("catch");


        }
        if (sceneTimer > 12.5f) {
            dude.animation.Play("fall");
        }
        if (sceneTimer > 12.75f) {
            // Lerp clamps its third argument, so alpha reaches 1 once startTimer hits 0.25.
            alpha = Mathf.Lerp(0.0f, 1.0f, startTimer * 4.0f);
            renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, alpha);
        }






        // decisionMade ignores further presses once the outcome has been handed on.
        if (Input.GetButtonDown("Jump") && decisionMade == false) {
            GameObject.Find("chatbox").guiTexture.enabled = false;
            GameObject.Find("GUI Text").guiText.enabled = false;
            flag = true;

        }






        if (flag == true || indecision == true) {
            Destroy(gui);
            Destroy(text);
            startTimer += Time.deltaTime;
            thread.animation.Play("catch");
            waitTimer += Time.deltaTime;

        }
        // waitTimer delays the fall by 0.5 s and the fade by 0.9 s after the outcome.
        if (waitTimer > 0.5f) {
            dude.animation.Play("fall");
        }
        if (waitTimer > 0.9f) {
            alpha = Mathf.Lerp(0.0f, 1.0f, startTimer * 4.0f);
            renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, alpha);
        }
        // flag is cleared here, but indecision is not, and startTimer keeps rising, so this block
        // runs again every later frame.
        if (startTimer > 2.0f) {
            StartScript.flag = true;
            flag = false;
            decisionMade = true;
            nextTimer += Time.deltaTime;
        }
    }
}
