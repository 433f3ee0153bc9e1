/*
 * Runs a timed picture-memory round. Start shuffles picture IDs 0 to 31 and shows the first nine
 * as sprites loaded from Resources by their number. It also prepares ten candidate answers, those
 * nine plus one extra, in shuffled order. Update counts the limit down, and when it runs out it
 * covers the pictures and opens the answer panel. ReloadPicture only records a placement in static
 * fields; the next Update swaps in the sprite and starts the win or loss coroutine, which shows a
 * panel for two seconds and loads scene 2.
 */
using Assets.Scripts;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using System;

public class TimePicturesLevel : MonoBehaviour
{    
	public Text textBack;
	public Text textWrong;
	public Text textRight;
	public Text textMenu;
	public Text textContinue;
	private int numberPictures = 31;

    public static List<int> mas = null;
	public SpriteRenderer[] sprite;
	public SpriteRenderer[] spriteForAnswer;
	public static List<int> masForAnswer = null;

	public Text textTime;
	private float timeF;
	private float timeEq;
	bool timeLessOne;
	public GameObject answerPanel;
	public GameObject winPanel;
	public GameObject lossPanel;
    public Button buttonMenu;
	public static bool replacementPicture;
	static int numberAnswerStatic;
	static int numbercellStatic;
	static bool loose;
	static bool win;
	static int numberCorrectAnswer;
    // Use this for initialization
    void Start()
    {
        //localisation
		textBack.text = TextData.back [TextData.userLanguage];
		textWrong.text = TextData.wrong [TextData.userLanguage];
		textRight.text = TextData.right [TextData.userLanguage];
		textMenu.text = TextData.menu [TextData.userLanguage];
		textContinue.text = TextData.continue_ [TextData.userLanguage];

        mas = new List<int>();
		masForAnswer = new List<int>();
		numberCorrectAnswer = 0;

        for (int i = 0; i <= numberPictures; i++) 
		{ 
			mas.Add(i);
        }
		DataHelper.Shuffle (mas);

		for (int i = 0; i <10; i++)
		{
			masForAnswer.Add (mas [i]);
		}
		DataHelper.Shuffle (masForAnswer);

		for (int i = 0; i<9; i++)
		{
			sprite [i].sprite = Resources.Load<Sprite> (mas[i].ToString());
		}

		for (int i = 0; i <10; i++)
		{
			spriteForAnswer [i].sprite = Resources.Load<Sprite> (masForAnswer[i].ToString());
		}
		
		timeEq = TimeLevel ();
    }

	// Update is called once per frame
	void Update () {
		// Convert.ToInt16 rounds rather than truncates, so 32.4 shows as 32 and 32.6 as 33.
		textTime.text = Convert.ToInt16 (timeEq).ToString ();
		//timer
		timeF += Time.deltaTime;
		// Time is taken off in 0.1-second steps, and any frame time past 0.1 in the accumulator is
		// dropped when it resets.
		if (timeF >= 0.1f) {
			timeEq = timeEq - 0.1f;
			timeF = 0;
		}

		//when time is up
		if (timeEq <= 0 && !timeLessOne) {
			StopTime ();
			MenuButtonHelper.InstantiateMenu ();
			timeLessOne = true;
		}

		//change picture
		if (replacementPicture) 
		{
			sprite [numbercellStatic].sprite = Resources.Load<Sprite> (masForAnswer [numberAnswerStatic].ToString());
			replacementPicture = false;
		}
		if (loose)
		{
			StartCoroutine (NotCorrect());
			loose = false;
		}
		if (win)
		{
			StartCoroutine (Correct());
			// Each win raises the stored level, so TimeLevel gives less time next round.
			PlayerPrefs.SetInt ("LevelTimePicture", PlayerPrefs.GetInt ("LevelTimePicture") +1);
			win = false;
		}
	}


	void StopTime()
	{
		textTime.enabled = false;
		answerPanel.SetActive (true);
		for (int i = 0; i<9; i++)
		{
			sprite [i].sprite = Resources.Load<Sprite> ("defaultImage");
		}
	}

	/// <summary>
	/// Shrinks a 45-second limit by 15% for each level stored under LevelTimePicture: level 0 gives
	/// 45 seconds and level 2 gives 45 × 0.85 × 0.85 ≈ 32.5 seconds.
	/// </summary>
	public float TimeLevel()
	{
		float time = 45f;
		for (int i = 0; i < PlayerPrefs.GetInt("LevelTimePicture"); i++) {
			time*=0.85f;
		}
		return time;
	}
	public void ReloadPicture(int numberAnswer,int numbercell)
	{
		numberAnswerStatic = numberAnswer;
		numbercellStatic = numbercell;
		replacementPicture = true;
		// A placement is right when the answer's picture ID equals the ID first shown in that
		// cell. Nine right in a row (counter above 8) win, and any wrong one resets the counter
		// and sets the loss flag.
		if (mas [numbercell] == masForAnswer [numberAnswer]) 
		{
			numberCorrectAnswer++;
			if (numberCorrectAnswer > 8) {
				win = true;
				numberCorrectAnswer = 0;
			}
		}
		if (mas [numbercell] != masForAnswer [numberAnswer])
		{
			loose = true;
			numberCorrectAnswer = 0;
		}
	}

	public IEnumerator NotCorrect()
	{
		lossPanel.SetActive (true);
		yield return new WaitForSeconds(2);
		SceneManager.LoadScene (2);
	}
	IEnumerator Correct()
	{
		winPanel.SetActive (true);
		yield return new WaitForSeconds(2);
		SceneManager.LoadScene (2);
	}
}
