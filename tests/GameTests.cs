/*
 * Plays each scene through text commands given to Commands.Run and reads the outcome back through
 * GameObject.Find, the Text and SpriteRenderer components of named objects, and PlayerPrefs. The
 * saved level is stored before a scene loads, and each win or loss is checked by the level it
 * saves afterwards. Tests run one at a time because PlayerPrefs is a single file-backed dictionary
 * and the active scene is global, so parallel tests would overwrite each other's level and
 * objects.
 */
using System.Collections.Generic;
using System.Linq;
using CnControls;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test loads a scene as the example does and plays it with the example's commands.
/// </summary>
public class GameTests
{
    /// <summary>
    /// A static constructor runs before the first test touches the class, so every scene is
    /// registered before any Load.
    /// </summary>
    static GameTests() => Scenes.Register();

    /// <summary>
    /// Stores the starting level before LoadScene, then advances one frame before the test reads
    /// the scene.
    /// </summary>
    static void Load(int scene, string levelKey, int level)
    {
        PlayerPrefs.SetInt(levelKey, level);
        SceneManager.LoadScene(scene);
        Commands.Frame();
    }

    static void Run(params string[] lines)
    {
        foreach (string line in lines)
            Commands.Run(line);
    }

    /// <summary>
    /// AssertEnd and the loops that wait for an object depend on this giving null when no such
    /// object is found.
    /// </summary>
    static GameObject Find(string name) => GameObject.Find(name);

    static string Text(string name) => Find(name).GetComponent<Text>().text;

    static string Sprite(string name) => Find(name).GetComponent<SpriteRenderer>().sprite.name;

    /// <summary>What the copies of a template under the object shows, in their order.</summary>
    static List<string> Copies(string parent, System.Func<GameObject, string> shows) =>
        Enumerable.Range(0, Find(parent).transform.childCount).Select(i => Find(parent).transform.GetChild(i).gameObject)
            .Where(g => g.name.EndsWith("(Clone)")).Select(shows).ToList();

    /// <summary>
    /// Checks three things: the end panel is up, the level is saved, and the panel is gone after
    /// `wait 2`. A loss asserts the level it had before, so a loss never lowers it.
    /// </summary>
    static void AssertEnd(string panel, string levelKey, int level)
    {
        Assert.NotNull(Find(panel));
        Assert.Equal(level, PlayerPrefs.GetInt(levelKey));
        Run("wait 2");
        Assert.Null(Find(panel));
    }

    [Fact]
    public void ColoursWinInTheOrderShownAndLoseOnAWrongOne()
    {
        Load(1, "LevelColors", 0);
        Assert.Equal("9", Text("Time"));
        // Maps each copy back to a colour name through exact Color equality, so a shown colour
        // must match one of Scenes.Colors exactly.
        List<string> Colours() => Copies("List", g => Scenes.Colors.First(c => c.color == g.GetComponent<Image>().color).name);
        List<string> shown = Colours();
        Assert.Equal(3, shown.Count);
        Run("click Done", "wait 3");
        foreach (string colour in shown)
            Run("click " + colour);
        AssertEnd("Win", "LevelColors", 1);
        shown = Colours();
        Assert.Equal(4, shown.Count);
        // Clicks a colour that differs from the first one shown. If the first is Black it clicks
        // Red, otherwise Black.
        Run("wait 16", "click " + (shown[0] == "Black" ? "Red" : "Black"));
        AssertEnd("LossPanel", "LevelColors", 1);
    }

    [Fact]
    public void PicturesPlacedBackWinAndAWrongOneLoses()
    {
        Load(2, "LevelTimePicture", 0);
        Assert.Equal("45", Text("Time"));
        for (int round = 0; round < 2; round++)
        {
            // The cell sprites are read before the wait, while the pictures are still shown.
            List<string> cells = Enumerable.Range(0, 9).Select(i => Sprite(i.ToString())).ToList();
            // The waits pass the timer at each level. 46 is over 45 at level 0, and 39 is over 45
            // × 0.85 = 38.25 at level 1.
            Run(round == 0 ? "wait 46" : "wait 39");
            Assert.Equal("defaultImage", Sprite("4"));
            // ToDictionary throws on a repeated sprite, so the ten answers must all differ.
            Dictionary<string, string> answers = Enumerable.Range(0, 10).ToDictionary(i => Sprite("A" + i), i => "A" + i);
            // Single requires exactly one answer that matches none of the nine cells. It is the
            // decoy, and round 1 drags it into cell 4 to lose.
            string extra = answers.Keys.Except(cells).Single();
            if (round == 1)
                Run("drag " + answers[extra] + " 4");
            else
                for (int i = 0; i < 9; i++)
                    Run("drag " + answers[cells[i]] + " " + i);
            Assert.Equal(round == 0 ? cells[4] : extra, Sprite("4"));
            AssertEnd(round == 0 ? "Win" : "LossPanel", "LevelTimePicture", 1);
        }
    }

    [Fact]
    public void NumbersTypedBackWinAndAWrongOneLoses()
    {
        Load(3, "LevelNumbers", 0);
        Assert.Equal("30", Text("Time"));
        // A null entry means every field gets its number back. "99" and "" each put a wrong value
        // in the last field only.
        foreach (string wrong in new[] { null, "99", "" })
        {
            List<string> numbers = Enumerable.Range(0, 9).Select(i => Text("N" + i)).ToList();
            // At level 0 this allows 0 to 9. After the win the level is 1, so 0 to 12.
            Assert.All(numbers, n => Assert.InRange(int.Parse(n), 0, 9 + 3 * PlayerPrefs.GetInt("LevelNumbers")));
            Run("click Done");
            for (int i = 0; i < 9; i++)
                Run("type F" + i + " " + (i == 8 ? wrong ?? numbers[i] : numbers[i]));
            Run("click Done");
            AssertEnd(wrong == null ? "Win" : "LossPanel", "LevelNumbers", 1);
        }
    }

    [Fact]
    public void TheNewWordWinsAndAShownOneLoses()
    {
        Load(4, "LevelWorld", 0);
        Assert.Equal("10", Text("Time"));
        for (int level = 0; level < 2; level++)
        {
            List<string> shown = Copies("List", g => g.GetComponent<Text>().text);
            Assert.Equal(level + 4, shown.Count);
            Run("click Done", "wait 3");
            // Single checks that exactly one answer was not among the shown words, and that word
            // is the win.
            string fresh = Copies("AnswerItems", g => g.GetComponent<Text>().text).Except(shown).Single();
            Run("click " + (level == 0 ? fresh : shown[0]), "wait 0.1");
            AssertEnd(level == 0 ? "Win" : "LossPanel", "LevelWorld", 1);
        }
    }

    [Fact]
    public void PicturesPressedInTheOrderShownWinAndAWrongOneLoses()
    {
        Load(5, "LevelBigPictures", 0);
        // One right answer, then a new round through the menu: its answers count from the first.
        string first = Sprite("Picture");
        // Next is pressed until the Answers object appears, which ends the showing of pictures.
        while (Find("Answers") == null)
            Run("click Next");
        Run("click " + first, "click Menu", "click BigPictures");
        foreach (bool win in new[] { true, false })
        {
            var shown = new List<string>();
            while (Find("Answers") == null)
            {
                shown.Add(Sprite("Picture"));
                Run("click Next");
            }
            Assert.Equal(win ? 3 : 4, shown.Count);
            // The wrong pick is the first picture's number plus one, wrapped at 9. For example "8"
            // gives "0". A single click on it should lose.
            foreach (string picture in win ? shown : new List<string> { ((int.Parse(shown[0]) + 1) % 9).ToString() })
                Run("click " + picture);
            Run("wait 0.1");
            AssertEnd(win ? "Win" : "LossPanel", "LevelBigPictures", 1);
        }
    }

    [Fact]
    public void ADownwardSwipeOnTheTouchpadScrollsTheWordsDown()
    {
        Load(4, "LevelWorld", 0);
        Run("swipe Touchpad 0 -100 1");
        Assert.Equal(620, Find("List").transform.position.y);
    }

    [Fact]
    public void TheDpadScrollsTheColoursAndThenTheAnswers()
    {
        Load(1, "LevelColors", 0);
        Run("swipe Up 0 0 1");
        // Up moves the colour list before Done is pressed. After Done and `wait 3`, Down moves
        // AnswerItems, and the List stays at 660.
        Assert.Equal(660, Find("List").transform.position.y);
        Run("click Done", "wait 3", "swipe Down 0 0 1");
        Assert.Equal(620, Find("AnswerItems").transform.position.y);
        Assert.Equal(660, Find("List").transform.position.y);
    }

    [Fact]
    public void EachLevelOpensFromTheMenuAndItsMenuButtonLeadsBack()
    {
        Load(0, "LevelTimePicture", 20);
        string[] levels = { "Colors", "TimePictures", "Numbers", "Words", "BigPictures" };
        for (int i = 0; i < levels.Length; i++)
        {
            Run("click " + levels[i]);
            Assert.Equal(i + 1, SceneManager.GetActiveScene().buildIndex);
            // After the TimePictures level is opened, `wait 2` runs instead of `show` before Menu
            // is clicked.
            Run(i == 1 ? "wait 2" : "show", "click Menu");
            Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        }
    }

    [Theory]
    [InlineData(0, "Готово", "Неверно")]
    [InlineData(1, "Done", "Wrong")]
    public void LabelsAreInTheUserLanguage(int language, string done, string wrong)
    {
        // The language is set back right after Load and before any assert, so a failed assert
        // cannot leave it changed for later tests.
        int userLanguage = TextData.userLanguage;
        TextData.userLanguage = language;
        Load(3, "LevelNumbers", 0);
        TextData.userLanguage = userLanguage;
        Assert.Equal(done, Text("Done"));
        Assert.Equal(wrong, Find("Level").GetComponent<NumbersLevel>().textWrong.text);
    }

    [Theory]
    [InlineData(0, 10)]
    [InlineData(3, 19)]
    [InlineData(4, 37)]
    public void NumbersGrowWithTheLevelAndTheFirstPressOnlyOpensTheFields(int level, int maxNumber)
    {
        Load(3, "LevelNumbers", level);
        NumbersLevel numbers = Find("Level").GetComponent<NumbersLevel>();
        // Expected highest numbers: 10 at level 0, 19 at level 3 and 37 at level 4.
        Assert.Equal(maxNumber, numbers.MaxNumber());
        // Called once with nothing typed. It must enable every field and must not count as a loss.
        numbers.IRememberClick();
        Assert.True(numbers.inputFields.All(f => f.enabled));
        Assert.Null(Find("LossPanel"));
    }

    [Theory]
    [InlineData(15, 16)]
    [InlineData(17, 17)]
    public void WordsPlayUpToTheLastButOneWordAndStopRising(int level, int next)
    {
        Load(4, "LevelWorld", level);
        // A win from level 15 saves 16, while a win from 17 keeps 17. Both levels show 19 words
        // among 20 answers.
        Assert.Equal(19, Copies("List", g => g.name).Count);
        Run("click Done", "wait 3");
        List<string> answers = Copies("AnswerItems", g => g.GetComponent<Text>().text);
        Assert.Equal(20, answers.Count);
        Run("click " + answers.Except(Copies("List", g => g.GetComponent<Text>().text)).Single(), "wait 0.1");
        AssertEnd("Win", "LevelWorld", next);
    }

    [Theory]
    [InlineData(0, 45, 3)]
    [InlineData(2, 45 * 0.85f * 0.85f, 5)]
    public void TimeShrinksAndPicturesGrowWithTheLevel(int level, float seconds, int pictures)
    {
        // The levels are built directly without loading a scene. Each reads its level from
        // PlayerPrefs, and the time is checked to three decimal places, e.g. 45 × 0.85² ≈ 32.513
        // at level 2.
        PlayerPrefs.SetInt("LevelTimePicture", level);
        PlayerPrefs.SetInt("LevelBigPictures", level);
        Assert.Equal(seconds, new TimePicturesLevel().TimeLevel(), 3);
        Assert.Equal(pictures, new BigPicturesLevel().NumberOfImages());
    }

    [Fact]
    public void ADpadAxisIsReleasedOnlyByThePointerThatPressedIt()
    {
        Load(1, "LevelColors", 0);
        Dpad dpad = Find("Dpad").GetComponent<Dpad>();
        // Pointer 1 presses Down. Pointer 2 lifting must not release the axis, so it stays at -1
        // until pointer 1 lifts.
        dpad.OnPointerDown(new PointerEventData { position = Find("Down").transform.position, pointerId = 1 });
        dpad.OnPointerUp(new PointerEventData { pointerId = 2 });
        Assert.Equal(-1, CnInputManager.GetAxis("Vertical"));
        dpad.OnPointerUp(new PointerEventData { pointerId = 1 });
        Assert.Equal(0, CnInputManager.GetAxis("Vertical"));
    }
}
