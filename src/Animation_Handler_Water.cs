/*
 * Drives one stranded person in a water rescue: a reaction while the player's helicopter is near,
 * then a lift into the carrier, then the payout when the rescue completes. Helidropzone sets
 * pickUp. The next Update parents the person to tBattached and sets moveUp, which raises the
 * carrier every frame. A later Player trigger contact while moveUp is set finishes the rescue. It
 * restores the camera follow, the controls and the brakes, resets the carrier and deactivates both
 * the carrier's parent and the person.
 */
using UnityEngine;
using System.Collections;

public class Animation_Handler_Water : MonoBehaviour
{

    /// <summary>
    /// Set from outside by Helidropzone and read on the next Update, which clears it again.
    /// </summary>
    public bool pickUp;
    GameObject player;
    public bool Inrange;
    public bool lift = false;
    public GameObject tBattached;
    public GameObject carrier;
    /// <summary>
    /// Stays true from pickup until the rescue finishes. While true, the carrier keeps rising and a
    /// Player trigger contact completes the rescue.
    /// </summary>
    public bool moveUp = false;
    public GameObject mainController;
    public GameObject helicopterObject;
    SmoothFollow jsScript;

    public GameObject altiCal; 

    public RescueCount rescue;

    public GameObject redBlip;
    public timer tm;
    public Rescuer_Look arhandler;
    public GameObject four;

	/// <summary>
	/// Guards the Level11 popup so it appears only on this person's first contact.
	/// </summary>
	public int count=0;
	/// <summary>
	/// Guards the scoreboard animation and sound so they play at most once per person.
	/// </summary>
	public int count2=0;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
           
            player = other.gameObject;
            Inrange = true;
            Animation anim = GetComponent<Animation>();
            anim.CrossFade("applause3");

            // Runs only on the first contact in the scene named Level11. It shows four and starts
            // dfour, which hides it again seven seconds later.
            if (Application.loadedLevelName == "Level11" && count == 0)
            {
                four.SetActive(true);
                StartCoroutine("dfour");
                count++;
            }

        }
        // Runs after the block above in the same call, so a completing contact also cross-fades to
        // applause3 first.
        if (moveUp && other.gameObject.tag=="Player")
        {
            rescue.ResuedPeople++;
            redBlip.SetActive(false);
			if(count2==0)
			{
				GameObject.FindGameObjectWithTag("ScoreBoard").GetComponent<Animation>().CrossFade("ScoreBox");
				GameObject.FindGameObjectWithTag("ScoreBoard").GetComponent<AudioSource>().Play();
				count2++; 
			}
            // Adds a flat 20 to the saved Earning value, so 100 becomes 120.
            PlayerPrefs.SetInt("Earning", PlayerPrefs.GetInt("Earning") + 20);


            // Advances arhandler.i but stops at total-1. With total 3, i goes 0, 1, 2 and then
            // stays at 2.
            if (arhandler.i!=arhandler.total-1)
            {
                arhandler.i=arhandler.i+1;
            }
            // Looked up by name on each completion. The follow goes back to its temp target and is
            // marked ready, a flag that Gameinterfacecontroller.Update also checks.
            jsScript = GameObject.Find("heck").GetComponent<SmoothFollow>();
          
            jsScript.target = jsScript.temp;
            jsScript.ready = true;
            tm.IncreaseTime();
            altiCal.GetComponent<Altitude_Calculator>().cameraRotation = false;
            PlayerPrefs.SetFloat("camera", 0.0f);
            PlayerPrefs.SetFloat("camHeight", 11.10f);
            mainController.SetActive(true);
            // Passes true to functionBrakes, reversing the false that Helidropzone passed when
            // pickup began.
            helicopterObject.GetComponent<Helicopter_Physics>().functionBrakes(true);
            moveUp = false;
            // Puts the carrier back at its fixed local rest position before hiding its parent, so
            // the next activation starts from there.
            carrier.transform.localPosition = new Vector3(0.4000411f, -9.849998f, -0.3399564f);
            carrier.transform.parent.gameObject.SetActive(false);
            // Deactivating this object stops its Update and trigger callbacks, so each person
            // completes only once.
            gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// Cross-fades to run_panik whenever the player's collider leaves the trigger.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            
            Animation anim = GetComponent<Animation>();

            anim.CrossFade("run_panik");
            
        }
    }
    IEnumerator resize()
    {
        yield return new WaitForSeconds(1.5f);
        GameObject.FindGameObjectWithTag("ScoreBoard").transform.localScale -= new Vector3(1e+10f, 1e+9f, 1e+9f);
    }

	
	/// <summary>
	/// Waits in scaled time, so a pause that sets Time.timeScale to 0 also delays hiding four.
	/// </summary>
	IEnumerator dfour()
	{
		yield return new WaitForSeconds(7.0f);
		four.SetActive(false);
		StopCoroutine("dfour");
	}
	
	
    /// <summary>
    /// The pickUp block runs once per request. Because it sets moveUp in the same call, the lift
    /// starts in that same frame.
    /// </summary>
    private void Update()
    {
        if (pickUp == true)
        {
            transform.parent = tBattached.transform;
            lift = true;
            gameObject.GetComponent<Animation>().Stop();
            // After reparenting, zero local position and rotation snap the person exactly onto
            // tBattached.
            gameObject.transform.localPosition = Vector3.zero;
            transform.localRotation = Quaternion.identity;
            pickUp = false;
            moveUp = true;
            // Once the person is attached, the sphere collider is switched off and the capsule
            // collider switched on.
            gameObject.GetComponent<SphereCollider>().enabled = false;
            gameObject.GetComponent<CapsuleCollider>().enabled = true;
        }
        if (moveUp == true)
        {
            
            // -Vector3.down points up, so the carrier climbs 1.5 units per second, about 0.025 per
            // frame at 60 fps. It climbs only while its world y is above -9.849998.
            if (carrier.transform.position.y > -9.849998f)
            {
                carrier.transform.Translate(-Vector3.down * Time.deltaTime * 1.5f);
            }
        }
    }


}
