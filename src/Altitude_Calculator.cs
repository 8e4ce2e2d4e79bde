using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the helicopter's height on its Text; while cameraRotation is on it turns the "camera"
/// pref angle that SmoothFollow reads.
/// </summary>
public class Altitude_Calculator : MonoBehaviour
{
    public Transform helicopter;
    public bool cameraRotation = false;
    public float rotationSpeed = 20.0f;

    void Update()
    {
        GetComponent<Text>().text = ((int)helicopter.position.y).ToString();
        if (cameraRotation)
        {
            PlayerPrefs.SetFloat("camera", PlayerPrefs.GetFloat("camera") + rotationSpeed * Time.deltaTime);
        }
    }
}
