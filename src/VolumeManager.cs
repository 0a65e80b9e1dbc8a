/*
 * Plays sound effects through one shared AudioSource. In Awake, each UnityEvent is wired to a
 * method that puts its clip on the source and plays it. Because the source is shared, a new sound
 * stops whatever clip was playing.
 */
using UnityEngine;
using UnityEngine.Events;

public class VolumeManager : MonoBehaviour
{


    public static VolumeManager instance;
    public AudioSource VolumePlayer;
    public AudioClip Aud_CardDown;
    public AudioClip Aud_CardUp;
    public AudioClip Aud_CardCreate;
    public AudioClip Aud_RoundOver;
    public AudioClip Aud_CardOut;
    public AudioClip Aud_CardHovering;

    [HideInInspector]
    public UnityEvent CardDownEvent;
    [HideInInspector]
    public UnityEvent CardUpEvent;
    [HideInInspector]
    public UnityEvent CardCreateEvent;
    [HideInInspector]
    public UnityEvent RoundOverEvent;
    [HideInInspector]
    public UnityEvent CardOutEvent;
    [HideInInspector]
    public UnityEvent CardHoveringEvent;

    /// <summary>
    /// Listeners are added only here, so invoking an event before this Awake runs plays nothing.
    /// The static instance points to the most recently awakened object.
    /// </summary>
    public void Awake()
    {
        instance = this;
        CardDownEvent.AddListener(CardDown);
        CardUpEvent.AddListener(CardUp);
        CardCreateEvent.AddListener(CardCreate);
        RoundOverEvent.AddListener(RoundOver);
        CardOutEvent.AddListener(CardOut);
        CardHoveringEvent.AddListener(CardHovering);
    }

    public void CardDown()
    {
        // Assigning a clip and calling Play starts that clip from the beginning, even if the same
        // clip was already playing.
        VolumePlayer.clip = Aud_CardDown;
        VolumePlayer.Play();
    }
    public void CardUp()
    {
        VolumePlayer.clip = Aud_CardUp;
        VolumePlayer.Play();
    }
    public void CardCreate()
    {
        VolumePlayer.clip = Aud_CardCreate;
        VolumePlayer.Play();
    }
    public void RoundOver()
    {
        VolumePlayer.clip = Aud_RoundOver;
        VolumePlayer.Play();
    }
    public void CardOut()
    {
        VolumePlayer.clip = Aud_CardOut;
        VolumePlayer.Play();
    }
    public void CardHovering()
    {
        VolumePlayer.clip = Aud_CardHovering;
        VolumePlayer.Play();
    }
}
