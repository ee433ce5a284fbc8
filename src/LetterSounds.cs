/*
 * Asset holding a named pack of audio clips, read through an indexer and a count that both forward
 * to the list.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "New letter sounds", menuName = "Scriptable Object/LetterSounds", order = 1)]
public class LetterSounds : ScriptableObject
{
    public string packName;

    public List<AudioClip> sounds;

    public AudioClip this[int index] => sounds[index];
    public int Count => sounds.Count;
}
