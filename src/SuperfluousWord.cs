/*
 * A click only raises a flag. On the next Update this Text's string is passed once to
 * WordsLevel.ClickWordAnswer.
 */
using UnityEngine;
using UnityEngine.UI;


public class SuperfluousWord : MonoBehaviour
{
    private Text txt;
    private WordsLevel words;
    private bool click;

    void Start()
    {
        words = new WordsLevel();
        txt = GetComponent<Text>();
    }

    void Update()
    {
        if (click)
        {
            words.ClickWordAnswer(txt.text);
            click = false;
        }
    }

    public void Click()
    {
        click = true;
    }
}
