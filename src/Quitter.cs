using UnityEngine;

public class Quitter : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// true quits the app; false only hides the dialog.
	/// </summary>
	public void ExitSure(bool isQuit)
	{

		if(isQuit)
		{
			Application.Quit();
		}else
		{
			Debug.Log("NIEIDE");
			gameObject.SetActive(false);
		}
	}
}
