/*
 * Hides the shake toggle until the shaker pref is nonzero, and stores the toggle as 2 for on or 1
 * for off.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class ShakeOnOff : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("shaker") == 0)
		{
			gameObject.SetActive(false);
		}
	}

	public void ShakeOn()
	{
		if(GetComponent<Toggle>().isOn)
			{
				PlayerPrefs.SetInt("shakeon",2);
			}
			else
			{
				PlayerPrefs.SetInt("shakeon",1);
			}

	}
}
