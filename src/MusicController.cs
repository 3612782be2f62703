/*
 * Plays background music through one AudioSource. It cycles through standard tracks and switches
 * to a quest giver's theme when there is a current quest. Update applies the combined volume every
 * frame. When nothing plays and no fade is running, it counts down an idle timer and then picks
 * the next track. Every switch goes through TransitionTo, which fades the current clip out over
 * fadeOutDuration before starting the new one; Play resets the fade level and the idle timer.
 * Cheat keys force a next track or a test clip.
 */
using Framework;
using PrimeTween;
using UnityEngine;

public class MusicController : SingletonBehaviour<MusicController>
{
	public float VolumeMultiplier { get; set; } = 1;

	[SerializeField] private AudioClip[] standardMusicTracks;
	[SerializeField] private AudioClip specialMusicTest;
	[SerializeField] private AudioClip endingMusic;
	[SerializeField] private AudioSource musicAudioSource;
	[SerializeField] private float nextTrackIdleDelay = 5;
	[SerializeField] private float nextTrackProtection = 5;
	[SerializeField] private float fadeOutDuration = 2;
	/// <summary>
	/// Starts at -1 so the first standard pick asks for index 0.
	/// </summary>
	private int _currentTrackIndex = -1;
	private float _idleTicker = 2;
	private float _baseVolume;

	private float _fadeVolume = 1;

	private Sequence _transitionSequence;

	private AudioClip _lastTrack;

	protected override void Awake()
	{
		base.Awake();
		_baseVolume = musicAudioSource.volume;
		// Two seconds of silence before the first automatic track.
		_idleTicker = 2.0f;
	}

	private void Update()
	{
		// Product of three factors, e.g. base 0.8, fade 0.5 and multiplier 1 give 0.4.
		musicAudioSource.volume = _baseVolume * _fadeVolume * VolumeMultiplier;

		// The idle countdown runs only while nothing plays and no fade sequence is pending.
		if (!_transitionSequence.isAlive && !musicAudioSource.isPlaying)
		{
			_idleTicker -= Time.deltaTime;
			if (_idleTicker < 0)
			{
				PlayNext();
			}
		}

		if (GameManager.CheatsEnabled)
		{
			if (Input.GetKeyDown(KeyCode.T))
			{
				PlayNext();
			}
			if (Input.GetKeyDown(KeyCode.Y))
			{
				PlayNext(true);
			}
			if (Input.GetKeyDown(KeyCode.U))
			{
				if (specialMusicTest)
				{
					PlaySpecial(specialMusicTest);
				}
			}
		}
	}

	public void PlayNext(bool force = false)
	{
		AudioClip toPlay = null;

		AudioClip specialTrack = null;
		if (PlayerProgress.Current.CurrentQuestDefinition != null)
		{
			if (PlayerProgress.Current.CurrentQuestDefinition.questGiverCharacter != null)
			{
				specialTrack = PlayerProgress.Current.CurrentQuestDefinition.questGiverCharacter.musicTheme;
			}
		}

		int nextIndex = -1;
		// The theme is chosen only if it was not the last clip played, so after it ends the
		// rotation returns to the standard list instead of repeating the theme.
		if (specialTrack != null && _lastTrack != specialTrack)
		{
			toPlay = specialTrack;
		}
		else
		{
			nextIndex = MathUtils.WrapIndex(_currentTrackIndex + 1, standardMusicTracks.Length);
			toPlay = standardMusicTracks[nextIndex];
		}

		if (musicAudioSource.isPlaying)
		{
			// While a clip plays, a non-forced call does nothing, and a forced call still won't
			// restart the clip already playing.
			if (!force || musicAudioSource.clip == toPlay)
			{
				return;
			}
		}

		// The rotation index advances only when a standard track is chosen and actually started,
		// so playing a theme does not use up a standard slot.
		if (nextIndex >= 0) _currentTrackIndex = nextIndex;
		TransitionTo(toPlay);
	}

	public void PlaySpecial(AudioClip specialTrack)
	{
		// Don't restart the music if it's playing already
		if (musicAudioSource.isPlaying && musicAudioSource.clip == specialTrack)
		{
			return;
		}

		TransitionTo(specialTrack);
	}

	public void PlaySpecial(CharacterDefinition character)
	{
		if (character.musicTheme)
		{
			PlaySpecial(character.musicTheme);
		}
	}

	public void PlayEndingMusic()
	{
		PlaySpecial(endingMusic);
	}

	private void TransitionTo(AudioClip clip)
	{
		// Stops any running fade so two transitions never write _fadeVolume at once.
		_transitionSequence.Stop();

		if (musicAudioSource.isPlaying)
		{
			// Fades _fadeVolume from its current value to 0, e.g. from 1 over 2 seconds, and only
			// then swaps the clip.
			_transitionSequence = Sequence.Create(cycles: 1)
				.Chain(Tween.Custom(_fadeVolume, 0, fadeOutDuration, f => _fadeVolume = f))
				.ChainCallback(() =>
				{
					Play(clip);
				});
		}
		else
		{
			Play(clip);
		}
	}

	private void Play(AudioClip clip)
	{
		_fadeVolume = 1;
		// Applied now rather than on the next Update, so the new clip does not start at the
		// faded-out level.
		musicAudioSource.volume = _baseVolume * _fadeVolume * VolumeMultiplier;
		musicAudioSource.clip = clip;
		musicAudioSource.Play();
		_lastTrack = clip;
		// Restarts the silence countdown, used after this clip ends.
		_idleTicker = nextTrackIdleDelay;
	}

	public void SetMusicPitch(float pitch)
	{
		musicAudioSource.pitch = pitch;
	}
}
