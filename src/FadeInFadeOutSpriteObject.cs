/*
 * Fades a sprite in, holds it, fades it out and then deactivates it. Awake picks the starting
 * alpha, and Initialize applies that alpha and resets the clock. Update then drives alpha from the
 * elapsed time, and setting reverse inverts every ramp.
 */
using UnityEngine;

public class FadeInFadeOutSpriteObject : OakMonoBehaviour
{
	public float lifeTime;
	public float fadeInTime;
	public float fadeOutTime;
	public bool reverse;
	
	protected float _timePassed;
	protected SpriteRenderer _renderer;
	protected float startAlpha;
	
	protected override void Awake()
    {
		base.Awake();
		
		_renderer = GetComponent<SpriteRenderer>();
		if (reverse)
			startAlpha = 1;
		else
			startAlpha = 0;
	}
	
	public void Start()
    {
	}
	
	public virtual void Update()
    {
		_timePassed += Time.deltaTime;
		
		if(_timePassed < fadeInTime)
        {
			float alpha = _timePassed / fadeInTime;
			if (reverse)
				alpha = 1 - alpha;
			_renderer.color = new Color(_renderer.color.r, _renderer.color.g, _renderer.color.b, alpha);
		}
		if(_timePassed > lifeTime - fadeOutTime)
        {
			// Counts down from 1 to 0 over the last fadeOutTime seconds; for example, lifeTime 5
			// and fadeOutTime 1 give alpha 0.5 at 4.5 s.
			float alpha = ((lifeTime) - _timePassed) / fadeOutTime;
			if (reverse)
				alpha = 1 - alpha;
			_renderer.color = new Color(_renderer.color.r, _renderer.color.g, _renderer.color.b, alpha);
		}
		if(_timePassed > lifeTime)
			gameObject.SetActive(false);
	}
	
	public void Initialize()
    {
		_renderer.color = new Color(_renderer.color.r, _renderer.color.g, _renderer.color.b, startAlpha);
 		_timePassed = 0;
	}
}
