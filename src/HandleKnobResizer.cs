using UnityEngine;

/// <summary>
/// Records the RectTransform height at start and logs it every frame.
/// </summary>
public class HandleKnobResizer : MonoBehaviour {
	public float ysize;
	// Use this for initialization
	void Start () {
		ysize = GetComponent<RectTransform>().sizeDelta.y;
		
	}
	
	// Update is called once per frame
	void Update () {
		Debug.Log(ysize);
	
	}
}
