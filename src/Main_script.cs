using UnityEngine;

public class Main_script : MonoSingleton<Main_script> {

	// One AudioSource a channel, and the clips that can be played on them.
	public AudioSource[] audioSource;
	public AudioClip[] audioClip;

	public void SoundPlay(int channel, string name){
		foreach (AudioClip clip in audioClip) {
			if (clip.name == name) {
				audioSource [channel].clip = clip;
				audioSource [channel].Play ();
				return;
			}
		}
	}
}
