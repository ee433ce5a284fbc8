/*
 * Per-slot occupied flags and slot objects, filled in order by Ingredient pickups.
 */
using System.Collections.Generic;
using UnityEngine;

public class Inventory : MonoBehaviour
{
    public bool[] isFool;
    public GameObject[] slots;

    public List<string> itemList;
}
