using UnityEngine;

public class PanelShopPos : MonoBehaviour {

	// Use this for initialization
	void Start () {
	// Top-centre pivot, so the panel hangs from its top edge.
	GetComponent<RectTransform>().pivot = new Vector2(0.5f, 1f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
