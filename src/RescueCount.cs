using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows how many people are rescued on its Text.
/// </summary>
public class RescueCount : MonoBehaviour
{
    public int ResuedPeople = 0;

    void Update()
    {
        GetComponent<Text>().text = ResuedPeople.ToString();
    }
}
