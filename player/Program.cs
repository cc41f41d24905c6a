// Stand-in for the Unity player: it builds the scenes, taps buttons and runs frames.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static MonoBehaviour screen;

    /// <summary>
    /// Builds the named scene's objects directly. "Menu" gets only a Menu component. Any other name
    /// gets an NBAController whose title Text and RectTransform sit on the root, plus a separate
    /// "loading" object with an Image and an animation that cycles two named sprites.
    /// </summary>
    public static void Open(string scene)
    {
        Console.WriteLine("[scene] " + scene);
        var root = new GameObject(scene);
        if (scene == "Menu")
        {
            screen = root.AddComponent<Menu>();
            return;
        }
        var loading = new GameObject("loading");
        loading.AddComponent<Image>();
        loading.AddComponent<UIImageAnimation>().sprites = new[] { new Sprite { name = "sprite1" }, new Sprite { name = "sprite2" } };
        loading.AddComponent<ImageAnchor>();
        var controller = root.AddComponent<NBAController>();
        controller.titleText = root.AddComponent<Text>();
        controller.rect = root.AddComponent<RectTransform>();
        controller.loading = loading;
        screen = controller;
    }

    static void Main()
    {
        // LoadScene clears every object before calling Open, so each scene starts from an empty
        // list.
        SceneManager.sceneLoaded = Open;
        SceneManager.LoadScene("Menu");
        for (string line; (line = Console.ReadLine()) != null;)
        {
            // Only public instance methods declared on the screen's own class are found. Inherited
            // MonoBehaviour members such as StartCoroutine cannot be tapped as buttons.
            var button = screen.GetType().GetMethod(line, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (line.StartsWith("uniwebview://"))
                GameObject.Find("UniWebView")?.GetComponent<UniWebView>().Load(line);
            else if (button != null)
                button.Invoke(screen, null);
            else
                Console.WriteLine("no button " + line);
            // Each input line advances the clock by 0.2 s. This runs Start on new behaviours and
            // any coroutines that are due.
            PlayerLoop.Frame(0.2f);
            if (screen is NBAController shown)
                Console.WriteLine($"[screen] {shown.titleText.text}, loading {(shown.loading.activeSelf ? "shown " + shown.loading.GetComponent<Image>().sprite?.name : "hidden")}");
        }
    }
}
