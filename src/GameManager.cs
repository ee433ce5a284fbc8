/*
 * Holds the player's display name used in dialogue and loads the scene with build index 1 when
 * ChangeLevel is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// This is only a default; a value set in the inspector overrides it.
    /// </summary>
    [SerializeField] private string playersName = "Соник";
    
    private static GameManager instance;

    public static GameManager Instance => instance;

    public string PlayersName => playersName;

    void Awake()
    {
        instance = this;
    }

    public void ChangeLevel()
    {
        SceneManager.LoadScene(1);
    }
}
