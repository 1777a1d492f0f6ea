using UnityEngine;
using UnityEngine.UI;

public class ButCLick : MonoBehaviour {


	public string answer_string;
	public float answer_f;
	// Use this for initialization
	void Start () {
	}
	public void answer(Button but){
		// Appends the pressed key's label, so typed digits build the answer left to right.
		answer_string = answer_string + but.GetComponentInChildren<Text> ().text;
	}
	public void ok_checker(){
		// An empty answer, when OK is pressed before any key, counts as 0.
		float.TryParse(answer_string, out answer_f);
		answer_string = string.Empty;
		gameObject.GetComponent<Generator> ().CheckSum (answer_f);
	}
	public void Reloader () {
		Application.LoadLevel (Application.loadedLevel);
	}
	public void Remover(){
		// Guarded because Remove with index -1 throws on an empty string.
		if (answer_string.Length>0)
			answer_string = answer_string.Remove(answer_string.Length-1);
	}
	void FixedUpdate () {
	}
}
