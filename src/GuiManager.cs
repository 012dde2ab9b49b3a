/*
 * Scene singleton that draws the frame texture over a fixed-size rectangle from GlobalConstants on
 * every GUI pass.
 */
using UnityEngine;

public class GuiManager : SceneSingleton<GuiManager>
{
	public Texture frame;
	protected override void Awake()
	{
		base.Awake();
	}

	public void Start ()
	{
		
	}
	
	public void Update ()
	{
		
	}
	
	void OnGUI()
	{
		GUI.DrawTexture(new Rect(0,0,GlobalConstants.screenSizeX,GlobalConstants.screenSizeY), frame);
	}
}
