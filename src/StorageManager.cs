/*
 * On scene start, clears Storage's collected items, then takes the dish from the scene's visitor.
 */
using UnityEngine;

public class StorageManager : MonoBehaviour
{
    void Start()
    {
        Storage.Instance.RemoveCollectedItems();
        Storage.Instance.TakeDish();
    }
}
