/*
 * Fades out the music and ambient audio, then loads a scene by build index: menu 0, order 1,
 * forest 2, receive 3, final 4. Each Load method starts two coroutines, but only the music fade
 * loads the scene, so its length sets the delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIManager : MonoBehaviour
{
    [SerializeField] private AudioSource musicAudioSource;
    [SerializeField] private AudioSource atmAudioSource;

    /// <summary>
    /// Fade length in seconds. Each frame removes deltaTime/duration of the starting volume, so a
    /// volume of 0.8 drops by 0.8 per second and reaches zero after about one second.
    /// </summary>
    private readonly float duration = 1f;

    private static UIManager instance;
    public static UIManager Instance => instance;

    private void Awake()
    {
        // Unlike Storage, this has no duplicate check and no DontDestroyOnLoad, so each scene's
        // instance replaces the static reference.
        instance = this;
    }

    public void LoadMenuScene()
    {
        StartCoroutine(DecreaseMusic(0));
        StartCoroutine(DecreaseAtm());
    }

    public void LoadOrderScene()
    {
        StartCoroutine(DecreaseMusic(1));
        StartCoroutine(DecreaseAtm());
    }

    public void LoadForestScene()
    {
        StartCoroutine(DecreaseMusic(2));
        StartCoroutine(DecreaseAtm());
    }

    public void LoadReceiveScene()
    {
        StartCoroutine(DecreaseMusic(3));
        StartCoroutine(DecreaseAtm());
    }

    public void LoadFinalScene()
    {
        StartCoroutine(DecreaseMusic(4));
        StartCoroutine(DecreaseAtm());
    }

    IEnumerator DecreaseMusic(int nextSceneNum)
    {
        float initialVolume = musicAudioSource.volume;
        // If the music is already at volume 0, the loop is skipped and the scene loads at once;
        // AudioSource clamps volume at 0, so the loop ends.
        while (musicAudioSource.volume > 0)
        {
            yield return new WaitForEndOfFrame();
            musicAudioSource.volume -= Time.deltaTime * initialVolume / duration;
        }
        SceneManager.LoadScene(nextSceneNum);
    }

    IEnumerator DecreaseAtm()
    {
        // Runs alongside DecreaseMusic at the same relative rate but loads nothing.
        float initialVolume = atmAudioSource.volume;
        while (atmAudioSource.volume > 0)
        {
            yield return new WaitForEndOfFrame();
            atmAudioSource.volume -= Time.deltaTime * initialVolume / duration;
        }
    }

    public void Quit()
    {
        Application.Quit();
    }
}
