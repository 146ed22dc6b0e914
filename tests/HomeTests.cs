/*
 * Loads the Home scene and checks the splash panel alone is active after one second, then replaced
 * by the main panel 1.5 seconds later.
 */
using UnityEngine;
using Xunit;

public class HomeTests : GameTest
{
    [Fact]
    public void SplashGivesWayToTheMainPanel()
    {
        Host.AddScene("Home", HomeScene.Build);
        Host.LoadScene(0);
        Host.Run(1f);
        Assert.True(GameObject.Find("Canvas/SplashPanel") != null);
        Assert.Null(GameObject.Find("Canvas/Mainpanel"));
        Host.Run(1.5f);
        Assert.Null(GameObject.Find("Canvas/SplashPanel"));
        Assert.True(GameObject.Find("Canvas/Mainpanel") != null);
    }
}
