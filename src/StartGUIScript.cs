using UnityEngine;

//Script for UI texts, responsible for the start prompt
public class StartGUIScript : MonoBehaviour {

	public GUIText text;
	public GUITexture tx1;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Shows the prompt only before any choice and during the first two scene seconds.
		if(!WhiteScript.indecision && !WhiteScript.flag && WhiteScript.sceneTimer<2 && !WhiteScript.decisionMade){
		// Finds by exact name each frame; renaming either object breaks this.
		GameObject.Find("chatbox").guiTexture.enabled = true;
		GameObject.Find("GUI Text").guiText.enabled = true;
			
			text.text = "Press Space. \n I command you to press Space";
		}


	}
}
