using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level countdown: while status is on it takes a second off seconds each second of game time,
/// stopping at 0, and shows them on its Text.
/// </summary>
public class timer : MonoBehaviour
{
    public int seconds = 120;
    public bool status = false;
    public int bonus = 10;
    float elapsed = 0f;

    void Update()
    {
        if (status && seconds > 0)
        {
            elapsed += Time.deltaTime;
            if (elapsed >= 1.0f)
            {
                elapsed -= 1.0f;
                seconds--;
            }
        }
        GetComponent<Text>().text = seconds.ToString();
    }

    /// <summary>
    /// A rescue's bonus seconds.
    /// </summary>
    public void IncreaseTime()
    {
        seconds += bonus;
    }
}
