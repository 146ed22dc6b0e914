using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// What a scene file holds, made in code: named objects nested under their parents.
public static class Scene
{
    public static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        go.SetActive(active);
        return go;
    }

    public static Text Label(string name, Transform parent, string text)
    {
        var label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    // A button with an image to tint and a "Text" child, calling the given method when clicked.
    public static Button Button(string name, Transform parent, string text, UnityAction onClick = null, bool active = true)
    {
        var go = Make(name, parent, active);
        var button = go.AddComponent<Button>();
        button.targetGraphic = go.AddComponent<Image>();
        Label("Text", go.transform, text);
        if (onClick != null) button.onClick.AddListener(onClick);
        return button;
    }

    public static void Click(string path)
    {
        GameObject go = GameObject.Find(path);
        Button button = go == null ? null : go.GetComponent<Button>();
        if (button == null || !button.IsActive()) System.Console.WriteLine("  (" + path + " is not on screen)");
        else button.Click();
    }

    public static string PathOf(Transform t)
    {
        return t.parent == null ? t.gameObject.name : PathOf(t.parent) + "/" + t.gameObject.name;
    }
}
