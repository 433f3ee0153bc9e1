/*
 * Runs a picture memory round: random sprites named 0 to 8 are shown one per Next press, then the
 * player picks them back in order. The picture list, answer index and result flags are static, so
 * ClickAnswerPictures, reached from the pictures' click helpers, records each pick and Update on
 * the scene's instance acts on it the next frame. A won round raises the saved LevelBigPictures;
 * either result loads scene 5 after two seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class BigPicturesLevel : MonoBehaviour
{
    public Text textNext, textWrong, textRight, textMenu, textContinue;
    public static int numberAllPictures;
    public SpriteRenderer sprite;
    public GameObject waitPanel, picturesForAnswer;
    public Button btnNext;
    public GameObject lossPanel;
    public GameObject winPanel;
    /// <summary>
    /// Sprite numbers in the order shown; index masForAnswer is the next one the player must pick.
    /// </summary>
    public static List<int> mas;
    public static int masForAnswer;
    private int numberPictures;
    static int numberStatic;
    static bool loose, win;
    /// <summary>
    /// Set when a pick is right; Update then swaps the big sprite to the picked number held in
    /// numberStatic.
    /// </summary>
    public static bool replacementPicture;


    void Start()
    {
        textNext.text = TextData.next[TextData.userLanguage];
        textWrong.text = TextData.wrong[TextData.userLanguage];
        textRight.text = TextData.right[TextData.userLanguage];
        textMenu.text = TextData.menu[TextData.userLanguage];
        textContinue.text = TextData.continue_[TextData.userLanguage];
        MenuButtonHelper.InstantiateMenu();
        numberAllPictures = NumberOfImages();
        mas = new List<int>();
        masForAnswer = 0;
        NewPictures();
    }

    void Update()
    {
        if (replacementPicture)
        {
            sprite.sprite = Resources.Load<Sprite>(numberStatic.ToString());
            replacementPicture = false;
        }
        if (loose)
        {
            StartCoroutine(NotCorrect());
            loose = false;
        }
        if (win)
        {
            StartCoroutine(Correct());
            // Saved progress rises here, so the next round's NumberOfImages is one higher.
            PlayerPrefs.SetInt("LevelBigPictures", PlayerPrefs.GetInt("LevelBigPictures") + 1);
            win = false;
        }
      
    }
    public int NumberOfImages()
    {
        // Picture count grows with saved progress: level 0 gives 3, level 2 gives 5.
        return PlayerPrefs.GetInt("LevelBigPictures") + 3;
    }

    public void NextClick()
    {
        StartCoroutine(WaitPanel());
        NewPictures();
    }

    public void NewPictures()
    {
        // Shows a picture while the count is at most numberAllPictures, so one more than that is
        // shown: with 3, Start and three Next presses show four pictures before the answer set
        // appears.
        if (numberPictures <= numberAllPictures)
        {
            int numberSprite = Random.Range(0, 9);
            mas.Add(numberSprite);
            sprite.sprite = Resources.Load<Sprite>(numberSprite.ToString());
            numberPictures++;
        }
        if (numberPictures > numberAllPictures)
        {
            sprite.sprite = Resources.Load<Sprite>("defaultImage");
            picturesForAnswer.SetActive(true);
            btnNext.gameObject.SetActive(false);
        }
    }


    IEnumerator WaitPanel()
    {
        waitPanel.SetActive(true);
        yield return new WaitForSeconds(0.6f);
        waitPanel.SetActive(false);
    }
    public void ClickAnswerPictures(int number)
    {
        numberStatic = number;
        if (mas[masForAnswer] == number)
        {
            replacementPicture = true; 
            // The sequence is won at index numberAllPictures - 1; with 3, the third correct pick
            // in a row wins.
            if (masForAnswer == numberAllPictures - 1)
            {
                win = true;
                masForAnswer = 0;
                return;
            }
        }
        if (mas[masForAnswer] != number)
        {
            loose = true;
            masForAnswer = 0;
            return;
        }
        masForAnswer++;
    }

    IEnumerator NotCorrect()
    {
        lossPanel.SetActive(true);
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene(5);
    }
    IEnumerator Correct()
    {
        winPanel.SetActive(true);
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene(5);
    }
}
