// Does the engine's part of loading a scene, which is not written here: builds the objects that
// each scene holds and wires them, under the build index that the levels load.
using System;
using CnControls;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    public static readonly (string name, Color color)[] Colors =
    {
        ("Black", Color.black), ("Blue", Color.blue), ("Gray", Color.gray), ("Green", Color.green),
        ("Red", Color.red), ("Yellow", Color.yellow), ("White", Color.white)
    };

    /// <summary>How many scenes have been loaded: the frame after a load is the one that starts it.</summary>
    public static int Loads;

    public static void Register()
    {
        Action[] scenes = { Menu, ColorScene, TimePicturesScene, NumbersScene, WordsScene, BigPicturesScene };
        for (int i = 0; i < scenes.Length; i++)
        {
            int index = i;
            SceneManager.Register(index, () =>
            {
                Console.WriteLine("Loading scene " + index + " (" + scenes[index].Method.Name + ")");
                Loads++;
                scenes[index]();
            });
        }
    }

    static void Menu()
    {
        Transform canvas = Add<Canvas>("Canvas", null, 360, 640).transform;
        string[] levels = { "Colors", "TimePictures", "Numbers", "Words", "BigPictures" };
        for (int i = 0; i < levels.Length; i++)
        {
            int scene = i + 1;
            Button(levels[i], canvas, 360, 1000 - 150 * i, () => SceneManager.LoadScene(scene));
        }
    }

    static void ColorScene()
    {
        ColorLevel level = Level<ColorLevel>(out Transform canvas);
        Lists(level, canvas);
        level.ImageColor = Add<Image>("ImageColor", Prefabs(canvas), 0, 0);
        level.answerPanel.AddComponent<Image>();
        level.ForColorImageInAnswerPanel = Make("AnswerItems", level.answerPanel.transform, 360, 640);
        UnityAction[] clicks = { level.BlackClick, level.BlueClick, level.GrayClick, level.GreenClick, level.RedClick, level.YellowClick };
        for (int i = 0; i < clicks.Length; i++)
        {
            Button button = Button(Colors[i].name, level.ForColorImageInAnswerPanel.transform, 360, 1000 - 150 * i, clicks[i]);
            button.gameObject.AddComponent<Image>().color = Colors[i].color;
        }
        Dpad dpad = Add<Dpad>("Dpad", canvas, 660, 640);
        dpad.DpadAxis = new[] { Axis("Up", dpad, 700, 1), Axis("Down", dpad, 580, -1) };
        Common(level, canvas);
    }

    static void TimePicturesScene()
    {
        TimePicturesLevel level = Level<TimePicturesLevel>(out Transform canvas);
        level.textTime = Label("Time", canvas, 620, 1240);
        level.textBack = Label("Back", canvas, 100, 100);
        Transform cells = Make("Pictures", null, 360, 800).transform;
        level.sprite = new SpriteRenderer[9];
        for (int i = 0; i < 9; i++)
        {
            level.sprite[i] = Picture(i.ToString(), cells, 160 + 200 * (i % 3), 1000 - 200 * (i / 3));
            level.sprite[i].gameObject.AddComponent<PictureTrigger>();
        }
        level.answerPanel = Panel("AnswerPanel", canvas);
        level.spriteForAnswer = new SpriteRenderer[10];
        for (int i = 0; i < 10; i++)
        {
            level.spriteForAnswer[i] = Picture("A" + i, level.answerPanel.transform, 80 + 140 * (i % 5), 350 - 150 * (i / 5));
            level.spriteForAnswer[i].gameObject.AddComponent<DragAndDrop>().name = i;
        }
        Common(level, canvas);
    }

    static void NumbersScene()
    {
        NumbersLevel level = Level<NumbersLevel>(out Transform canvas);
        level.textTime = Label("Time", canvas, 620, 1240);
        level.textCell = new Text[9];
        level.inputFields = new InputField[9];
        level.textForAnswer = new Text[9];
        for (int i = 0; i < 9; i++)
        {
            float x = 160 + 200 * (i % 3), y = 1000 - 200 * (i / 3);
            level.inputFields[i] = Add<InputField>("F" + i, canvas, x, y);
            level.inputFields[i].textComponent = level.textForAnswer[i] = Label("T" + i, level.inputFields[i].transform, x, y);
            level.textCell[i] = Label("N" + i, canvas, x, y);
        }
        level.textDone = Button("Done", canvas, 360, 200, level.IRememberClick).gameObject.AddComponent<Text>();
        Common(level, canvas);
    }

    static void WordsScene()
    {
        WordsLevel level = Level<WordsLevel>(out Transform canvas);
        Lists(level, canvas);
        Transform prefabs = Prefabs(canvas);
        level.TextWord = Label("TextWord", prefabs, 0, 0);
        level.TextAnswer = Label("TextAnswer", prefabs, 0, 0);
        level.TextAnswer.gameObject.AddComponent<Button>().onClick.AddListener(level.TextAnswer.gameObject.AddComponent<SuperfluousWord>().Click);
        level.tochpad = Add<SensitiveJoystick>("Touchpad", canvas, 620, 300).gameObject;
        level.textClickOnWord = Label("ClickOnWord", level.answerPanel.transform, 360, 1200);
        level.ForTextInAnswerPanel = Make("AnswerItems", level.answerPanel.transform, 360, 640);
        Common(level, canvas);
    }

    static void BigPicturesScene()
    {
        BigPicturesLevel level = Level<BigPicturesLevel>(out Transform canvas);
        level.sprite = Add<SpriteRenderer>("Picture", null, 360, 900);
        level.btnNext = Button("Next", canvas, 360, 200, level.NextClick);
        level.textNext = level.btnNext.gameObject.AddComponent<Text>();
        level.waitPanel = Panel("WaitPanel", canvas);
        level.picturesForAnswer = Panel("Answers", null);
        for (int i = 0; i < 9; i++)
        {
            SpriteRenderer picture = Picture(i.ToString(), level.picturesForAnswer.transform, 160 + 200 * (i % 3), 1000 - 200 * (i / 3));
            picture.sprite = Resources.Load<Sprite>(i.ToString());
            picture.gameObject.AddComponent<ClickPictureHelper>();
        }
        Common(level, canvas);
    }

    /// <summary>The level's own object, and the Canvas that its UI stands on.</summary>
    static T Level<T>(out Transform canvas) where T : MonoBehaviour, new()
    {
        canvas = Add<Canvas>("Canvas", null, 360, 640).transform;
        return Add<T>("Level", null, 0, 0);
    }

    /// <summary>What the colour and word levels have: a timer over a list that scrolls, with the button
    /// under it, and the wait and answer panels.</summary>
    static void Lists(dynamic level, Transform canvas)
    {
        GameObject list = Make("List", canvas, 360, 640);
        Button done = Button("Done", list.transform, 360, 100, () => level.IRememberClick());
        level.textTime = Label("Time", canvas, 620, 1240);
        level.canvas = canvas.GetComponent<Canvas>();
        level.empty = list;
        level.buttonIRemember = done;
        level.textDone = done.gameObject.AddComponent<Text>();
        level.waitPanel = Panel("WaitPanel", canvas);
        level.answerPanel = Panel("AnswerPanel", canvas);
    }

    /// <summary>What every level has: the loss and win panels with their labels.</summary>
    static void Common(dynamic level, Transform canvas)
    {
        GameObject loss = Panel("LossPanel", canvas), win = Panel("Win", canvas);
        level.lossPanel = loss;
        level.winPanel = win;
        level.textWrong = Label("Wrong", loss.transform, 360, 700);
        level.textMenu = Label("MenuLabel", loss.transform, 200, 500);
        level.textContinue = Label("Continue", loss.transform, 520, 500);
        level.textRight = Label("Right", win.transform, 360, 700);
    }

    static DpadAxis Axis(string name, Dpad dpad, float y, float multiplier)
    {
        DpadAxis axis = Add<DpadAxis>(name, dpad.transform, 660, y);
        axis.AxisName = "Vertical";
        axis.AxisMultiplier = multiplier;
        return axis;
    }

    static SpriteRenderer Picture(string name, Transform parent, float x, float y)
    {
        SpriteRenderer picture = Add<SpriteRenderer>(name, parent, x, y);
        picture.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(100, 100);
        return picture;
    }

    /// <summary>An inactive holder for templates, as prefabs stand apart from the scene.</summary>
    static Transform Prefabs(Transform canvas) => Panel("Prefabs", canvas).transform;

    static GameObject Panel(string name, Transform parent)
    {
        GameObject panel = Make(name, parent, 360, 640);
        panel.SetActive(false);
        return panel;
    }

    static Button Button(string name, Transform parent, float x, float y, UnityAction click)
    {
        Button button = Add<Button>(name, parent, x, y);
        button.onClick.AddListener(click);
        return button;
    }

    static Text Label(string name, Transform parent, float x, float y) => Add<Text>(name, parent, x, y);

    static T Add<T>(string name, Transform parent, float x, float y) where T : Component, new() => Make(name, parent, x, y).AddComponent<T>();

    static GameObject Make(string name, Transform parent, float x, float y)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.SetParent(parent, false);
        gameObject.transform.position = new Vector2(x, y);
        return gameObject;
    }
}
