/*
 * Runs a color memory round: a column of random colors is shown under a countdown, then the player
 * repeats them top to bottom on six color buttons. The timer running out or IRememberClick leads,
 * after a three-second wait panel, to the answer panel. The first wrong press shows the loss panel
 * and loads scene 1 two seconds later; matching every color also raises the saved LevelColors by
 * one.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Assets.Scripts;
using System.Collections.Generic;

public class ColorLevel : MonoBehaviour
{
    public Text textDone, textWrong, textRight, textMenu, textContinue;
    public Image ImageColor;
    public Image[] ImagesColor;
    public Button buttonIRemember;
    public Canvas canvas;
    public GameObject empty, waitPanel, answerPanel, ForColorImageInAnswerPanel, lossPanel, winPanel;
    public Text textTime;
    List<Color> colors;
    int level;
    int currentLevel;
    int numberColorForAnswer;
    float timeF, timeEq;
    bool timeLessOne;
    
    void Start()
    {
        textDone.text = TextData.done[TextData.userLanguage];
        textWrong.text = TextData.wrong[TextData.userLanguage];
        textRight.text = TextData.right[TextData.userLanguage];
        textMenu.text = TextData.menu[TextData.userLanguage];
        textContinue.text = TextData.continue_[TextData.userLanguage];
        currentLevel = PlayerPrefs.GetInt("LevelColors");
        // Time allowed is three seconds per color: level 0 gives 3 colors and 9 seconds.
        timeEq = 3 * (currentLevel + 3);
        MenuButtonHelper.InstantiateMenu();
        level = currentLevel + 3;
        colors = new List<Color>();
        // The extra last pass places the button below the colors at the same spacing; on a
        // 1400-pixel-high screen the rows sit at y 1260, 1060 and 860 and the button at 660.
        for (int i = 0; i <= level; i++)
        {
            if (i == level)
            {
                buttonIRemember.transform.position = new Vector2(Screen.width / 2, Screen.height - Screen.height / 10 - i * Screen.height / 7);
            }
            else
            {
                Image image = Instantiate(ImageColor, new Vector2(0, 0), Quaternion.identity);
                image.transform.SetParent(canvas.transform, false);
                // The image ends up under empty, the object passed to ScrollingItems each frame.
                image.transform.SetParent(empty.transform, false);
                image.transform.position = new Vector2(Screen.width / 2, Screen.height - Screen.height / 10 - i * Screen.height / 7);
                image.color = RandomColor();
                colors.Add(image.color);
            }
        }

    }

    void LateUpdate()
    {
        // Convert.ToInt16 rounds the remaining time to the nearest whole second for display.
        textTime.text = System.Convert.ToInt16(timeEq).ToString();
        timeF += Time.deltaTime;
        // Time drops in 0.1-second steps at most once per frame, and any of the frame's time
        // beyond 0.1 is dropped when timeF resets.
        if (timeF >= 0.1f && timeEq > 0)
        {
            timeEq = timeEq - 0.1f;
            timeF = 0.0f;
        }
        // timeLessOne keeps the wait and answer panel sequence from starting more than once.
        if (timeEq <= 0 && !timeLessOne)
        {
            StartCoroutine(WaitThreeSecond());
            MenuButtonHelper.InstantiateMenu();
            timeLessOne = true;
        }
        ScrollingItems.AddScrolling(empty, ForColorImageInAnswerPanel);
    }

    Color RandomColor()
    {
        // The range gives 1 to 6, one value per answer button color.
        int j = Random.Range(1, 7);
        if (j == 1)
        {
            return Color.black;
        }
        if (j == 2)
        {
            return Color.blue;
        }
        if (j == 3)
        {
            return Color.gray;
        }
        if (j == 4)
        {
            return Color.green;
        }
        if (j == 5)
        {
            return Color.red;
        }
        if (j == 6)
        {
            return Color.yellow;
        }
        return Color.yellow;
    }

    IEnumerator NotCorrect()
    {
        lossPanel.SetActive(true);
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene(1);
    }
    IEnumerator Correct()
    {
        winPanel.SetActive(true);
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene(1);
    }
    public void IRememberClick()
    {
        timeEq = 0.0f;
        // Setting the flag stops LateUpdate from starting a second wait when it sees timeEq at
        // zero.
        timeLessOne = true;
        StartCoroutine(WaitThreeSecond());
    }

    IEnumerator WaitThreeSecond()
    {
        waitPanel.SetActive(true);
        yield return new WaitForSeconds(3);
        waitPanel.SetActive(false);
        answerPanel.SetActive(true);
    }



    public void BlackClick()
    {
        ComperisonColor(Color.black);
    }

    public void BlueClick()
    {
        ComperisonColor(Color.blue);
    }

    public void GrayClick()
    {
        ComperisonColor(Color.gray);
    }

    public void GreenClick()
    {
        ComperisonColor(Color.green);
    }


    public void RedClick()
    {
        ComperisonColor(Color.red);
    }


    public void YellowClick()
    {
        ComperisonColor(Color.yellow);
    }

    public void ComperisonColor(Color color)
    {
        // Once the round is won or lost, further presses do nothing.
        if (lossPanel.activeSelf || winPanel.activeSelf)
            return;
        StartCoroutine(NewColor(color));
        // numberColorForAnswer is the index of the next color expected, counted from the top of
        // the column.
        if (colors[numberColorForAnswer] != color)
        {
            StartCoroutine(NotCorrect());
            return;
        }
        // With 3 colors, the third correct press, at index 2, wins.
        if (numberColorForAnswer == level - 1)
        {
            StartCoroutine(Correct());
            PlayerPrefs.SetInt("LevelColors", currentLevel + 1);
        }
        numberColorForAnswer++;
    }

    IEnumerator NewColor(Color color)
    {
        // The 0.1-second white flash makes a repeat press of the same color visible.
        answerPanel.GetComponent<Image>().color = Color.white;
        yield return new WaitForSeconds(0.1f);
        answerPanel.GetComponent<Image>().color = color;
    }
}
