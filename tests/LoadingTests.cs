using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LoadingTests
{
    [Fact]
    public void LoadingPanelLoadsTheStoredSceneAfterTwoSeconds()
    {
        Engine.Reset();
        GameObject panel = null;
        SceneManager.RegisterScene("First", () =>
        {
            panel = new GameObject("LoadingPanel", typeof(Loading));
            panel.SetActive(false);
        });
        SceneManager.RegisterScene("Second", () => new GameObject("Second"));
        SceneManager.LoadSceneAsync("First");
        Engine.Frame();

        LevelSelection_Script.loadedLevelName = "Second";
        panel.SetActive(true);
        Engine.Run(1.9f);
        Assert.Equal("First", Engine.sceneName);
        Engine.Run(0.2f);
        Assert.Equal("Second", Engine.sceneName);
    }
}
