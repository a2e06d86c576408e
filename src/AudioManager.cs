/*
 * Plays one-shot interface sound effects through a single scene instance, chosen by a SOUNDEFFECT
 * value.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {
    public AudioSource effectsAudioSource;
    public AudioSource musicAudioSource;

    public  AudioClip uiTap;
    public AudioClip completion;
    public AudioClip particles;


	private static AudioManager _instance = null;
	/// <summary>
	/// Returns the instance set in Awake, or searches the scene if read before that.
	/// </summary>
	public static AudioManager getInstance
	{
		get
		{
			if(_instance==null) 
			{

				_instance=FindObjectOfType<AudioManager>();
			}
			return _instance;
		}
	}

void Awake()
	{
		// If another instance already exists, this new object is destroyed at once and the first
		// stays the instance.
		if(_instance != null && _instance != this)
		{
			DestroyImmediate(this.gameObject);
			return;
		}
		_instance = this;


	}
    public void PlayEffect(SOUNDEFFECT effect)
    {
        // Only UITAP, PARTICLES and COMPLETION play a clip; the other values do nothing.
        // PlayOneShot lets effects overlap on the same source without cutting each other off.
        switch (effect)
        {
            case SOUNDEFFECT.UITAP:
                effectsAudioSource.PlayOneShot(uiTap);
                break;
            case SOUNDEFFECT.PARTICLES:
                effectsAudioSource.PlayOneShot(particles);
                break;
            case SOUNDEFFECT.SIDEBARIN:
                break;
            case SOUNDEFFECT.SIDEBAROUT:
                break;
            case SOUNDEFFECT.COMPLETION:
                effectsAudioSource.PlayOneShot(completion);
                break;
            case SOUNDEFFECT.SWAB:
                break;
            case SOUNDEFFECT.XRAY:
                break;
            case SOUNDEFFECT.SANTAHAPPY:
                break;
            case SOUNDEFFECT.CUTTING:
                break;
            case SOUNDEFFECT.SCISSORMOVING:
                break;
            case SOUNDEFFECT.SQASHING:
                break;
        }
    }
}
