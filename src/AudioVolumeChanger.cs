/*
 * Fades a music source and an ambience source from their starting volumes to configured final
 * volumes over about duration seconds, starting when the object starts. Start computes each signed
 * volume gap once and launches one coroutine per source, choosing the raising or the lowering loop
 * by the gap's sign. Each loop adds a per-frame share of that gap until the volume reaches or
 * passes the target.
 */
using System.Collections;
using UnityEngine;

public class AudioVolumeChanger : MonoBehaviour
{
    [SerializeField] private AudioSource musicAudioSource;
    [SerializeField] private AudioSource atmAudioSource;
    [SerializeField] private float duration = 1;
    [SerializeField] private float musicFinalVolume = 0.7f;
    [SerializeField] private float atmFinalVolume = 0.7f;

    /// <summary>
    /// These are signed gaps from the initial to the final volume, fixed at Start; dividing one by
    /// duration gives a constant rate, e.g. going from 0.2 to 0.7 over 1 s adds 0.5 per second.
    /// </summary>
    float musicVolumeDif;
    float atmVolumeDif;

    private void Start()
    {
        musicVolumeDif = musicFinalVolume - musicAudioSource.volume;
        atmVolumeDif = atmFinalVolume - atmAudioSource.volume;

        // A zero gap picks the lowering loop, which exits at once because the volume is not above
        // the target.
        if (musicVolumeDif > 0)
        {
            StartCoroutine(IncreaseMusic());
        }
        else
        {
            StartCoroutine(DecreaseMusic());
        }

        if (atmVolumeDif > 0)
        {
            StartCoroutine(IncreaseAtm());
        }
        else
        {
            StartCoroutine(DecreaseAtm());
        }
        
    }

    IEnumerator IncreaseMusic()
    {
        while (musicAudioSource.volume < musicFinalVolume)
        {
            // The loop waits before each step, and the final step can pass the target slightly
            // before the loop condition stops it.
            yield return new WaitForEndOfFrame();
            musicAudioSource.volume += Time.deltaTime * musicVolumeDif / duration;
        }
    }

    IEnumerator DecreaseMusic()
    {
        while (musicAudioSource.volume > musicFinalVolume)
        {
            yield return new WaitForEndOfFrame();
            musicAudioSource.volume += Time.deltaTime * musicVolumeDif / duration;
        }
    }

    IEnumerator IncreaseAtm()
    {
        while (atmAudioSource.volume < atmFinalVolume)
        {
            yield return new WaitForEndOfFrame();
            atmAudioSource.volume += Time.deltaTime * atmVolumeDif / duration;
        }
    }

    IEnumerator DecreaseAtm()
    {
        while (atmAudioSource.volume > atmFinalVolume)
        {
            yield return new WaitForEndOfFrame();
            atmAudioSource.volume += Time.deltaTime * atmVolumeDif / duration;
        }
    }

}
