/*
 * Plays babble-style speech for the cook, visitor or player by firing random letter clips in a
 * timed coroutine. It also exposes a flag that other scripts poll to learn when a phrase has
 * finished. Start picks the audio sources by scene build index: scenes 0 and 4 look up objects
 * named Player and Cook, while other scenes use the scene's Visitor and Cook.Instance. Only the
 * sources found for the current scene can be played. Awake sets the static instance, so other
 * scripts' Start methods can already use Instance.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AudioManager : MonoBehaviour
{
    [SerializeField] private LetterSounds letterSounds;
    [SerializeField] private float phraseDuration = 2f;
    
    private static AudioManager instance;

    private Visitor visitor;
    private AudioSource visitorAudioSource;
    private AudioSource cookAudioSource;
    private AudioSource playerAudioSource;
    /// <summary>
    /// Each Play method clears this flag and the finishing PlaySounds run sets it again; it starts
    /// false, so it reads false until the first phrase has ended.
    /// </summary>
    private bool isPhrasePlayingEnded;
    
    public static AudioManager Instance => instance;

    public bool IsPhrasePlayingEnded => isPhrasePlayingEnded;

    void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        int sceneId = SceneManager.GetActiveScene().buildIndex;

        if (sceneId == 0 || sceneId == 4)
        {
            playerAudioSource = GameObject.Find("Player").GetComponent<AudioSource>();
            cookAudioSource = GameObject.Find("Cook").GetComponent<AudioSource>();
        }
        else
        {
            visitor = FindObjectOfType<Visitor>();
            visitorAudioSource = visitor.GetComponent<AudioSource>();
            cookAudioSource = Cook.Instance.GetComponent<AudioSource>();
        }
    }

    public void PlayCookPhrase()
    {
        isPhrasePlayingEnded = false;
        StartCoroutine(PlaySounds(cookAudioSource));
    }

    public void PlayVisitorPhrase()
    {
        isPhrasePlayingEnded = false;
        StartCoroutine(PlaySounds(visitorAudioSource));
    }

    public void PlayPlayerPhrase()
    {
        isPhrasePlayingEnded = false;
        StartCoroutine(PlaySounds(playerAudioSource));
    }

    /// <summary>
    /// Plays one random letter clip every 0.1 s until the counted time reaches phraseDuration, for
    /// example about 20 clips for 2 s, and then raises the end flag.
    /// </summary>
    IEnumerator PlaySounds(AudioSource audioSource)
    {
        float timer = 0;
        
        while (timer < phraseDuration)
        {
            int index = Random.Range(0, letterSounds.Count);
            audioSource.PlayOneShot(letterSounds[index]);
            
            // The timer advances by the nominal wait rather than measured time, so the phrase
            // length comes from the step count, not from frame timing.
            timer += 0.1f;
            
            yield return new WaitForSeconds(0.1f);
        }

        isPhrasePlayingEnded = true;
    }
}
