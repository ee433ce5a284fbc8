/*
 * Advances the level counter kept in Storage and picks the next scene through UIManager; in the
 * scene with build index 0 it resets the level and points instead.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelChanger : MonoBehaviour
{
    private void Awake()
    {
        if (SceneManager.GetActiveScene().buildIndex == 0)
        {
            SetFirstLevel();
        }
    }

    public void SetNextLevel()
    {
        // Levels run from 1 to 4; once at 4, the final scene loads and the level is not raised.
        if (Storage.Instance.GameLevel < 4)
        {
            Storage.Instance.GameLevel += 1;
            UIManager.Instance.LoadOrderScene();
        }
        else
        {
            UIManager.Instance.LoadFinalScene();
        }
    }

    private void SetFirstLevel()
    {
        // FindObjectOfType works even if Storage's Awake has not yet set Storage.Instance.
        Storage st = FindObjectOfType<Storage>();
        if (st != null)
        {
            st.GameLevel = 1;
            st.Points = 0;
        }
    }
}
