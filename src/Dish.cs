/*
 * Asset describing a dish by name, with its ingredient names and sprites.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "New Dish", menuName = "Scriptable Object/Dish", order = 1)]
public class Dish : ScriptableObject
{
    public string dishName;

    public List<string> ingredientList;

    public List<Sprite> ingredientImages;

    /// <summary>
    /// Throws on an index outside ingredientImages, which is not checked against ingredientList.
    /// </summary>
    public Sprite GiveImageOfIngredient(int index)
    {
        return ingredientImages[index];
    }
}
