/*
 * Shows the ingredient pictures for a named dish. GetDishName finds each configured Dish with that
 * name and copies one sprite per ingredient into the image slots in order. Cook calls it in scene
 * 1 with the visitor's dish.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class IngredientsController : MonoBehaviour
{
   [SerializeField] private List<Dish> dishes;
   [SerializeField] private Image[] ingredientImages;

   private static IngredientsController instance;

   public static IngredientsController Instance => instance;
   
   void Awake()
   {
      instance = this;
   }

   public void GetDishName(string dishName)
   {
      // The search does not stop at the first match, so with duplicate names the last match's
      // images win.
      foreach (Dish dish in dishes)
      {
         if (dish.dishName == dishName)
         {
            FillIngredientImages(dish);
         }
      }
   }

   void FillIngredientImages(Dish dish)
   {
      // ingredientImages needs at least as many entries as the dish has ingredients; any extra
      // images keep their earlier sprites.
      for (int i = 0; i < dish.ingredientList.Count; i++)
      {
         if (i > dish.ingredientList.Count - 1)
         {
            return;
         }
         
         ingredientImages[i].sprite = dish.GiveImageOfIngredient(i);
      }
   }
}
