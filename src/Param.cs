using UnityEngine;

public class Param : MonoBehaviour {
	/// <summary>
	/// For dropped numbers this is the value used in sums and products.
	/// </summary>
	public float val;
	public float boost_price;
	public string boost_name;
	public int heart_id;

	// Use this for initialization
	void Start () {
		if(boost_name == "+20")
		{
			// The price rises 1000 per owned boost: none owned costs 2000, one costs 3000. It is
			// written to the parent's child 1.
			boost_price = ((PlayerPrefs.GetInt("+20") + 2 ) * 1000);
			gameObject.transform.parent.transform.GetChild(1).GetComponent<UnityEngine.UI.Text>().text = "" + boost_price;
		}

	}

	// Update is called once per frame
	void Update () {
	
	}
}
