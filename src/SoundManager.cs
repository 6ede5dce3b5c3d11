using UnityEngine;

/// <summary>
/// Plays the clips in Resources/Sound by name: one audio source for music and one for effects.
/// The object is made on first use and kept across scene loads.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public enum SoundType
	{
		bgm,
		effect,
	}

	public enum effectSoundName
	{
		btn_main,
		use_item,
	}

	private static SoundManager s_instance = null;

	public static SoundManager instance
	{
		get
		{
			if(s_instance == null)
			{
				s_instance = new GameObject("SoundManager").AddComponent<SoundManager>();
			}
			return s_instance;
		}
	}

	private AudioSource[] m_sources = null;

	void Awake()
	{
		DontDestroyOnLoad(gameObject);

		m_sources = new AudioSource[] { gameObject.AddComponent<AudioSource>(), gameObject.AddComponent<AudioSource>() };
	}

	AudioClip loadClip(string name)
	{
		AudioClip clip = Resources.Load<AudioClip>(string.Format("Sound/{0}", name));
		if(clip == null)
		{
			Debug.LogWarning(string.Format("SoundManager: no clip Sound/{0}", name));
		}
		return clip;
	}

	public void PlaySound(SoundType type, string name, bool loop = false)
	{
		AudioClip clip = loadClip(name);
		if(clip == null)
		{
			return;
		}

		AudioSource source = m_sources[(int)type];
		if(loop)
		{
			source.clip = clip;
			source.loop = true;
			source.Play();
		}
		else
		{
			source.PlayOneShot(clip);
		}
	}

	// UI clicks: the same as PlaySound.
	public void PlayUISound(SoundType type, string name, bool loop = false)
	{
		PlaySound(type, name, loop);
	}

	public void PlayBgm(SoundType type, string name)
	{
		PlaySound(type, name, true);
	}
}
