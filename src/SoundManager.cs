/*
 * Central sound player. It finds or creates a persistent "MainAudioSource" object whose
 * AudioSource plays every effect. Mute is kept in PlayerPrefs under "Mute" with inverted values: 0
 * means muted and 1 means unmuted. Setting Mute also sets the global listener volume and raises
 * onMute or onUnMute.
 */
using UnityEngine;
using UnityEngine.Events;

public class SoundManager : MonoBehaviour {

    public static SoundManager instance;

    [HideInInspector]
    public AudioSource AS;

    public AudioClip buttonSfx;
    public AudioClip backButtonSfx;
    public AudioClip[] hitSfx;
    public AudioClip[] whooshSfx;

    public UnityEvent onMute;
    public UnityEvent onUnMute;

    private AudioListener audioListener;
    
    void Start()
    {
        instance = this;

        GameObject mas = GameObject.Find("MainAudioSource");
        // The object survives scene loads, so it is reused when it already exists. This avoids a
        // second source after a reload.
        if (mas == null)
        {
            GameObject masGo = new GameObject("MainAudioSource");
            AS = masGo.AddComponent<AudioSource>();
            AS.playOnAwake = false;
            DontDestroyOnLoad(masGo);
        }
        else
        {
            AS = mas.GetComponent<AudioSource>();
        }

        if (PlayerPrefs.HasKey("Mute"))
        {
            // Assigning the stored value back to itself re-applies the mute to the source and the
            // listener volume, and fires the matching event.
            Mute = Mute;
        }
        else
        {
            // With no key, GetInt returns 0, which the getter would read as muted, so the default
            // of unmuted is written explicitly.
            Mute = false;
        }
    }
	
    public void PlayButtonSfx()
    {
        if (buttonSfx)
            AS.PlayOneShot(buttonSfx);
    }

    public void PlayBackButtonSfx()
    {
        if (backButtonSfx)
            AS.PlayOneShot(backButtonSfx);
    }

    public void PlayToggleSfx(bool b)
    {
        if (b) PlayButtonSfx();
        else PlayBackButtonSfx();
    }

    /// <summary>
    /// The reverse of PlayToggleSfx: true plays the back sound.
    /// </summary>
    public void PlayReversToggleSfx(bool b)
    {
        if (!b) PlayButtonSfx();
        else PlayBackButtonSfx();
    }

    public void PlayHitSfx()
    {
        int len = hitSfx.Length;
        // An empty array plays nothing. Random.Range with ints excludes the maximum, so the index
        // stays in bounds.
        if (len > 0)
            AS.PlayOneShot(hitSfx[Random.Range(0, len)]);
    }

    public void PlayWhooshSfx()
    {
        int len = whooshSfx.Length;
        if (len > 0)
            AS.PlayOneShot(whooshSfx[Random.Range(0, len)]);
    }

    public void PlayOneShot(AudioClip ac)
    {
        AS.PlayOneShot(ac);
    }

    public bool Mute
    {
        set
        {
            PlayerPrefs.SetInt("Mute", value ? 0 : 1);
            PlayerPrefs.Save();

            AS.mute = value;
            // AudioListener.volume silences every source in the game, not only AS.
            AudioListener.volume = value ? 0 : 1;

            UnityEvent ue = value ? onMute : onUnMute;
            ue.Invoke();
        }
        get
        {
            return PlayerPrefs.GetInt("Mute") == 0;
        }
    }

    public void muteToggle()
    {
        Mute = !Mute;
    }
}
