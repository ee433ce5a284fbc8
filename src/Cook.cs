/*
 * Runs the cook's side of the conversation with the scene's visitor and publishes itself as a
 * static instance. Start asks the RecipeContainer for the visitor's dish recipe. In scene 1 it
 * also has the ingredients panel show that dish, and it picks the phrase set that matches the
 * visitor's name. DialogueManager calls Say for each cook line, and an empty result marks the end
 * of the cook's lines. After that, SayToPlayer returns either an ingredient order built around the
 * player's name (scene 1) or a verdict taken from DeliveryChecker's assessment (other scenes).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Cook : MonoBehaviour
{
    [SerializeField] private string cookName;
    /// <summary>
    /// ChoosePhrases reads slots 0 to 3, one for each of the four visitor names in its switch
    /// order, so the inspector array needs four entries in that order.
    /// </summary>
    [SerializeField] private Phrases[] phrasesArray;
    [SerializeField] private IngredientsController ingredients;

    private Phrases phrases;
    private static Cook instance;
    private Visitor visitor;
    private List<string> recipe;
    /// <summary>
    /// Index of the next line in phrases; it only grows, so once it reaches phrases.Count Say keeps
    /// returning an empty string.
    /// </summary>
    private int phraseCounter;

    public static Cook Instance => instance;

    void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        visitor = FindObjectOfType<Visitor>();
        RecipeContainer recipeContainer = GetComponent<RecipeContainer>();
        recipe = recipeContainer.GiveRecipe(visitor.DishName);
        
        if (SceneManager.GetActiveScene().buildIndex == 1) ingredients.GetDishName(visitor.DishName);
        
        ChoosePhrases();
    }

    public string Say()
    {
        // The empty string is the end signal DialogueManager checks for; outside scene 1 it is
        // returned on the very first call.
        string phrase = "";

        if (SceneManager.GetActiveScene().buildIndex == 1 && phraseCounter < phrases.Count)
        {
            phrase = phrases[phraseCounter];
            phraseCounter++;
        }

        return phrase;
    }

    public string SayToPlayer()
    {
        StringBuilder phrase = new StringBuilder();

        if (SceneManager.GetActiveScene().buildIndex == 1)
        {
            // A visitor name not listed here appends nothing, so the method returns an empty
            // string.
            switch (visitor.VisitorName)
            {
                case "Дворник":
                    phrase.Append(GameManager.Instance.PlayersName + "! ");
                    phrase.Append("Чтобы в этот раз без ошибок! Принеси мне лук, сою и картошку.");
                    break;

                case "Доктор Эггман":
                    phrase.Append("Конечно! ");
                    phrase.Append(GameManager.Instance.PlayersName + ", ");
                    phrase.Append("принеси из леса всякую пакость: червей, слизь и мох.");
                    break;

                case "Наклз":
                    phrase.Append("Ни слова более! ");
                    phrase.Append(GameManager.Instance.PlayersName + ", ");
                    phrase.Append("принеси мне ягоды, кофе и огурец.");
                    break;

                case "Тейлз":
                    phrase.Append("Один момент! ");
                    phrase.Append(GameManager.Instance.PlayersName + ", ");
                    phrase.Append("тащи мяту, ягоды и слизь.");
                    break;
            }
        }
        else
        {
            // Reads the assessment that DeliveryChecker worked out in its Start.
            switch (DeliveryChecker.Instance.Assessment)
            {
                case Result.Good:
                    phrase.Append("Отличная работа, Соник!");
                    break;
                case Result.Neutral:
                    phrase.Append("Ты мог бы и лучше, Соник.");
                    break;
                case Result.Bad:
                    phrase.Append("Соник! Мне, что ли, за продуктами ходить?");
                    break;
            }
        }

        return phrase.ToString();
    }

    /// <summary>
    /// A visitor name not listed here leaves phrases unset.
    /// </summary>
    private void ChoosePhrases()
    {
        switch (visitor.VisitorName)
        {
            case "Наклз":
                phrases = phrasesArray[0];
                break;
            case "Тейлз":
                phrases = phrasesArray[1];
                break;
            case "Доктор Эггман":
                phrases = phrasesArray[2];
                break;
            case "Дворник":
                phrases = phrasesArray[3];
                break;
        }

    }
}
