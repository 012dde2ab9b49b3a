/*
 * Shared constants: a 1280 by 720 screen size and the game-area and menu layer names.
 */
using UnityEngine;

//Global constants
public static class GlobalConstants {
	public const int screenSizeX = 1280;
	public const int screenSizeY = 720;

	//Layer names
	public const string GameAreaObjectsLayerName = "GameArea";
	public const string MenuObjectsLayerName = "Menu";
}
