using UnityEngine;

/// <summary>
/// Pointer that turns each frame toward person i of the people; total is their count.
/// </summary>
public class Rescuer_Look : MonoBehaviour
{
    public Transform[] people;
    public int i = 0;
    public int total;

    void Start()
    {
        total = people.Length;
    }

    void Update()
    {
        transform.LookAt(people[i]);
    }
}
