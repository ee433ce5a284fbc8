/*
 * Scores the delivery by counting how many of the visitor's dish ingredients appear among the
 * collected items. It turns that count into a Result and awards points, then asks DishTabManager
 * to show the matching dish. Check runs from Start, and Awake publishes the instance so Cook and
 * DishTabManager can read Assessment.
 */
using System.Collections.Generic;
using UnityEngine;

public class DeliveryChecker : MonoBehaviour
{
    private static DeliveryChecker instance;
    private Result assessment = Result.Neutral;
    
    public static DeliveryChecker Instance => instance;

    public Result Assessment => assessment;
        
    void Awake()
    {
        instance = this;   
    }

    // Start is called before the first frame update
    void Start()
    {
        Check();
    }

    public void Check()
    {
        int matches = 0;

        Visitor visitor = FindObjectOfType<Visitor>();
        List<string> ingredientsList = visitor.Dish.ingredientList;
        List<string> storageList = Storage.Instance.collectedItems;

        // Each recipe ingredient counts at most once however many copies were collected, but a
        // recipe that lists the same ingredient twice can count it twice.
        foreach (string visitorIngredient in ingredientsList)
        {
            foreach (string collectedIngredient in storageList)
            {
                if (visitorIngredient == collectedIngredient)
                {
                    matches++;
                    break;
                }
            }
        }

        // For example, 3 matches give Good and +3 points, 2 give Neutral and +2, and 0 or 1 give
        // Bad and +1.
        if (matches < 2)
        {
            assessment = Result.Bad;
            Storage.Instance.Points++;
        }
        else if (matches == 2)
        {
            assessment = Result.Neutral;
            Storage.Instance.Points += 2;
        }
        else if (matches > 2)
        {
            assessment = Result.Good;
            Storage.Instance.Points += 3;
        }
        
        Debug.Log(Storage.Instance.Points);
        DishTabManager.Instance.ShowDishInfo();
    }
}
