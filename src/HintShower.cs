/*
 * Shows a hint object four seconds after start and hides it the first time Space is pressed while
 * it is visible.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HintShower : MonoBehaviour
{
    [SerializeField] private GameObject hint;
   
    void Start()
    {
        StartCoroutine(ShowHint());
    }

    void Update()
    {
        // Because of the activeInHierarchy check, Space presses before the hint appears do
        // nothing.
        if (hint.activeInHierarchy && Input.GetKeyDown(KeyCode.Space))
        {
            hint.SetActive(false);
        }
    }
    
    IEnumerator ShowHint()
    {
        yield return new WaitForSeconds(4f);
        
        hint.SetActive(true);
    }
}
