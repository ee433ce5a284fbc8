/*
 * Spawns the visitor prefab for the current level under visitorPos, using level 1 when no Storage
 * exists.
 */
using UnityEngine;

public class VisitorSpawner : MonoBehaviour
{
    [SerializeField] private GameObject[] visitorPrefabs;
    [SerializeField] private Transform visitorPos;

    private void Awake()
    {
        int level = 1;

        if (Storage.Instance != null)
        {
            level = Storage.Instance.GameLevel;
        }

        // Level 1 maps to index 0, so level 4 needs four prefabs.
        Instantiate(visitorPrefabs[level - 1], visitorPos);
    }
}
