/*
 * Singleton kept across scene loads that holds the level, the points, the collected item names and
 * the dish taken from the current Visitor. The first instance survives; any later copy destroys
 * itself in Awake.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Storage : MonoBehaviour
{
    public List<string> collectedItems;
    /// <summary>
    /// Starts at 1; LevelChanger resets it to 1 in scene 0 and raises it to at most 4.
    /// </summary>
    private int gameLevel = 1;
    
    private static Storage instance;
    public static Storage Instance => instance;

    private Dish dish;

    private void Awake()
    {
        if(instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }
    // Start is called before the first frame update
    void Start()
    {
        Debug.Log("Storage.Start()");
    }

    /// <summary>
    /// Throws if TakeDish has not yet found a visitor, since dish is then still null.
    /// </summary>
    public List<string> GiveIngredientList()
    {
        return dish.ingredientList;
    }

    public int GameLevel { get => gameLevel; set => gameLevel = value; }
    public void RemoveCollectedItems() 
    {
        if (collectedItems != null)
            collectedItems.Clear();
    }

    public int points = 0;

    public void TakeDish()
    {
        Debug.Log("TakeDish()");
        // Takes the dish from the first Visitor found; if there is none, the previous dish is
        // kept.
        var visitor = FindObjectOfType<Visitor>();
        if (visitor != null)
            dish = visitor.Dish;
    }

    public int Points { get => points; set => points = value; }
}
