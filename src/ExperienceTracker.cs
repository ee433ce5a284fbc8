/*
 * Counts fragments and turns every five into one experience point, which SpendExpPoint takes away
 * one at a time.
 */
using UnityEngine;

public class ExperienceTracker : MonoBehaviour
{
    private int limitFragmentCount = 5;
    private static ExperienceTracker instance;
    private int plLevel;
    private int fragmentCount;
    private int expPointCount;

    public static ExperienceTracker Instance => instance;

    void Awake()
    {
        instance = this;   
    }

    public void AddFragment()
    {
        fragmentCount++;
        Debug.Log("Fragment added");

        // The fifth fragment grants a point and the count restarts at 0.
        if (fragmentCount > limitFragmentCount-1)
        {
            expPointCount++;
            fragmentCount = 0;
        }
    }

    public void SpendExpPoint()
    {
        expPointCount--;
    }
  
}
