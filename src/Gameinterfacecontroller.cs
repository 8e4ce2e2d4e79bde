/*
 * Runs the in-flight HUD. It picks the helicopter from the saved Heli Selection and keeps the
 * controls hidden until the camera follow reports ready. Level1 then runs an intro before the
 * power-up slider appears. Raising that slider to 1 in Onpowerchanged spins up the blades, fades
 * the body material and enables the controls. The pause and help dialogs hide the HUD and weapons
 * and set Time.timeScale to 0, and their close methods restore it. Heli Selection minus one
 * indexes helicopters, mat, mat2, crossHair, machineGun, rocket and guided alike.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Gameinterfacecontroller : MonoBehaviour
{
    public GameObject joypad, pausepad, pauseDialog, pauseButton;
    public GameObject map;

    public timer time;
    /// <summary>
    /// Intro step counter read by Update. On Level1 it moves from 0 to 3 as the dialogs finish; on
    /// other levels it goes from 0 to 1 on the first ready frame.
    /// </summary>
    public int count=0;
    public SmoothFollow jsScript;
    /// <summary>
    /// True while the pause or help dialog is open. Update then skips the intro logic and keeps the
    /// controls disabled every frame.
    /// </summary>
    public bool pauseDialogs;
    public GameObject howTofly, legends, one;

    //for power up starts

    public GameObject HeliPowerUpSlider;
    public GameObject Skip;
    public GameObject[] rings;

    public AudioSource[] clips;

    /// <summary>
    /// Indexed by selection minus one. As power rises, Onpowerchanged lowers the alpha of mat and
    /// raises the alpha of mat2.
    /// </summary>
    public Material[] mat;
    public Material[] mat2;

    /// <summary>
    /// Makes Update show Skip only the first time it takes the not-ready branch.
    /// </summary>
    public int sk2 = 0;

    /// <summary>
    /// Holds the most recent slider value passed to Onpowerchanged.
    /// </summary>
    public float lastValue = 0f;

    //weapon controller

    public csGun[] machineGun;

    //fire System

    public bool machineFire = false;
    /// <summary>
    /// Static, so a single value is shared by every instance; enableGameDialog flips it on each
    /// pause.
    /// </summary>
    static bool addFlag = true;


    // Guided System
	public csGun[] rocket;
    
    public csGuidedSystem[] guided;
    public GameObject gun, missile, guidedsystem, xsymbol;

    //Weapon and ammo

    public GameObject guns, missiles, gmissiles;

    //roster
	public int ammoRoster = 1;

    //missile limits
    public int lmissileCount = 12, lgmissileCount;


    //help Dialog
    public GameObject help, nhlp, phlp, back;
    int ncount = 0;



    //Swap Heli
    public GameObject[] helicopters;
    /// <summary>
    /// One crosshair per helicopter, shown and hidden at index selection minus one.
    /// </summary>
    public GameObject[] crossHair;
    public GameObject addIcon;
    public GameObject pauseBackground;
    GameObject pause;


    //For Friteken Time Power Up

    public GameObject SaveMe;

    public Font font;
    public Sprite pauseImage;
    
    void OnApplicationFocus(bool focusStatus)
    {
    }
    void Awake()
	{
        pauseImage = Resources.Load("UI/PAUSED", typeof(Sprite)) as Sprite;
        pauseDialog.GetComponent<Image>().sprite = pauseImage;

        font = Resources.Load("Font/perfect_dark") as Font;
        // FindGameObjectWithTag only finds active objects, so the Save Me object must start
        // active. It is hidden right after the lookup.
        SaveMe = GameObject.FindGameObjectWithTag("Save Me");
        SaveMe.SetActive(false);
        PlayerPrefs.SetInt("LocalRetry", 1);
        // Controls start hidden. Update keeps them hidden until the slider reaches 1 and
        // enableGameControls runs.
        disableGameControls();

        // Selection defaults to 1 when unset and 2 picks the second helicopter. Any other value,
        // such as 3 or 0, falls to the third.
        if (PlayerPrefs.GetInt("Heli Selection",1)==1)
        {
            helicopters[0].SetActive(true);
            // Joins the first child of the helicopter's parent to the chosen helicopter's
            // Rigidbody through its HingeJoint.
            helicopters[0].transform.parent.GetChild(0).GetComponent<HingeJoint>().connectedBody = helicopters[0].GetComponent<Rigidbody>();
            // Blade clips are frozen at speed 0 until Onpowerchanged raises them with the slider.
            GameObject.FindGameObjectWithTag("blades").GetComponent<Animation>()["topBlades4th"].speed = 0f;
            GameObject.FindGameObjectWithTag("bblades").GetComponent<Animation>()["backBlades4th"].speed = 0f;

            // Body material starts fully opaque and mat2 fully transparent; Onpowerchanged moves
            // both the other way.
            mat[0].SetColor("_Color", new Color(mat[0].color.r, mat[0].color.g, mat[0].color.b, 1.0f));
            mat2[0].SetColor("_Color", new Color(mat2[0].color.r, mat2[0].color.g, mat2[0].color.b, 0.0f));
        }
        else if (PlayerPrefs.GetInt("Heli Selection",1)==2)
        {
            helicopters[1].SetActive(true);
            helicopters[1].transform.parent.GetChild(0).GetComponent<HingeJoint>().connectedBody = helicopters[1].GetComponent<Rigidbody>();
            GameObject.FindGameObjectWithTag("blades").GetComponent<Animation>()["top_blades_2nd Heli"].speed = 0f;
            GameObject.FindGameObjectWithTag("bblades").GetComponent<Animation>()["tail_2nd Helicopter"].speed = 0f;

            mat[1].SetColor("_Color", new Color(mat[1].color.r, mat[1].color.g, mat[1].color.b, 1.0f));
            mat2[1].SetColor("_Color", new Color(mat2[1].color.r, mat2[1].color.g, mat2[1].color.b, 0.0f));
        }
        else
        {
            helicopters[2].SetActive(true);
            helicopters[2].transform.parent.GetChild(0).GetComponent<HingeJoint>().connectedBody = helicopters[2].GetComponent<Rigidbody>();
            // The third helicopter reuses the blade clip names of the second.
            GameObject.FindGameObjectWithTag("blades").GetComponent<Animation>()["top_blades_2nd Heli"].speed = 0f;
            GameObject.FindGameObjectWithTag("bblades").GetComponent<Animation>()["tail_2nd Helicopter"].speed = 0f;

            mat[2].SetColor("_Color", new Color(mat[2].color.r, mat[2].color.g, mat[2].color.b, 1.0f));
            mat2[2].SetColor("_Color", new Color(mat2[2].color.r, mat2[2].color.g, mat2[2].color.b, 0.0f));
        }
        //missile Limit display
		missiles.transform.GetChild(0).GetComponent<Text>().text=lmissileCount.ToString("D2");
       
        //gmissile limit display
        	gmissiles.transform.GetChild(0).GetComponent<Text>().text=lgmissileCount.ToString("D2");
		
	}
	void Update () {

        

        // Intro logic runs only once the camera follow is ready and no dialog is open.
        if (jsScript.ready == true && pauseDialogs == false)
        {
            Skip.SetActive(false);
            if (Application.loadedLevelName == "Level1")
            {
                // On Level1, count 2 means both intro dialogs have finished. The slider appears,
                // the rings are hidden, and count moves to 3, so nothing in this branch fires
                // again.
                if (count == 2)
                {
                    Debug.Log("update count = 2调用");
                    enablePowerUpSlider();
                    for (int i = 0; i < rings.Length; i++)
                    {
                        rings[i].SetActive(false);
                    }
                    count++;
                }
                else
                {
                    // These StartCoroutine calls repeat on every frame that count stays at 0 or 1.
                    // htf and delay are what move count forward.
                    if (count == 0)
                    {

                        StartCoroutine("htf");
                    }
                    if (count == 1)
                    {
                        StartCoroutine("lngds");
                    }
                }
            }
            else
            {
                // Other levels skip the dialogs: the first ready frame shows the slider and hides
                // the rings, and count 1 stops repeats.
                if (count == 0)
                {
                    enablePowerUpSlider();
                    Debug.Log("update count = 0调用");
                    for (int i = 0; i < rings.Length; i++)
                    {
                        rings[i].SetActive(false);
                    }
                    count++;
                }
            }
        
        }
        else
        {
            // While not ready or paused, Skip is shown once via sk2 and the controls are switched
            // off every frame.
            if (sk2 == 0)
            {
                Skip.SetActive(true);
                sk2++;
            }
            disableGameControls();
        }

        if (machineFire == true)
        {
			// While fire is held, WeaponFire runs every frame on the selected helicopter's gun, so
			// selection 2 uses machineGun[1].
			machineGun[PlayerPrefs.GetInt("Heli Selection",1)-1].WeaponFire();
        }
		
	}
    
    /// <summary>
    /// Plays the how-to dialog for three seconds of scaled time, hides it, moves count to 1 and
    /// hands over to lngds.
    /// </summary>
    IEnumerator htf()
    {
        howTofly.GetComponent<Animation>().CrossFade("bigDialogAnimations");
        yield return new WaitForSeconds(3.0f);

        howTofly.SetActive(false);
        count++;
        StartCoroutine("lngds");
        StopCoroutine("htf");
    }
    /// <summary>
    /// Plays the legend dialog for three seconds, hides it and starts delay. One second later delay
    /// moves count on, so on Level1 count goes 0, then 1, then 2.
    /// </summary>
    IEnumerator lngds()
    {
        legends.GetComponent<Animation>().CrossFade("bigDialogAnimations");
        yield return new WaitForSeconds(3.0f);

        legends.SetActive(false);
        StartCoroutine("delay");
        StopCoroutine("lngds");
    }
    IEnumerator delay()
    {
        yield return new WaitForSeconds(1.0f);
        
        count++;
        Debug.Log("delay调用");
        StopCoroutine("delay");

    }

    /// <summary>
    /// Sets the follow's skiper flag, hides Skip and starts the intro dialogs immediately.
    /// </summary>
    public void skip()
    {
        jsScript.skiper = true;
        Skip.SetActive(false);
        StartCoroutine("htf");
       
    }

    //----------------------------------------------------

   public void enablePowerUpSlider()
    {
        HeliPowerUpSlider.SetActive(true);

    }
	
	public void disablePowerUpSlider()
    {
        HeliPowerUpSlider.SetActive(false);
    }

    //---------------------------------------
    public void enableGameControls()
    {
		joypad.SetActive (true);

        // Finds the helicopter by object name and child path, then points its Helicopter_Physics
        // at the joypad's Values child, which was just activated.
        GameObject.Find("Final Heli Prefab Finals").transform.Find("ParentHingeJoint").GetComponent<Helicopter_Physics>().mwogController = joypad.transform.Find("Values").gameObject;

        pausepad.SetActive(true);
        pauseButton.SetActive(true);
        time.status = true;

        //enabling GunScript
        gun.SetActive(true);
        guns.SetActive(true);

        // Gated by build index: index 7 shows neither launcher, 8 to 17 show only missiles, and 18
        // and above show both.
        if (Application.loadedLevel >= 8)
        {
            missiles.SetActive(true);
        }
        else
        {
            missiles.SetActive(false);
        }

        if (Application.loadedLevel >= 18)
        {
            gmissiles.SetActive(true);
        }
        else
        {
            gmissiles.SetActive(false);
        }
		// All three branches do the same thing: show crossHair at selection minus one.
		if(PlayerPrefs.GetInt("Heli Selection",1)==1)
		{
			crossHair[PlayerPrefs.GetInt("Heli Selection",1)-1].SetActive(true);

		}
		else if(PlayerPrefs.GetInt("Heli Selection",1)==2)
		{
			crossHair[PlayerPrefs.GetInt("Heli Selection",1)-1].SetActive(true);
		}
		else
		{
			crossHair[PlayerPrefs.GetInt("Heli Selection",1)-1].SetActive(true);
		}
		
		help.SetActive (true);

        if (Application.loadedLevelName=="Level6" || Application.loadedLevelName=="Level16")
        {
            if (ncount == 0) {
                    ncount++;
                }
        }
    }

    /// <summary>
    /// Hides every control and HUD weapon and stops the timer's status. Awake calls it once, and
    /// Update calls it every frame while not ready or paused.
    /// </summary>
    public void disableGameControls()
    {

		joypad.SetActive (false);
        pausepad.SetActive(false);
        time.status = false;
        pauseButton.SetActive(false);
        gun.SetActive(false);
        guns.SetActive(false);
        missiles.SetActive(false);
        gmissiles.SetActive(false);

        if (PlayerPrefs.GetInt("Heli Selection",1)==1)
        {
            crossHair[PlayerPrefs.GetInt("Heli Selection",1)-1].SetActive(false);
          
        }
        else if (PlayerPrefs.GetInt("Heli Selection",1)==2)
        {
            crossHair[PlayerPrefs.GetInt("Heli Selection",1)-1].SetActive(false);

        }
        else
        {
            crossHair[PlayerPrefs.GetInt("Heli Selection",1)-1].SetActive(false);
        }
        help.SetActive(false);
    }

    public void enableGameDialog()
    {
		// Toggles the shared addFlag on every call: true becomes false and false becomes true.
		if(addFlag)
		{
			addFlag=false;
		}
		else
		{
			addFlag=true;
		}

        // addIcon may be left unassigned; when it is null it is simply skipped.
        if(addIcon!=null)
        {
            addIcon.SetActive(true);
        }

        pauseBackground.SetActive(true);
		

        pauseDialogs = true;
        joypad.SetActive(false);
        pausepad.SetActive(false);
        pauseDialog.SetActive(true);
        Skip.SetActive(false);

        pauseButton.SetActive(false);
        if (PlayerPrefs.GetInt("Heli Selection",1)==1)
        {
            crossHair[PlayerPrefs.GetInt("Heli Selection",1)-1].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Heli Selection",1)==2)
        {
            crossHair[PlayerPrefs.GetInt("Heli Selection",1)-1].SetActive(false);
        }
        else
        {
            crossHair[PlayerPrefs.GetInt("Heli Selection",1)-1].SetActive(false);
        }

        // xsymbol is found here by the clone tag and reused by disableGameDialog, so an open
        // method has to run before the matching close.
        xsymbol = GameObject.FindGameObjectWithTag("clone");
        xsymbol.SetActive(false);
        gun.SetActive(false);

        guns.SetActive(false);
        missiles.SetActive(false);
        gmissiles.SetActive(false);
        help.SetActive(false);
        // Hides only the active weapon's object, without the switch animation, so weaponEnabler
        // can show the same one on resume.
        weaponDisabler();
        for (int i = 0; i < clips.Length; i++)
        {
            clips[i].Pause();
        }
        // Setting timeScale to 0 freezes scaled time, so WaitForSeconds coroutines and
        // Time.deltaTime motion stop until a close method sets it back to 1.
        Time.timeScale = 0;
    }
    public void disableGameDialog()
    {

		if(addIcon!=null)
		{
           addIcon.SetActive(false);

        }
        pauseBackground.SetActive(false);


        pauseDialogs = false;
        joypad.SetActive(true);
        pausepad.SetActive(true);
        pauseButton.SetActive(true);
        pauseDialog.SetActive(false);
        if (PlayerPrefs.GetInt("Heli Selection",1)==1)
        {
            crossHair[PlayerPrefs.GetInt("Heli Selection",1)-1].SetActive(true);
        }
        else if(PlayerPrefs.GetInt("Heli Selection",1)==2)
        {
            crossHair[PlayerPrefs.GetInt("Heli Selection",1)-1].SetActive(true);
        }
        else
        {
            crossHair[PlayerPrefs.GetInt("Heli Selection",1)-1].SetActive(true);
        }
        Skip.SetActive(false);
        // Uses the reference stored by enableGameDialog or enableHelpDialog.
        xsymbol.SetActive(true);
        gun.SetActive(true);
        help.SetActive(true);
        guns.SetActive(true);
		print(Application.loadedLevel);
        // Restores launchers with the same build-index thresholds as enableGameControls: 8 for
        // missiles, 18 for guided missiles.
        if (Application.loadedLevel >= 8)
        {
            missiles.SetActive(true);
        }
        else
        {
            missiles.SetActive(false);
        }
        if (Application.loadedLevel >= 18)
        {
            gmissiles.SetActive(true);
        }
        else
        {
            gmissiles.SetActive(false);
        }

        weaponEnabler();
        for (int i = 0; i < clips.Length; i++)
        {
            clips[i].Play();
        }
        time.status = true;
        Time.timeScale = 1;
    }
    /// <summary>
    /// Tears the HUD down as the pause dialog does, then opens a two-page help view on the how-to
    /// page. The back button's label, font and alignment are set in code.
    /// </summary>
    public void enableHelpDialog()
    {
        pauseDialogs = true;
        joypad.SetActive(false);
        pausepad.SetActive(false);
        nhlp.SetActive(true);
        phlp.SetActive(true);

        back.SetActive(true);
        Text bButton = back.transform.GetChild(0).GetComponent<Text>();
        bButton.text = "返回";
        bButton.font = font;
        bButton.alignment = TextAnchor.MiddleCenter;

        Skip.SetActive(false);

        pauseButton.SetActive(false);

        if (PlayerPrefs.GetInt("Heli Selection",1)==1)
        {
            crossHair[PlayerPrefs.GetInt("Heli Selection",1)-1].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Heli Selection",1 )==2)
        {
            crossHair[PlayerPrefs.GetInt("Heli Selection",1)-1].SetActive(false);
        }
        else
        {
            crossHair[PlayerPrefs.GetInt("Heli Selection",1)-1].SetActive(false);
        }
        help.SetActive(false);
        xsymbol = GameObject.FindGameObjectWithTag("clone");
        xsymbol.SetActive(false);
        gun.SetActive(false);
        guns.SetActive(false);
        missiles.SetActive(false);
        gmissiles.SetActive(false);
        weaponDisabler();
        for (int i = 0; i < clips.Length; i++)
        {
            clips[i].Pause();
        }
        // Places the two pages at fixed local heights, 18 and 24, before showing the first one.
        howTofly.transform.localPosition = new Vector3(0, 18, 0);
        legends.transform.localPosition = new Vector3(0, 24, 0);
        howTofly.SetActive(true);
        nhlp.SetActive(true);
        // On the first page only the next button shows; nextHelp and preHelp swap the pages and
        // the buttons.
        phlp.SetActive(false);
        Time.timeScale = 0;
    }
    public void disableHelpDialog()
    {

        // howTofly and legends are also the intro dialogs, so closing help hides both regardless
        // of where the intro was.
        howTofly.SetActive(false);
        legends.SetActive(false);

       


        pauseDialogs = false;
        joypad.SetActive(true);
        pausepad.SetActive(true);
        pauseButton.SetActive(true);
        nhlp.SetActive(false);
        phlp.SetActive(false);
        back.SetActive(false);
        if (PlayerPrefs.GetInt("Heli Selection",1)==1)
        {
            crossHair[PlayerPrefs.GetInt("Heli Selection",1)-1].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Heli Selection",1)==2)
        {
            crossHair[PlayerPrefs.GetInt("Heli Selection",1)-1].SetActive(true);
        }
        else
        {
            crossHair[PlayerPrefs.GetInt("Heli Selection",1)-1].SetActive(true);
        }
        Skip.SetActive(false);
        xsymbol.SetActive(true);
        gun.SetActive(true);
        guns.SetActive(true);
        help.SetActive(true);
        // Same thresholds as enableGameControls, written as boolean expressions.
        missiles.SetActive(Application.loadedLevel >= 8);
        gmissiles.SetActive(Application.loadedLevel >= 18);

        weaponEnabler();
        for (int i = 0; i < clips.Length; i++)
        {
            clips[i].Play();
        }
        time.status = true;
        Time.timeScale = 1;
    }
    public void nextHelp()
    {
        howTofly.SetActive(false);
        legends.SetActive(true);
        nhlp.SetActive(false);
        phlp.SetActive(true);
    }
    public void preHelp()
    {
        legends.SetActive(false);
        howTofly.SetActive(true);
        nhlp.SetActive(true);
        phlp.SetActive(false);
    }

    public void loadMainMenu()
    {
        // Time.timeScale carries across scene loads, so it is reset to 1 first; otherwise leaving
        // from the pause menu would open the next scene frozen.
        Time.timeScale = 1.0f;
        Application.LoadLevel("Main Menu");
    }
    public void restartLevel()
    {
        Time.timeScale = 1.0f;
        Application.LoadLevel(Application.loadedLevelName);
    }

    // Fritaken Time Power up Section

   

    public void Onpowerchanged(float value)
    {

        // Only a value of exactly 1 hides the slider and enables the controls. The blade, fade and
        // pitch updates below still run for that value.
        if (value == 1)
        {
            disablePowerUpSlider();
            enableGameControls();
        }

        if (PlayerPrefs.GetInt("Heli Selection",1)==1)
        {
            // Blade clip speed equals value, so 0.5 plays the clips at half speed.
            GameObject.FindGameObjectWithTag("blades").GetComponent<Animation>()["topBlades4th"].speed = value;
            GameObject.FindGameObjectWithTag("bblades").GetComponent<Animation>()["backBlades4th"].speed = value;
            // Switches the shader to Transparent/Diffuse on every call so the alpha changes take
            // effect.
            mat[0].shader = Shader.Find("Transparent/Diffuse");
            // Fades the body out as power rises: value 0.3 gives alpha 0.7.
            mat[0].SetColor("_Color", new Color(mat[0].color.r, mat[0].color.g, mat[0].color.b, 1.0f - value));

            // mat2 alpha is half the value: 0.3 gives 0.15 and 1 gives 0.5.
            mat2[0].SetColor("_Color", new Color(mat2[0].color.r, mat2[0].color.g, mat2[0].color.b, (value / 2)));


        }
        else if (PlayerPrefs.GetInt("Heli Selection",1)==2)
        {
            GameObject.FindGameObjectWithTag("blades").GetComponent<Animation>()["top_blades_2nd Heli"].speed = value;
            GameObject.FindGameObjectWithTag("bblades").GetComponent<Animation>()["tail_2nd Helicopter"].speed = value;
            mat[1].shader = Shader.Find("Transparent/Diffuse");
            mat[1].SetColor("_Color", new Color(mat[1].color.r, mat[1].color.g, mat[1].color.b, 1.0f - value));

            mat2[1].SetColor("_Color", new Color(mat2[1].color.r, mat2[1].color.g, mat2[1].color.b, (value / 2)));

        }
        else
        {
            GameObject.FindGameObjectWithTag("blades").GetComponent<Animation>()["top_blades_2nd Heli"].speed = value;
            GameObject.FindGameObjectWithTag("bblades").GetComponent<Animation>()["tail_2nd Helicopter"].speed = value;
            mat[2].shader = Shader.Find("Transparent/Diffuse");
            mat[2].SetColor("_Color", new Color(mat[2].color.r, mat[2].color.g, mat[2].color.b, 1.0f - value));

            mat2[2].SetColor("_Color", new Color(mat2[2].color.r, mat2[2].color.g, mat2[2].color.b, (value / 2)));
        }
        // Engine sound pitch equals value, rising with the slider up to 1.
        GameObject.FindGameObjectWithTag("Heli").GetComponent<AudioSource>().pitch = value;

        lastValue = value;
    }

    //weapon section

    public void fireMachineGun()
    {
        // Read by Update, which fires the machine gun every frame while this stays true.
        machineFire = true;
    }

    public void stopMachineGun()
    {
        machineFire = false;
    }

    public void fireMissile()
    {
        // Each shot spends one missile and redraws the counter, so 12 shows "11" and 1 shows "00".
        // At 0 the missile object's sound plays instead of a shot.
        if(lmissileCount!=0)
        {
			rocket[PlayerPrefs.GetInt("Heli Selection",1)-1].WeaponFire();
            lmissileCount-=1;
			missiles.transform.GetChild(0).GetComponent<Text>().text=lmissileCount.ToString("D2");
		}
		else
		{
			missile.GetComponent<AudioSource>().Play();
		}
		
    }

    public void fireGuidedMissile()
    {
        // Same as fireMissile for guided missiles. lgmissileCount has no initializer, so it starts
        // at 0 unless set in the Inspector, and then only the sound plays.
        if(lgmissileCount!=0)
        {
			guided[PlayerPrefs.GetInt("Heli Selection",1)-1].touchCall();
            lgmissileCount-=1;
			gmissiles.transform.GetChild(0).GetComponent<Text>().text=lgmissileCount.ToString("D2");
		}
		else
		{
            guidedsystem.GetComponent<AudioSource>().Play();
		}
		
    }

    public void selectGun()
    {
        weaponManager(1);
    }

    public void selectMissile()
    {
        weaponManager(2);
    }
    public void selectGmissile()
    {
        weaponManager(3);
    }
    public void weaponManager(int newWeapon)
    {
        // 1 is the gun, 2 missiles and 3 guided missiles. Picking the current weapon returns
        // early, and numbers outside 1 to 3 change nothing.
        if (ammoRoster == newWeapon)
        {
            return;
        }
        else if (newWeapon == 1)
        {
            // The old weapon plays "unactive" and is hidden before the new one's sound and
            // "selectAmmo" play.
            disableWeapon(ammoRoster);
            guns.GetComponent<AudioSource>().Play();
            guns.GetComponent<Animation>().Play("selectAmmo");
            gun.SetActive(true);
            ammoRoster = newWeapon;
        }
        else if (newWeapon == 2)
        {
            disableWeapon(ammoRoster);
            missiles.GetComponent<AudioSource>().Play();
            missiles.GetComponent<Animation>().Play("selectAmmo");
            missile.SetActive(true);
            ammoRoster = newWeapon;
        }
        else if (newWeapon == 3)
        {
            disableWeapon(ammoRoster);
            gmissiles.GetComponent<AudioSource>().Play();
            gmissiles.GetComponent<Animation>().Play("selectAmmo");
            guidedsystem.SetActive(true);
            ammoRoster = newWeapon;
        }
    }
    public void disableWeapon(int weapon)
    {
        // Only 1, 2 and 3 are handled; any other value does nothing.
        if (weapon == 1)
        {
            guns.GetComponent<Animation>().Play("unactive");
            gun.SetActive(false);
        }
        else if (weapon == 2)
        {
            missiles.GetComponent<Animation>().Play("unactive");
            missile.SetActive(false);
        }
        else if (weapon == 3)
        {
            gmissiles.GetComponent<Animation>().Play("unactive");
            guidedsystem.SetActive(false);
        }
    }
    /// <summary>
    /// Used by the dialogs: hides the current weapon object without animation and leaves ammoRoster
    /// unchanged.
    /// </summary>
    public void weaponDisabler()
    {
        if (ammoRoster == 1)
        {
            gun.SetActive(false);
        }
        if (ammoRoster == 2)
        {
            missile.SetActive(false);
        }
        if (ammoRoster == 3)
        {
            guidedsystem.SetActive(false);
        }
    }
    /// <summary>
    /// Mirror of weaponDisabler, showing whichever weapon ammoRoster still names.
    /// </summary>
    public void weaponEnabler()
    {
        if (ammoRoster == 1)
        {
            gun.SetActive(true);
        }
        if (ammoRoster == 2)
        {
            missile.SetActive(true);
        }
        if (ammoRoster == 3)
        {
            guidedsystem.SetActive(true);
        }
    }

    public void Yes()
    {
        // Forwards to saveMeYes on the HeliDest of the object tagged model.
        GameObject.FindGameObjectWithTag("model").GetComponent<HeliDest>().saveMeYes();
    }

    public void No()
    {
        // Forwards to saveMeNo on the same HeliDest lookup.
        GameObject.FindGameObjectWithTag("model").GetComponent<HeliDest>().saveMeNo();
    }




}
