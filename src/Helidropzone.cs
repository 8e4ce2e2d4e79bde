/*
 * When the player enters, deactivates the zone's parent so the drop-off fires once. It sets pickUp
 * on each person in peoples for their Update to consume, releases the brakes, clears the camera
 * follow's ready flag and hides the joypad.
 */
using UnityEngine;

public class Helidropzone : MonoBehaviour {
    public GameObject[] peoples;

    public GameObject physicsEngine;
    public GameObject joypad;
    public SmoothFollow scr;
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            gameObject.transform.parent.gameObject.SetActive(false);
            // Brakes, camera and joypad are set again for every person. With an empty peoples
            // array none of them change, but the zone is still deactivated.
            for(int i=0;i< peoples.Length;i++)
            {
                peoples[i].GetComponent<Animation_Handler_Water>().pickUp = true;
                physicsEngine.GetComponent<Helicopter_Physics>().functionBrakes(false);
                scr.ready = false;
                joypad.SetActive(false);
                peoples[i].GetComponent<Animation>().CrossFade("walk_panik");
            }
            
            
        }
    }
}
