/*
 * Shows a button for each boost the player owns (freeze3, freeze5, life), with counts kept in
 * PlayerPrefs. A freeze button sets Time.timeScale to 0 and starts a countdown that Update
 * watches. When the countdown ends, Update removes the snowflake, resets the bg colour, restores
 * time and clears the typed answer. The life button calls HeartRestore on the bg Generator.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoostView : MonoBehaviour {

	public GameObject freeze3_prefab;
	public GameObject freeze5_prefab;
	public GameObject life_prefab;
	float time;
	bool friz;
	public GameObject snowflake_prefab;
	int sound;
	// Use this for initialization
	void Start () {
		sound = PlayerPrefs.GetInt ("sound");
		BoostPanel ("freeze3", freeze3_prefab);
		BoostPanel ("freeze5", freeze5_prefab);
		BoostPanel ("life", life_prefab);
	}
	
	// Update is called once per frame
	void Update () {
		// Unscaled time is needed here because the freeze sets timeScale to 0, which would stop
		// scaled deltaTime.
		time -= Time.unscaledDeltaTime;
		if (time <= 0 && friz == true) {
			Destroy (GameObject.FindGameObjectWithTag ("snowflake"));
			GameObject.FindGameObjectWithTag ("bg").GetComponent<SpriteRenderer> ().color = Color.white;
			Time.timeScale = 1;
			GameObject.FindGameObjectWithTag ("bg").GetComponent<ButCLick> ().answer_string = string.Empty;
			friz = false;
		}
	}

	public void BoostPanel (string name, GameObject prefab) {
		int count = PlayerPrefs.GetInt (name);
		Debug.Log(name+count);
		if (count > 0) {
			GameObject boost = Instantiate (prefab) as GameObject;
			Positioner (boost);

			if (name == "life") {
				HeartDisabler (boost);
			}

			boost.GetComponent<Button> ().onClick.AddListener (() => {
				if (name == "freeze3") {
					if (sound==1)
					{
						GameObject.FindGameObjectWithTag("bg").GetComponent<AudioSource>().Play();
					}
					// Pressing a freeze while one is running restarts the countdown and reuses the
					// existing snowflake rather than adding another.
					if (GameObject.FindGameObjectWithTag ("snowflake") == null){
						Instantiate (snowflake_prefab);
					}
					time = 3;
					Time.timeScale = 0;
					friz = true;
				}
				if (name == "freeze5") {
					if (sound==1)
					{
						GameObject.FindGameObjectWithTag("bg").GetComponent<AudioSource>().Play();
					}
					if (GameObject.FindGameObjectWithTag ("snowflake") == null){
						Instantiate (snowflake_prefab);
					}
					time = 5;
					Time.timeScale = 0;
					friz = true;
				}
				if (name == "life") {
					GameObject.FindGameObjectWithTag ("bg").GetComponent<Generator> ().HeartRestore ();
					if (sound==1)
					{
						GameObject.FindGameObjectWithTag("life_restore").GetComponent<AudioSource>().Play();
					}
				}
				// The count was captured when this button was built, so a press spends one and the
				// recursive call rebuilds the button only if any remain; e.g. 2 becomes 1 and a
				// new button appears.
				PlayerPrefs.SetInt (name, (count - 1));
				Destroy (boost);
				BoostPanel (name, prefab);
			});
		}
	}

	void Positioner(GameObject toPos){
		toPos.transform.SetParent (transform, false);
		toPos.GetComponent<RectTransform> ().offsetMax = new Vector2 (0, 0);
		toPos.GetComponent<RectTransform> ().offsetMin = new Vector2 (0, 0);
	}

	void HeartDisabler(GameObject toDisable) {
		// Checked only when the button is built, so it stays disabled for as long as that button
		// exists.
		if (GameObject.FindGameObjectWithTag ("bg").GetComponent<Generator> ().lifes == 3) {
			toDisable.GetComponent<Button>().interactable = false;
		}
	}
}
