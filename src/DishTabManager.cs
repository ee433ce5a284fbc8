/*
 * Fills the dish tab with the name, description and picture of the result dish for the current
 * visitor and delivery assessment, and lights extra stars for better results. DeliveryChecker
 * calls ShowDishInfo after scoring. DetermineShowedDish picks a list by visitor name and indexes
 * it with the Result value.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DishTabManager : MonoBehaviour
{
    [SerializeField] private Text dishName;
    [SerializeField] private Text description;
    [SerializeField] private Image dishImage;
    /// <summary>
    /// Each list is indexed by (int)Result, so it needs one entry for every Result value the
    /// assessment can take, in enum order.
    /// </summary>
    [SerializeField] private List<ResultDish> knucklesResultDishes;
    [SerializeField] private List<ResultDish> tailsResultDishes;
    [SerializeField] private List<ResultDish> eggmanResultDishes;
    [SerializeField] private List<ResultDish> janitorResultDishes;
    [SerializeField] private GameObject star2;
    [SerializeField] private GameObject star3;

    private static DishTabManager instance;
    private ResultDish showedDish;

    public static DishTabManager Instance => instance;

    void Awake()
    {
        instance = this;
    }

    public void ShowDishInfo()
    {
        DetermineShowedDish();
        
        dishName.text = showedDish.dishName;
        description.text = showedDish.description;
        dishImage.sprite = showedDish.sprite;

        // Assessments at or above Neutral in enum order light the second star and only Good lights
        // the third; this method only turns stars on.
        if (DeliveryChecker.Instance.Assessment >= Result.Neutral)
        {
            star2.SetActive(true);
        }

        if (DeliveryChecker.Instance.Assessment == Result.Good)
        {
            star3.SetActive(true);
        }
    }

    void DetermineShowedDish()
    {
        Visitor visitor = FindObjectOfType<Visitor>();
        int assessment = (int)DeliveryChecker.Instance.Assessment;
        
        // A visitor name not listed here leaves showedDish at its previous value, which is unset
        // on the first call.
        switch (visitor.VisitorName)
        {
            case "Наклз":
                showedDish = knucklesResultDishes[assessment];
                break;

            case "Тейлз":
                showedDish = tailsResultDishes[assessment];
                break;

            case "Доктор Эггман":
                showedDish = eggmanResultDishes[assessment];
                break;

            case "Дворник":
                showedDish = janitorResultDishes[assessment];
                break;
        }
    }
}
