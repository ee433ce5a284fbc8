/*
 * Defines the delivery grades and a customer that returns one phrase per Say call. In build index
 * 1 it walks through its order phrases; in other scenes it gives a single reply chosen by
 * DeliveryChecker's assessment, then empty strings.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public enum Result
{
    Bad,
    Neutral,
    Good
}

public class Visitor : MonoBehaviour
{
    [SerializeField] private string visitorName;
    [SerializeField] private Dish dish;
    [SerializeField] private Phrases orderPhrases;
    [SerializeField] private Phrases receivePhrases;

    /// <summary>
    /// Counts Say calls; it rises on every call, even when the returned phrase is empty.
    /// </summary>
    private int phraseCounter;

    public string VisitorName => visitorName;
    public string DishName => dish.dishName;
    public Dish Dish => dish;

    public string Say()
    {
        var phrase = "";

        // Build index 1 is the scene UIManager.LoadOrderScene loads.
        if (SceneManager.GetActiveScene().buildIndex == 1)
        {
            if (phraseCounter < orderPhrases.Count)
            {
                phrase = orderPhrases[phraseCounter];
            }
        }
        else
        {
            if (phraseCounter < 1)
            {
                // receivePhrases needs at least three entries, indexed Bad 0, Neutral 1, Good 2 to
                // match the enum order.
                switch (DeliveryChecker.Instance.Assessment)
                {
                    case Result.Bad:
                        phrase = receivePhrases[0];
                        break;
                    case Result.Neutral:
                        phrase = receivePhrases[1];
                        break;
                    case Result.Good:
                        phrase = receivePhrases[2];
                        break;
                }
            }
        }

        phraseCounter++;

        return phrase;
    }
}
