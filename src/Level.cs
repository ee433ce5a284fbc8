/*
 * Asset that only stores a level number set in the editor.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Level", menuName = "Scriptable Object/Level", order = 1)]
public class Level : ScriptableObject
{
    public int levelNumber;
}
