/*
 * Places ingredient prefabs at random spawn points. It first places one prefab for each recipe
 * ingredient listed by Storage, then adds random fillers until every point is used. Prefabs and
 * points are removed from their lists as they are used, so none is used twice.
 */
using System.Collections.Generic;
using UnityEngine;


public class SpawnPoint : MonoBehaviour
{
    public List<Ingredient> itemList;
    public List<GameObject> spawnPointsList;
    public List<string> recepieItemsList;

    void Start()
    {
        // Needs Storage.TakeDish to have set a dish first, or reading the list throws.
        recepieItemsList = Storage.Instance.GiveIngredientList();
        SpawnIngredients();
    }

    private void SpawnIngredients()
    {
        for (int i = 0; i < recepieItemsList.Count; i++)
        {
            for (int j = 0; j < itemList.Count; j++)
            {
                if (recepieItemsList[i] == itemList[j].itemName)
                {
                    var num = Random.Range(0, spawnPointsList.Count);
                    Instantiate(itemList[j], spawnPointsList[num].transform.position, itemList[j].transform.rotation);
                    // Removing the prefab and point prevents reuse; break is required because j no
                    // longer refers to the same entry after the removal.
                    itemList.Remove(itemList[j]);
                    spawnPointsList.Remove(spawnPointsList[num]);
                    break;
                }
            }
        }
        // Count is read first because the loop shrinks spawnPointsList. The fillers need as many
        // prefabs left as points: 6 points and 3 recipe items leave 3 points that need 3 spare
        // prefabs.
        int count = spawnPointsList.Count;
        for (int i = 0; i < count; i++)
        {
            var itemListNum = Random.Range(0, itemList.Count);
            var num = Random.Range(0, spawnPointsList.Count);
            Instantiate(itemList[itemListNum], spawnPointsList[num].transform.position, itemList[itemListNum].transform.rotation);
            itemList.Remove(itemList[itemListNum]);
            spawnPointsList.Remove(spawnPointsList[num]);
        }
    }
}
