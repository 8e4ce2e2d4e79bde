using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class FinishTests
{
    [Fact]
    public void HelicopterAtTheFinishCompletesTheLevel()
    {
        PlayerPrefs.DeleteAll();
        GameObject finish = null;
        string built = null;
        Engine.levels = new System.Collections.Generic.List<string> { "Level1", "Game Over" };
        Engine.builder = level =>
        {
            built = level;
            timer tm = new GameObject("Timer").AddComponent<timer>();
            tm.gameObject.AddComponent<UnityEngine.UI.Text>();
            tm.seconds = 42;
            finish = new GameObject("Finish Zone");
            finish.AddComponent<FinishZone>().tm = tm;
        };
        Engine.Load("Level1");
        Engine.Frame();
        Collider other = new GameObject("Rock").AddComponent<Collider>();
        finish.SendMessage("OnTriggerEnter", other);
        Engine.Frame();
        Assert.Equal("Level1", built);
        Assert.Equal("", PlayerPrefs.GetString("GameOver"));

        GameObject heli = new GameObject("Heli") { tag = "Player" };
        finish.SendMessage("OnTriggerEnter", heli.AddComponent<Collider>());
        Engine.Frame();
        Assert.Equal(42, PlayerPrefs.GetInt("Time"));
        Assert.Equal("LevelComplete", PlayerPrefs.GetString("GameOver"));
        Assert.Equal("Game Over", built);
    }
}
