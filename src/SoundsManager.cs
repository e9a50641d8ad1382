/*
 * Plays the sound effects and applies two volume settings, one shared by every effect source and
 * one for the music source, held in sliders and saved in PlayerPrefs. Start publishes the static
 * instance and loads the saved volumes, which default to 1, into the sliders before applying them.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundsManager : MonoBehaviour
{
    [Header("Audio Sources")]

    public AudioSource Gem;
    public AudioSource Throttle;
    public AudioSource Brake;
    public AudioSource Explode;
    public AudioSource Button;
    [Space(30f)]
    public AudioSource Unlock;
    public AudioSource Flip;
    public AudioSource BackToMenu;



    public static SoundsManager instance;
    public Slider SoundSlider;
    public Slider MusicSlider;
    public AudioSource MusicSource;
    void Start()
    {
        instance = this;
        GetSoundData();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void PlayGemSound()
    {
        Gem.Play();
    }

    public void PlayThrottleSound()
    {
        if (GameController.gameState == GameController.GameState.GAME)
        {
            // StopThrottleSound and the pause leave the volume near 0; a new throttle plays at the
            // sound setting again.
            Throttle.volume = SoundSlider.value;
            Throttle.Play();
        }


    }


    /// <summary>
    /// Each call moves the volume 10% of the way to 0, so repeated calls fade it through 1.0, 0.9,
    /// 0.81 and so on; once it is at or under 0.01 the source stops. A single call only lowers it.
    /// </summary>
    public void StopThrottleSound()
    {
        if (Throttle.volume > 0.01f)
        {
            Throttle.volume = Mathf.Lerp(Throttle.volume, 0f, 0.1f);
        }
        else
        {
            Throttle.Stop();
        }
    }

    public void PlayBrakeSound()
    {
        Brake.Play();
    }

    public void PlayExplodeSound()
    {
        Explode.Play();
    }

    public void PlayButtonSound()
    {
        Button.Play();
    }

    public void PlayUnlockedSound()
    {
        Unlock.Play();
    }

    public void PlayFlipSound()
    {
        Flip.Play();
    }

    public void PlayBackToMenuSound()
    {
        BackToMenu.Play();
    }

    //////////////////////////////////////////////////////SETTINGS/////////////////////
    public void SetSound()
    {
        Gem.volume = SoundSlider.value;
        Throttle.volume = SoundSlider.value;
        Brake.volume = SoundSlider.value;
        Explode.volume = SoundSlider.value;
        Button.volume = SoundSlider.value;
        Unlock.volume = SoundSlider.value;
        Flip.volume = SoundSlider.value;
        BackToMenu.volume = SoundSlider.value;
		// Saving a new sound level also stops any throttle sound that is playing.
		Throttle.Stop ();
        PlayerPrefs.SetFloat("setSoundVolume", SoundSlider.value);

    }

    public void SetMusic()
    {
        MusicSource.volume = MusicSlider.value;
        PlayerPrefs.SetFloat("setMusicVolume",MusicSlider.value);
    }

    public void GetSoundData()
    {
        float Music = PlayerPrefs.GetFloat("setMusicVolume", 1);
        float Sound = PlayerPrefs.GetFloat("setSoundVolume", 1);

        SoundSlider.value = Sound;
        MusicSlider.value = Music;

        // The sliders are set first because SetSound and SetMusic read their values from the
        // sliders, not from the loaded numbers.
        SetSound();
        SetMusic();
    }
}
