using UnityEngine;

public class AudioStore : MonoBehaviour {

	public AudioClip[] clips;
	static AudioStore store;

	void Awake () {
		store=this;
	}

	// Plays the clip of that name on this object's AudioSource.
	public static void Play(string name, float volume)
	{
		AudioSource source=store.GetComponent<AudioSource>();
		for(int i=0;i<store.clips.Length;i++)
		{
			if(store.clips[i].name==name)
			{
				source.clip=store.clips[i];
				source.volume=volume;
				source.Play();
			}
		}
	}
}
