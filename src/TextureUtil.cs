/*
 * Builds sprite GameObjects from textures filled with one colour, except a rectangle set fully
 * transparent, giving an overlay with a hole. Each method fills the texture pixel by pixel,
 * uploads it with Apply, wraps it in a centre-pivoted sprite and attaches that sprite to a new
 * GameObject through a SpriteRenderer.
 */
using System;
using UnityEngine;

public class TextureUtil
{

	public static GameObject getCutoutTest()
	{
		// Rect.Contains includes the minimum edge and excludes the maximum, so pixels 50 to 149 on
		// each axis, counted from the bottom-left, become transparent in a screen-sized,
		// half-alpha texture.
		Rect rect = new Rect (50, 50, 100, 100);
		Color overlayColor = new Color (0, 0, 0, 0.5f);
		Color holeColor = new Color (0, 0, 0, 0);
		
		Texture2D texture = new Texture2D (Screen.width, Screen.height);
		for (int i = 0; i<Screen.width; i++) {
			for(int j = 0 ; j<Screen.height; j++) {
				if(rect.Contains (new Vector2(i,j))) {
					texture.SetPixel(i, j, holeColor);
				} else {
					texture.SetPixel(i, j, overlayColor);
				}
			}
		}
		texture.Apply ();
		
		Sprite sprite = Sprite.Create (texture, 
		                              new Rect (0, 0, Screen.width, Screen.height), 
		                              new Vector2 (0.5f, 0.5f),
		                              50);
		
		GameObject newOverlay = new GameObject();
		
		newOverlay.AddComponent<SpriteRenderer>();
		newOverlay.GetComponent<SpriteRenderer> ().sprite = sprite;
		
		return newOverlay;
	}

	/// <summary>
	/// unit is pixels per world unit, so a 200 by 100 box with unit 100 spans 2 by 1 units;
	/// cutoutRegion is in texture pixels from the bottom-left.
	/// </summary>
	public static GameObject getCutoutBox(int boxWidth, int boxHeight, Rect cutoutRegion, Color color, int unit)
	{
		Color holeColor = new Color (0, 0, 0, 0);
		
		Texture2D texture = new Texture2D (boxWidth, boxHeight);
		for (int i = 0; i<boxWidth; i++) {
			for(int j = 0 ; j<boxHeight; j++) {
				if(cutoutRegion.Contains (new Vector2(i,j))) {
					texture.SetPixel(i, j, holeColor);
				} else {
					texture.SetPixel(i, j, color);
				}
			}
		}
		texture.Apply ();
		
		Sprite sprite = Sprite.Create (texture, 
		                               new Rect (0, 0, boxWidth, boxHeight), 
		                               new Vector2 (0.5f, 0.5f),
		                               unit);
		
		GameObject newOverlay = new GameObject();
		
		newOverlay.AddComponent<SpriteRenderer>();
		newOverlay.GetComponent<SpriteRenderer> ().sprite = sprite;
		
		return newOverlay;
	}
}
