/*
 * Reveals the saved "coins" score in the attached Text one digit per step, left to right, playing
 * the gameplay score sound each time. Steps are spaced by that sound's length plus Delay, and once
 * every digit is shown, both completion flags are set.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ScoreSparker : MonoBehaviour {
	public static bool scoreSparkerFinished;
	private int RecentScore;
	int[] RecentScoreArray;
	private Text textComponent;
	private float counter;

	public float Delay = 2;

	void Start(){
		counter = Delay;
		RecentScore = PlayerPrefs.GetInt ("coins", 0);
		textComponent = GetComponent<Text> ();
		// Zero shows "0" against a one-slot array, so Update finishes at once.
		if (RecentScore == 0) {
			textComponent.text = "0";
			RecentScoreArray = new int[1];
		}else {
			RecentScoreArray = GetIntArray (RecentScore);
		}
	}

	// Update is called once per frame
	void Update () {
		if(textComponent.text.Length == RecentScoreArray.Length){
			scoreSparkerFinished = true;
			GameResources.Resources.ScoreUpdateCompleted = true;
			return;
		}

		if (counter <= 0) {
			counter = GamePlay.gameplay.ScoreSound.length + Delay;
			textComponent.text = getScoreText (RecentScoreArray);
			AudioSource.PlayClipAtPoint (GamePlay.gameplay.ScoreSound, Camera.main.transform.position, 1);
		} else {
			// Counts down in seconds, as the sound length and Delay are.
			counter -= Time.deltaTime;
		}
	}


	/// <summary>
	/// Takes digits by mod 10, e.g. 305 gives 5, 0, 3, reversed to 3, 0, 5.
	/// </summary>
	private int[] GetIntArray(int num)
	{
		List<int> listOfInts = new List<int>();
		while (num > 0)
		{
			listOfInts.Add(num % 10);
			num = num/10;
		}
		listOfInts.Reverse();
		return listOfInts.ToArray();
	}


	private string getScoreText(int[] score){
		if (textComponent.text != string.Empty && textComponent.text.Length <= RecentScoreArray.Length) {
			return textComponent.text + score [textComponent.text.Length].ToString ();
		}else 
			return score [0].ToString();
	}
}
