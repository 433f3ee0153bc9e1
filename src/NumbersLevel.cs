/*
 * A memory level that shows nine random numbers during a 30-second countdown. The first press of
 * the button, or the timeout, hides the numbers and enables the input fields. A second press
 * compares each answer with the stored number. If all nine match, the level stored in PlayerPrefs
 * is raised by one. After either result a panel is shown for two seconds and then scene 3 is
 * loaded. The field done tracks the phase: 0 while memorising, 1 while answering, and 2 once the
 * answers have been checked.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class NumbersLevel : MonoBehaviour
{
    private int currentLevel;
    public Text textDone;
    public Text textWrong;
    public Text textRight;
    public Text textMenu;
    public Text textContinue;
    public InputField[] inputFields;
    private List<int> mas;
    public Text[] textCell;
    public Text[] textForAnswer;
    public GameObject lossPanel;
    public GameObject winPanel;
    private int maxNumber;
    private int done;
    private int counter;
    public Text textTime;
    private float timeEq = 30;
    private float timeF;
    /// <summary>
    /// This makes the timeout run only once. IRememberClick also sets it, so an early manual press
    /// stops the timeout from firing later.
    /// </summary>
    private bool timeLessOne;


    void Start()
    {
        textDone.text = TextData.done[TextData.userLanguage];
        textWrong.text = TextData.wrong[TextData.userLanguage];
        textRight.text = TextData.right[TextData.userLanguage];
        textMenu.text = TextData.menu[TextData.userLanguage];
        textContinue.text = TextData.continue_[TextData.userLanguage];
        currentLevel = PlayerPrefs.GetInt("LevelNumbers");
        MenuButtonHelper.InstantiateMenu();
        for (int i = 0; i < 9; i++)
        {
            
            inputFields[i].keyboardType = TouchScreenKeyboardType.NumberPad;
            inputFields[i].enabled = false;
        }
       
        maxNumber = MaxNumber();
        mas = new List<int>();
        for (int i = 0; i < 9; i++)
        {
            // The upper bound of the integer Random.Range is excluded, so level 0 (max 10)
            // produces numbers from 0 to 9.
            int rand = Random.Range(0, maxNumber); //диапазон генерации
            mas.Add(rand);
            textCell[i].text = rand.ToString();

        }

    }

    void Update()
    {
        // Convert.ToInt16 rounds to the nearest whole second for display; the first press destroys
        // the label.
        if (textTime != null)
            textTime.text = System.Convert.ToInt16(timeEq).ToString();
        timeF += Time.deltaTime;
        // Once at least 0.1 s has built up, the displayed time drops by 0.1 and the build-up is
        // reset to zero.
        if (timeF >= .1f)
        {
            timeEq -= 0.1f;
            timeF = 0;
        }
        if (timeEq <= 0 && !timeLessOne)
        {
            IRememberClick();
            MenuButtonHelper.InstantiateMenu();
            timeLessOne = true;
        }

    }

    public int MaxNumber()
    {
        int max = 10; //минимальный предел генерации + 1
        // The checks are separate ifs, not else-if, so one pass can apply two steps. For level 4:
        // 10→13→16→19, then 19+3=22, which is already ≥20, so +15 gives 37.
        for (int i = 0; i < currentLevel; i++) //Определение числового диапазона
        {
            if (max < 20)
            {
                max += 3; //условие расширения диапазона
            }
            if (max >= 20 && max < 100)
            {
                max += 15;
            }
            if (max >= 100 && max < 1000)
            {
                max += 100;
            }
            if (max >= 1000)
            {
            max += 500;
            }
        }
        return max;
    }

    public void IRememberClick()
    {
        timeLessOne = true;
        // The first call hides the countdown and the numbers and unlocks the answer fields. It
        // does not check anything yet.
        if (done == 0)
        {
            Destroy(textTime);
            for (int i = 0; i < 9; i++)
            {

                inputFields[i].enabled = true;
                Destroy(textCell[i]);

            }
            done++;
        }
        else if (done == 1)
        {
            for (int i = 0; i < 9; i++) //проверка на правильность ответов
            {
                // An empty or non-numeric answer counts as wrong.
                if (int.TryParse(textForAnswer[i].text, out int number) && number == mas[i])
                {
                    counter++;
                }
            }
            // Only nine matches out of nine count as a win. Any miss, including a blank field,
            // leads to the loss panel.
            if (counter == 9)
            {
                PlayerPrefs.SetInt("LevelNumbers", currentLevel + 1); //переход на следующий уровень
                StartCoroutine(Correct());
            }

            if (counter != 9)
            {
                StartCoroutine(NotCorrect());
            }
            // Reset the count, and move on so that later presses check nothing.
            counter = 0;
            done++;

        }

    }
    /// <summary>
    /// Both outcomes work the same way: show a panel, wait two seconds of scaled time, and load the
    /// scene at build index 3.
    /// </summary>
    public IEnumerator NotCorrect()
    {
        lossPanel.SetActive(true);
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene(3);
    }
    IEnumerator Correct()
    {
        winPanel.SetActive(true);
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene(3);
    }
}
