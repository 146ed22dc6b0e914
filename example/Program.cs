using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Does Unity's part for the game's first scene, Home: loads it, steps frames, clicks the buttons
// named on the command line (object paths such as Canvas/Mainpanel/AboutUs, or a number of
// seconds to wait) a second apart, then prints the texts on screen and the coin balance.
public static class Program
{
    public static void Main(string[] args)
    {
        Host.AddScene("Home", HomeScene.Build);
        Host.AddScene("SelectWorld", () => { });
        Host.LoadScene(0);
        Host.Run(3f);
        foreach (string arg in args)
        {
            float seconds;
            if (float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
            {
                Host.Run(seconds);
                continue;
            }
            Console.WriteLine("click " + arg);
            Scene.Click(arg);
            Host.Run(1f);
        }
        Console.WriteLine("Scene " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name + ", texts on screen:");
        foreach (var text in Host.LoadedObjects().Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Text>()).Where(t => t != null && t.enabled))
        {
            Console.WriteLine("  " + Scene.PathOf(text.transform) + ": " + text.text.Replace("\n", " "));
        }
        Console.WriteLine("Coins: " + CurrencyController.GetBalance());
    }
}
