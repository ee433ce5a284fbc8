/*
 * Drives the visitor scene conversation. After a delay the cook either greets the visitor by name
 * (scene 1) or wishes them bon appetit with the dish tab open (other scenes). Then each Space
 * press, allowed only once the current phrase audio has ended, alternates lines from Cook.Say and
 * Visitor.Say. The first empty line from either speaker ends the talk: the cook's SayToPlayer line
 * replaces it and the next scene button appears. In scene 1 the needed ingredients are then shown
 * for showingRecipeToPlayerInterval seconds, while in scene 3 the dish tab closes.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DialogueManager : MonoBehaviour
{
    [SerializeField] private GameObject visitorsSpeechBubble;
    [SerializeField] private Text visitorsText;
    [SerializeField] private GameObject cooksSpeechBubble;
    [SerializeField] private Text cooksText;
    [SerializeField] private GameObject nextSceneButton;
    [SerializeField] private GameObject showedIngredients;
    [SerializeField] private float dialogueStartDelay = 1f;
    [SerializeField] private GameObject dishTab;
    [SerializeField] private float showingRecipeToPlayerInterval = 5f;

    private static DialogueManager instance;
    private Visitor visitor;
    /// <summary>
    /// Holds the line from the latest Say call; CheckIfDialogueEnded may replace it with the cook's
    /// closing line before it is shown.
    /// </summary>
    private string currentShowedPhrase;
    /// <summary>
    /// Starts false, so the first Space press after the greeting gets a visitor line.
    /// </summary>
    private bool isCooksTurn;
    private bool isDialogueActive;

    public static DialogueManager Instance => instance;

    void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {        
        visitor = FindObjectOfType<Visitor>();
        StartCoroutine(DelayDialogueStart());
        
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space) && AudioManager.Instance.IsPhrasePlayingEnded && isDialogueActive)
        {
            if (isCooksTurn)
            {
                // The end check runs before the text is set, so an empty line is swapped for the
                // closing line before it is displayed.
                currentShowedPhrase = Cook.Instance.Say();

                CheckIfDialogueEnded();

                cooksText.text = currentShowedPhrase;
                visitorsSpeechBubble.SetActive(false);
                cooksSpeechBubble.SetActive(true);

                AudioManager.Instance.PlayCookPhrase();

                isCooksTurn = false;
            }
            else
            {
                // An empty string from Visitor.Say ends the dialogue through the check below.
                currentShowedPhrase = visitor.Say();

                CheckIfDialogueEnded();

                // Once the dialogue has ended, the cook's closing line goes to the cook.
                (isDialogueActive ? visitorsText : cooksText).text = currentShowedPhrase;
                if (isDialogueActive) AudioManager.Instance.PlayVisitorPhrase(); else AudioManager.Instance.PlayCookPhrase();
                visitorsSpeechBubble.SetActive(isDialogueActive);
                cooksSpeechBubble.SetActive(!isDialogueActive);

                isCooksTurn = true;
            }
        }
    }

    /// <summary>
    /// An empty line counts as the end; isDialogueActive then stays false, so Update ignores any
    /// further Space presses.
    /// </summary>
    void CheckIfDialogueEnded()
    {
        if (currentShowedPhrase == "")
        {
            currentShowedPhrase = Cook.Instance.SayToPlayer();
            isDialogueActive = false;

            if (SceneManager.GetActiveScene().buildIndex == 1)
            {
                StartCoroutine(ShowIngredientsToPlayer());
            }

            if (SceneManager.GetActiveScene().buildIndex == 3)
            {
                dishTab.SetActive(false);

                // For this one visitor in scene 3, the visitor's own AudioSource plays its clip at
                // normal pitch.
                if (visitor.VisitorName == "Наклз")
                {
                    AudioSource source = visitor.GetComponent<AudioSource>();
                    source.pitch = 1;
                    source.Play();
                }
            }

            nextSceneButton.SetActive(true);
        }
    }

    IEnumerator DelayDialogueStart()
    {
        yield return new WaitForSeconds(dialogueStartDelay);
        
        // Scene 1 opens with a greeting chosen per visitor; any other scene opens with the bon
        // appetit line and shows the dish tab.
        if (SceneManager.GetActiveScene().buildIndex == 1)
        {
            ChooseGreetings();
        }
        else
        {
            cooksText.text = "Bon appetit, " + visitor.VisitorName + "!";
            dishTab.SetActive(true);
        }
        
        cooksSpeechBubble.SetActive(true);
        // This phrase clears IsPhrasePlayingEnded and the dialogue becomes active only now, so
        // Space has no effect until the greeting has finished playing.
        AudioManager.Instance.PlayCookPhrase();
        
        isDialogueActive = true;
    }

    /// <summary>
    /// The cook's bubble hides together with the ingredients, which takes the closing line off
    /// screen after the interval.
    /// </summary>
    IEnumerator ShowIngredientsToPlayer()
    {
        showedIngredients.SetActive(true);
        
        yield return new WaitForSeconds(showingRecipeToPlayerInterval);
        
        showedIngredients.SetActive(false);
        cooksSpeechBubble.SetActive(false);
    }

    void ChooseGreetings()
    {
        switch (visitor.VisitorName)
        {
            case "Наклз":
                cooksText.text = "Здарова, " + visitor.VisitorName + "! Как тур по Уганде?";
                break;
            case "Дворник":
                cooksText.text = visitor.VisitorName + ", давно не виделись!";
                break;
            case "Тейлз":
                cooksText.text = "Какие люди! " + visitor.VisitorName + ", привет";
                break;
            case "Доктор Эггман":
                cooksText.text = visitor.VisitorName + " собственной персоной!";
                break;
        }
    }
}
