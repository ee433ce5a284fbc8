/*
 * Shows Storage's point total once, when the scene starts, in a TextMeshPro label.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ScoreShower : MonoBehaviour
{
    [SerializeField] private TMP_Text score;
    void Start()
    {
        score.text = "Score: " + Storage.Instance.Points.ToString();
    }
}
