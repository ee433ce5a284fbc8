/*
 * Finds a dish's ingredient list by exact name among the serialized dishes.
 */
using System.Collections.Generic;
using UnityEngine;

public class RecipeContainer : MonoBehaviour
{
    [SerializeField] private List<Dish> dishes;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Returns the first match's own list object, or null when no dish name matches.
    /// </summary>
    public List<string> GiveRecipe(string visitorDishName)
    {
        foreach (var dish in dishes)
        {
            if (visitorDishName == dish.dishName)
            {
                return dish.ingredientList;
            }
        }
        return null;
    }
}
