using UnityEngine;

/// <summary>
/// The camera: follows target at the "camHeight" pref's height and turned around it by the
/// "camera" pref's angle in degrees. ready turns true when the opening fly-in ends, or at once
/// when skiper is set.
/// </summary>
public class SmoothFollow : MonoBehaviour
{
    public Transform target;
    public Transform temp;
    public bool ready = false;
    public bool skiper = false;
    public float distance = 10.0f;
    public float flyIn = 5.0f;

    void LateUpdate()
    {
        if (flyIn > 0)
        {
            flyIn -= Time.deltaTime;
            if (flyIn <= 0 || skiper)
            {
                flyIn = 0;
                ready = true;
            }
        }
        // During the fly-in the camera comes in from further away.
        float far = distance + flyIn * 10.0f;
        float angle = PlayerPrefs.GetFloat("camera", 0.0f) * Mathf.Deg2Rad;
        transform.position = target.position + new Vector3(-Mathf.Sin(angle) * far, PlayerPrefs.GetFloat("camHeight", 11.10f), -Mathf.Cos(angle) * far);
        transform.LookAt(target);
    }
}
