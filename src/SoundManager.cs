using UnityEngine;

/// <summary>
/// Plays the two looped BGMs and the one-shot effects. The sound switch is kept in PlayerPrefs;
/// while it is off the BGMs are muted and effects are not played.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public enum EEffect
	{
		Button,
		UIClick,
		AngryPointCatch,
		BabaReady,
		SantaReady,
		ZomieReady,
		GolemReady,
		GangReady,
		RobotReady
	};

	public enum EBGM
	{
		Intro,
		Opening
	};

	// Set by the scene: index = (int)EBGM and (int)EEffect
	public AudioClip[] m_bgmClips;
	public AudioClip[] m_effectClips;

	AudioSource[] m_bgmSources;
	AudioSource m_effectSource;

	readonly string m_soundKey = "SoundOn";

	private static SoundManager _instance;

	public static SoundManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(SoundManager)) as SoundManager;
				if (_instance == null)
				{
					GameObject singleContainer = new GameObject("Sound Manager");
					_instance = singleContainer.AddComponent<SoundManager>();
				}
			}

			return _instance;
		}
	}

	public bool bSoundOn
	{
		get { return PlayerPrefs.GetInt(m_soundKey, 1) == 1; }
	}

	// The sources are made on first use, since callers reach this manager before its Start
	AudioSource[] BGMSources
	{
		get
		{
			if (m_bgmSources == null)
			{
				m_bgmSources = new AudioSource[2];
				for (int i = 0; i < m_bgmSources.Length; i++)
				{
					m_bgmSources[i] = gameObject.AddComponent<AudioSource>();
					m_bgmSources[i].loop = true;
				}
			}
			return m_bgmSources;
		}
	}

	public void PlayEffect(EEffect effect)
	{
		if (!bSoundOn)
			return;

		if (m_effectSource == null)
			m_effectSource = gameObject.AddComponent<AudioSource>();
		m_effectSource.PlayOneShot(m_effectClips[(int)effect]);
	}

	public void PlayBGM(EBGM bgm)
	{
		AudioSource source = BGMSources[(int)bgm];
		source.clip = m_bgmClips[(int)bgm];
		source.mute = !bSoundOn;
		source.Play();
	}

	public void StopBGM(EBGM bgm)
	{
		BGMSources[(int)bgm].Stop();
	}

	// The last two arguments have no known meaning and are ignored
	public void BGMVolume(EBGM bgm, float volume, float a, float b)
	{
		BGMSources[(int)bgm].volume = volume;
	}

	public void Mute()
	{
		SetSound(false);
	}

	public void UnMute()
	{
		SetSound(true);
	}

	void SetSound(bool on)
	{
		PlayerPrefs.SetInt(m_soundKey, on ? 1 : 0);
		foreach (AudioSource source in BGMSources)
			source.mute = !on;
	}
}
