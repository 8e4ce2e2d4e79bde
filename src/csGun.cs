using UnityEngine;

/// <summary>
/// A gun or rocket launcher: WeaponFire, called each frame while the button is held, fires a copy
/// of projectile from here at most every fireRate seconds, with its sound.
/// </summary>
public class csGun : MonoBehaviour
{
    public GameObject projectile;
    public float fireRate = 0.1f;
    float nextFire = 0f;

    public void WeaponFire()
    {
        if (Time.time < nextFire)
        {
            return;
        }
        nextFire = Time.time + fireRate;
        Instantiate(projectile, transform.position, transform.rotation);
        GetComponent<AudioSource>().Play();
    }
}
