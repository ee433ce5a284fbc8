/*
 * Loads a scene by build index at once, without UIManager's fade, or quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneChanger : MonoBehaviour
{
    public void ChangeScene(int sceneNum)
    {
        SceneManager.LoadScene(sceneNum);
    }

    public void Exit()
    {
        Application.Quit();
    }
}
