// The player's part: typed commands become taps, drags and swipes on the loaded scene, and each
// is followed by the frame in which the engine handles it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Commands
{
    public const string Help = "Commands: show | click NAME | type NAME TEXT | drag NAME TARGET | swipe NAME DX DY SECONDS | wait SECONDS";

    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.FirstOrDefault())
            {
                case null:
                    return;
                case "show":
                    foreach (GameObject shown in Shown())
                        Console.WriteLine(Describe(shown));
                    return;
                case "wait":
                    Wait(Number(words[1]));
                    return;
                case "click":
                    GameObject target = Find(words[1]);
                    if (target.GetComponent<Button>() is Button button)
                        button.onClick.Invoke();
                    else
                        target.SendMessage("OnMouseDown");
                    break;
                case "type":
                    InputField field = Find(words[1]).GetComponent<InputField>();
                    if (field.enabled)
                        field.text = string.Join(" ", words.Skip(2));
                    break;
                case "drag":
                    GameObject item = Find(words[1]);
                    Input.mousePosition = item.transform.position;
                    item.SendMessage("OnMouseDown");
                    Input.mousePosition = Find(words[2]).transform.position;
                    item.SendMessage("OnMouseDrag");
                    item.SendMessage("OnMouseUp");
                    break;
                case "swipe":
                    Transform control = Find(words[1]).transform;
                    PointerEventData pointer = new PointerEventData { position = control.position };
                    control.GetComponentInParent<IPointerDownHandler>()?.OnPointerDown(pointer);
                    pointer.position = new Vector2(pointer.position.x + Number(words[2]), pointer.position.y + Number(words[3]));
                    control.GetComponentInParent<IDragHandler>()?.OnDrag(pointer);
                    Wait(Number(words[4]));
                    control.GetComponentInParent<IPointerUpHandler>()?.OnPointerUp(pointer);
                    break;
                default:
                    Console.WriteLine(Help);
                    return;
            }
        }
        catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException)
        {
            Console.WriteLine(e is ArgumentException ? e.Message : Help);
            return;
        }
        Frame();
    }

    /// <summary>Runs the frame that handles the input, and the one that starts a scene it loaded.</summary>
    public static void Frame()
    {
        int loads = Scenes.Loads;
        PlayerLoop.Frame();
        if (Scenes.Loads != loads)
            PlayerLoop.Frame();
    }

    /// <summary>Runs frames for that much game time.</summary>
    public static void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++)
            PlayerLoop.Frame();
    }

    /// <summary>The shown object of that name, else the button that shows that text.</summary>
    static GameObject Find(string name)
    {
        List<GameObject> shown = Shown();
        return shown.FirstOrDefault(g => g.name == name) ?? shown.FirstOrDefault(g => g.GetComponent<Button>() != null && g.GetComponent<Text>()?.text == name)
            ?? throw new ArgumentException("Nothing named " + name + " is shown.");
    }

    /// <summary>The active objects, each before its children.</summary>
    static List<GameObject> Shown() => SceneManager.GetActiveScene().GetRootGameObjects().SelectMany(g => Tree(g.transform)).ToList();

    static IEnumerable<GameObject> Tree(Transform transform) =>
        !transform.gameObject.activeSelf ? Enumerable.Empty<GameObject>()
        : Enumerable.Range(0, transform.childCount).SelectMany(i => Tree(transform.GetChild(i))).Prepend(transform.gameObject);

    /// <summary>The object, indented under its parent, with its position and what it shows.</summary>
    static string Describe(GameObject shown)
    {
        string line = shown.name + " (" + shown.transform.position.x + ", " + shown.transform.position.y + ")";
        for (Transform parent = shown.transform.parent; parent != null; parent = parent.parent)
            line = "  " + line;
        if (shown.GetComponent<Text>() is Text text && text.enabled)
            line += " \"" + text.text + "\"";
        if (shown.GetComponent<Image>() is Image image)
            line += " " + (Scenes.Colors.FirstOrDefault(c => c.color == image.color).name ?? "colour " + image.color.r + " " + image.color.g + " " + image.color.b);
        if (shown.GetComponent<SpriteRenderer>() is SpriteRenderer picture)
            line += " sprite " + (picture.sprite?.name ?? "none");
        if (shown.GetComponent<InputField>() is InputField field)
            line += " field \"" + field.text + "\"" + (field.enabled ? "" : " disabled");
        return line;
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);
}
