/*
 * Runs a scripted two-person dialogue between the cook and the player. After dialogueStartDelay
 * the cook's first line appears, and then each Space press, once the current phrase audio has
 * finished, gives the next line to the other speaker. When the speaker whose turn it is has no
 * lines left, the dialogue ends and both bubbles hide after 1.2 seconds. Lines come from two
 * Phrases lists, each read with its own counter.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class CreditsManager : MonoBehaviour
{
    [SerializeField] private GameObject cookSpeechBubble;
    [SerializeField] private GameObject playerSpeechBubble;
    [SerializeField] private Text cookText;
    [SerializeField] private Text playerText;
    [SerializeField] private Phrases cookPhrases;
    [SerializeField] private Phrases playerPhrases;
    [SerializeField] private float dialogueStartDelay = 2f;
    
    /// <summary>
    /// Each counter is the next unread index into its list; the cook's starts at 1 after
    /// DelayDialogue shows the first line.
    /// </summary>
    int cookPhrasesCounter;
    int playerPhrasesCounter;
    bool isDialogueActive;
    bool isCooksTurn;
    
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(DelayDialogue());
    }

    // Update is called once per frame
    void Update()
    {
        // Requiring IsPhrasePlayingEnded stops the player from skipping a line while its phrase is
        // still being spoken.
        if (Input.GetKeyDown(KeyCode.Space) && isDialogueActive && AudioManager.Instance.IsPhrasePlayingEnded)
        {
            if (isCooksTurn)
            {
                if (cookPhrasesCounter < cookPhrases.Count)
                {
                    playerSpeechBubble.SetActive(false);
                    cookSpeechBubble.SetActive(true);
                    
                    cookText.text = cookPhrases[cookPhrasesCounter++];

                    AudioManager.Instance.PlayCookPhrase();
                }
                else
                {
                    isDialogueActive = false;
                    StartCoroutine(HideSpeechBubbles());
                }
                
                // The turn flips even when the dialogue ends; this has no effect because
                // isDialogueActive is then false.
                isCooksTurn = false;
            }
            else
            {
                if (playerPhrasesCounter < playerPhrases.Count)
                {
                    playerSpeechBubble.SetActive(true);
                    cookSpeechBubble.SetActive(false);
                    playerText.text = playerPhrases[playerPhrasesCounter++];

                    AudioManager.Instance.PlayPlayerPhrase();
                }
                else
                {
                    isDialogueActive = false;
                    StartCoroutine(HideSpeechBubbles());
                }

                isCooksTurn = true;
            }
        }
    }

    IEnumerator DelayDialogue()
    {
        // isDialogueActive turns on only after this first line, so Space does nothing during the
        // delay; cookPhrases needs at least one entry here.
        yield return new WaitForSeconds(dialogueStartDelay);

        cookSpeechBubble.SetActive(true);
        cookText.text = cookPhrases[cookPhrasesCounter++];
        
        AudioManager.Instance.PlayCookPhrase();
        
        isDialogueActive = true;
    }

    IEnumerator HideSpeechBubbles()
    {
        yield return new WaitForSeconds(1.2f);
        
        cookSpeechBubble.SetActive(false);
        playerSpeechBubble.SetActive(false);
    }
}
