using UnityEngine;

/// <summary>
/// Flies the helicopter by the joypad's stick: mwogController's local position is the stick's
/// deflection. functionBrakes(false) stops it, functionBrakes(true) lets it fly again.
/// </summary>
public class Helicopter_Physics : MonoBehaviour
{
    public GameObject mwogController;
    public float speed = 10.0f;
    bool flying = true;

    public void functionBrakes(bool fly)
    {
        flying = fly;
    }

    void Update()
    {
        if (flying && mwogController != null)
        {
            transform.Translate(mwogController.transform.localPosition * speed * Time.deltaTime);
        }
    }
}
