using UnityEngine;

public class AnimatedTexture : MonoBehaviour {
	public int rowNumber;
	public int colNumber;
	Vector2 offset = new Vector2();
	public int colCount = 2;
	public int rowCount = 1;
	public int totalCells = 2;
	public int fps = 10;
	
	// Use this for initialization
	void Start () {
		SetSpriteAnimation(colCount,rowCount,rowNumber,colNumber,totalCells,fps);
	}
	
	// Update is called once per frame
	void Update () {
		SetSpriteAnimation(colCount,rowCount,rowNumber,colNumber,totalCells,fps);
	}
	
	/// <summary>
	/// Picks one cell of a colCount by rowCount sprite sheet from elapsed time. With fps 10 and
	/// totalCells 2 the cell flips every 0.1 s; colCount, rowCount and totalCells must not be zero.
	/// </summary>
	void SetSpriteAnimation(int colCount , int rowCount , int rowNumber , int colNumber, int totalCells , int fps) {
		// Calculate index 
		int index  = (int)(Time.time * fps);
		
		// repeat when exhausting all cells
		index = index % totalCells;
 
		// Size of every cell
        float sizeX = 1.0f / colCount;
		float sizeY = 1.0f / rowCount;
        Vector2 size = new Vector2(sizeX, sizeY);
		
		// split into horizontal and vertical index
        int uIndex = index % colCount;
        int vIndex = index / colCount;
		
		// build offset
        // v coordinate is the bottom of the image in opengl so we need to invert.
        float offsetX = (uIndex + colNumber) * size.x;
		// Texture v runs upward, so row 0 sits at the top: with rowCount 1 the offset is 0, with
		// rowCount 2 row 0 starts at 0.5.
		float offsetY = (1.0f - size.y) - (vIndex + rowNumber) * size.y;
        Vector2 offset = new Vector2(offsetX, offsetY);
		
		// Reading renderer.material gives this object its own material instance, so other objects
		// sharing it are not shifted.
		renderer.material.SetTextureOffset("_MainTex", offset);
		renderer.material.SetTextureScale  ("_MainTex", size);
	}
}
