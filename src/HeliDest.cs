using UnityEngine;

/// <summary>
/// On the helicopter's model: a crash stops the game and offers Save Me while a "LocalRetry" is
/// left; with none left the level is lost.
/// </summary>
public class HeliDest : MonoBehaviour
{
    public GameObject SaveMe;

    void OnCollisionEnter(Collision collision)
    {
        Time.timeScale = 0;
        if (PlayerPrefs.GetInt("LocalRetry") > 0)
        {
            SaveMe.SetActive(true);
        }
        else
        {
            saveMeNo();
        }
    }

    /// <summary>
    /// Uses the retry and plays on.
    /// </summary>
    public void saveMeYes()
    {
        PlayerPrefs.SetInt("LocalRetry", 0);
        SaveMe.SetActive(false);
        Time.timeScale = 1;
    }

    public void saveMeNo()
    {
        PlayerPrefs.SetString("GameOver", "LevelFailed");
        Time.timeScale = 1;
        Application.LoadLevel("Game Over");
    }
}
