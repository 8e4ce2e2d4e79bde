using UnityEngine;

/// <summary>
/// Launches a copy of its guided missile from here, turned toward target, with its sound.
/// </summary>
public class csGuidedSystem : MonoBehaviour
{
    public GameObject guidedMissile;
    public Transform target;

    public void touchCall()
    {
        GameObject launched = Instantiate(guidedMissile, transform.position, transform.rotation);
        launched.transform.LookAt(target);
        GetComponent<AudioSource>().Play();
    }
}
