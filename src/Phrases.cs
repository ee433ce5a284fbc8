/*
 * Asset with a speaker name, which has a fixed default, and a list of phrases read by index and
 * count.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "New phrases", menuName = "Scriptable Object/Phrases", order = 1)]
public class Phrases : ScriptableObject
{
    public string speaker = "Кот Биг";

    public List<string> phrases;

    public string this[int index] => phrases[index];
    public int Count => phrases.Count;
}
