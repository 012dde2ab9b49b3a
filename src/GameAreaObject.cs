/*
 * A clickable fading sprite. When picked, it reports its type to the game state, plays a pick
 * sound through a pooled audio source placed at its position, shows a particle burst there and
 * then deactivates itself.
 */
using UnityEngine;

public class GameAreaObject : FadeInFadeOutSpriteObject
{
	public eObjectPickedType objectType;
	public ParticleSystem objeckPickEffectPrefab;
	public AdhocAudioSource AdhocAudioSourcePrefab;
	public AudioClip pickSound;
	
	private ParticleSystem _objectPickEffect;
	
	
	public void GetPicked()
    {
		GameStateManager.Instance.ObjectPicked(objectType);
		
		GameObject objGo = GameObjectCache.Instance.Get(AdhocAudioSourcePrefab.name, (_go) => {
			_go.transform.position = _thisTransform.position;
		}, () => Instantiate(AdhocAudioSourcePrefab.gameObject) as GameObject);
		
		AdhocAudioSource source = objGo.GetComponent<AdhocAudioSource>();
		source.PlayAudioClip(pickSound, 0.6f);
		
		// The particle effect is created on the first pick only; later picks move the same system
		// and restart it instead of instantiating another.
		if (_objectPickEffect == null) {
			_objectPickEffect = ((GameObject) Instantiate(objeckPickEffectPrefab.gameObject, new Vector3(_thisTransform.position.x, _thisTransform.position.y, -1), objeckPickEffectPrefab.transform.rotation)).GetComponent<ParticleSystem>();
		} else {
			_objectPickEffect.transform.position = new Vector3(_thisTransform.position.x, _thisTransform.position.y, -2);	
			_objectPickEffect.Stop();
			_objectPickEffect.Play();
		}
		gameObject.SetActive(false);
	}
}
