using UnityEngine;

public class AdhocAudioSource : OakMonoBehaviour
{
	/// play the clip at the location of this source
	public void PlayAudioClip(AudioClip clip, float volume = -1)
	{
		audio.clip = clip;
		// Volume -1 means play at the source's own volume.
		if (volume != -1)
			audio.PlayOneShot(clip, volume);
		else
			audio.Play();
		// Switch off once the clip's full length has elapsed.
		Invoke(new OakTask(Deactivate), clip.length);
	}

	private void Deactivate()
	{
		gameObject.SetActive(false);
	}
}
