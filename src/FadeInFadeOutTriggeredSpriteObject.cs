/*
 * Keeps the fade timeline frozen until Go is called, then runs it normally.
 */
using UnityEngine;

public class FadeInFadeOutTriggeredSpriteObject : FadeInFadeOutSpriteObject
{
	bool _started = false;
	
	public override void Update()
    {
		if (_started)
            base.Update();
	}
	
	public void Go()
    {
		_started = true;
	}
}
