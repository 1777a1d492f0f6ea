/*
 * Copies the typed answer from the bg object's ButCLick into this Text every physics step.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnswerView : MonoBehaviour {

	private GameObject bg;
	// Use this for initialization
	void Start () {
		bg = GameObject.FindGameObjectWithTag ("bg");
	}
	
	void FixedUpdate () {
		GetComponent<Text>().text = bg.GetComponent<ButCLick> ().answer_string; 
	}
}
