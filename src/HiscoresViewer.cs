using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Children 3, 4 and 5 show the best scores for add, multiply and multiply x16. Unset keys show 0.
/// </summary>
public class HiscoresViewer : MonoBehaviour {

	// Use this for initialization
	void Start () {
		transform.GetChild(3).GetComponent<Text>().text = PlayerPrefs.GetFloat("MaxScoreSum") + "";
		transform.GetChild(4).GetComponent<Text>().text = PlayerPrefs.GetFloat("MaxScoreMulti") + "";
		transform.GetChild(5).GetComponent<Text>().text = PlayerPrefs.GetFloat("MaxScoreMultiX") + "";
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
