/*
 * Runs a word-memory round. Start shuffles the word list for the user's language, shows a number
 * of words that depends on the level, and puts the I-remember button in the row after them. The
 * answer list holds those words plus the next unshown word. When the button is pressed or the
 * countdown ends, the touch area is disabled and the answer panel appears three seconds later. A
 * chosen word arrives through the static answer field, and Update compares it with the new word,
 * then shows the win or loss panel and loads scene 4 after two seconds.
 */
using Assets.Scripts;
using CnControls;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class WordsLevel : MonoBehaviour
{
	public Text textDone;
	public Text textClickOnWord;
	public Text textWrong;
	public Text textRight;
	public Text textMenu;
	public Text textContinue;
	public Text TextWord;
	private List<string> words;
	private List<string> wordsForAnswer;
	public Button buttonIRemember;
	public Text TextAnswer;
	public Canvas canvas;
	public GameObject empty;
	public GameObject lossPanel;
	public GameObject winPanel;
	public GameObject answerPanel;
	public GameObject ForTextInAnswerPanel;
	public GameObject waitPanel;
	public GameObject tochpad;
	public static string answer;
	private string correctAnswer;
	public Text textTime;
	private float timeF;
	private float timeEq;
	bool timeLessOne;
	private int level;
	private int currentLevel;
	// Use this for initialization
	void Start () 
	{
		//localisation
		textDone.text = TextData.done[TextData.userLanguage];
		textWrong.text = TextData.wrong [TextData.userLanguage];
		textRight.text = TextData.right [TextData.userLanguage];
		textClickOnWord.text = TextData.clickOnWord [TextData.userLanguage];
		textMenu.text = TextData.menu[TextData.userLanguage];
		textContinue.text = TextData.continue_[TextData.userLanguage];
		currentLevel = PlayerPrefs.GetInt("LevelWorld");
		//timer
		timeEq = 2.5f * (currentLevel + 4);
		MenuButtonHelper.InstantiateMenu ();


		level = currentLevel + 4;
		wordsForAnswer = new List<string> ();
		words = TextData.wordsArray[TextData.userLanguage];
		DataHelper.Shuffle (words);
		// Rows 0 to level - 1 get words and row level gets the button, so level 4 shows four
		// words; the Count - 1 bound ends the loop earlier on a short list.
		for (int i = 0;i <= level && i < words.Count - 1 ; i++) 
		{
			if (i == level) 
			{
				buttonIRemember.transform.position = new Vector2(Screen.width / 2, Screen.height - Screen.height / 10 - i * Screen.height / 7);
			}
			else
			{
				Text NewWord = Instantiate(TextWord, new Vector2(0, 0), Quaternion.identity);
				NewWord.transform.SetParent(canvas.transform, false);//что бы правильно отображалось
				NewWord.transform.SetParent(empty.transform, false); 
				// Rows start a tenth of the screen below the top and step down by a seventh of its
				// height; with an integer height of 1920 this gives y = 1728 - i × 274.
				NewWord.transform.position = new Vector2 (Screen.width / 2, Screen.height - Screen.height / 10 - i * Screen.height / 7);
				NewWord.text = words[i];
				wordsForAnswer.Add (words [i]);
			}
		}
		// The shown words are words[0] to words[Count - 1], so words[Count] was never shown: it is
		// the new word.
		correctAnswer = words [wordsForAnswer.Count];
		wordsForAnswer.Add (correctAnswer);
		DataHelper.Shuffle (wordsForAnswer);
		for (int i = 0; i < wordsForAnswer.Count; i++) 
		{
			Text NewWord = Instantiate(TextAnswer, new Vector2(0, 0), Quaternion.identity);
			NewWord.transform.SetParent(canvas.transform, false);
			NewWord.transform.SetParent (answerPanel.transform, false);
			NewWord.transform.SetParent (ForTextInAnswerPanel.transform, false);
			NewWord.transform.position = new Vector2 (Screen.width / 2, Screen.height - Screen.height / 10 - i * Screen.height / 7);
			NewWord.text = wordsForAnswer[i];
		}

	}

	// Update is called once per frame
	void Update () 
	{
		textTime.text = Convert.ToInt16 (timeEq).ToString ();
		//timer
		timeF += Time.deltaTime;
		if (timeF >= 0.1f && timeEq > 0) {
			timeEq = timeEq - 0.1f;
			timeF = 0;
		}
		// Running out of time acts like pressing the button, and timeLessOne keeps this branch
		// from running every frame.
		if (timeEq <= 0 && !timeLessOne) {
			IRememberClick ();
			MenuButtonHelper.InstantiateMenu ();
			timeLessOne = true;
		}

		//scroll
		ScrollingItems.AddScrolling (empty,ForTextInAnswerPanel);
		//answer
		if (answer!=null) 
		{
			// The active-panel checks stop a later answer from showing the opposite result once a
			// panel is up, and clearing answer makes each click count once.
			if (answer == correctAnswer && !lossPanel.activeSelf) 
			{
				StartCoroutine (Correct ());
			}
			if (answer != correctAnswer && !winPanel.activeSelf)
			{
				StartCoroutine (NotCorrect ());
			}
			answer = null;
		}
	}

	public void IRememberClick()
	{
		tochpad.SetActive (false);
		timeEq = 0;
		// Setting the flag here also keeps the timeout branch in Update from running after an
		// early press.
		timeLessOne = true;
		StartCoroutine (WaitThreeSecond ());
	}
	public void ClickWordAnswer(string Answer)
	{
		answer = Answer;
	}
	IEnumerator WaitThreeSecond()
	{
		waitPanel.SetActive (true);
		yield return new WaitForSeconds(3);
		waitPanel.SetActive (false);
		answerPanel.SetActive (true);
	}
	public IEnumerator NotCorrect()
	{
		lossPanel.SetActive (true);
		yield return new WaitForSeconds(2);
		SceneManager.LoadScene (4);
	}
	IEnumerator Correct()
	{
		// LevelWorld advances only while currentLevel + 3 differs from the Russian word-list
		// count, so the level stops rising at that point.
		if (currentLevel + 3 != TextData.wordsRussian.Count) {
			PlayerPrefs.SetInt ("LevelWorld", currentLevel + 1);
		}
		winPanel.SetActive (true);
		yield return new WaitForSeconds(2);
		SceneManager.LoadScene (4);
	}
}
