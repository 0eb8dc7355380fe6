/*
 * Smoke tests for the typed-command host. Each listed scene and mode pair plays ten seconds with
 * no errors recorded. An unreadable command gets a reply and play goes on. Execute returns true
 * after a wait but false for quit.
 */
using UnityEngine;
using Xunit;

public class HostTests
{
    [Theory]
    [InlineData("Menu", "Tournament")]
    [InlineData("GamePlay", "Tournament")]
    [InlineData("GamePlay", "QuickRace")]
    public void EachSceneBuildsAndRunsWithoutAnException(string scene, string mode)
    {
        Play.Open(scene, () =>
        {
            PlayerPrefs.SetString("mode", mode);
            // This is the same flag Play.Race sets for the selected bike, where index 0 gives GO1.
            PlayerPrefs.SetInt("GO1", 1);
        });
        Play.Type("wait 10");
        Assert.Equal(scene, Engine.sceneName);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void AnUnreadableLineIsAnsweredAndTheGameGoesOn()
    {
        Play.Open("Menu");
        Assert.Contains("Cannot read 'jump'", Play.Type("jump"));
        Assert.Contains("No button 'Nowhere'", Play.Type("click Nowhere"));
        Assert.True(Program.Execute("wait 1"));
        Assert.False(Program.Execute("quit"));
    }
}
