/*
 * Counts down from time seconds in a per-frame coroutine and shows the remainder as minutes and
 * seconds. It turns on the end panel once the count reaches zero and plays a warning clip while
 * fewer than 35 seconds remain. timeleft exposes the remaining seconds to other scripts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CoroutineTimer : MonoBehaviour
{
    [SerializeField] private float time;
    [SerializeField] private Image timerImage;
    [SerializeField] private Text timerText;
    [SerializeField] private GameObject TargetObj;
    [SerializeField] private GameObject endPanel;
    [SerializeField] private AudioClip audioClip;
    private Player _actionTarget;
    private AudioSource audioSource;
    private float timeLeft;

    private IEnumerator StartTimer()
    {
        // Frame time is subtracted each frame, and UpdateTimeText clamps the final overshoot to
        // zero, so the loop ends exactly at 0.
        while (timeLeft > 0)
        {
            timeLeft -= Time.deltaTime;
            UpdateTimeText();
            yield return null;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        timeLeft = time;
        StartCoroutine(StartTimer());
        _actionTarget = TargetObj.GetComponent<Player>();
        audioSource = GameObject.FindGameObjectWithTag("PlayerAudioSource").GetComponent<AudioSource>();
    }

    private void Update()
    {
        if(timeLeft <= 0) endPanel.SetActive(true);
        // The clip restarts whenever the player's audio source falls silent, so it repeats for the
        // rest of the scene, and any other sound on that source delays it.
        if (timeLeft < 35 && !audioSource.isPlaying) 
        { 
            audioSource.PlayOneShot(audioClip);
        }
    }

    private void UpdateTimeText()
    {
        if (timeLeft < 0)
        {
            timeLeft = 0;
        }

        // For example, 125.7 s gives 2 minutes and 5 seconds, shown as "02 : 05".
        float minutes = Mathf.FloorToInt(timeLeft / 60);
        float seconds = Mathf.FloorToInt(timeLeft % 60);

        timerText.text = string.Format("{0:00} : {1:00}", minutes, seconds);
    }

    public float timeleft()
    {
        return timeLeft;
    }
}
