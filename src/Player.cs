using UnityEngine;

public class Player : MonoBehaviour
{
    Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Only logs; nothing else happens when the game ends here.
    /// </summary>
    public void endGame()
    {
        Debug.Log("end");
    }
}
