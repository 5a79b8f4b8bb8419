using UnityEngine;

public class ObjectVisibleControl : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Invoke("SetVisible", 2f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void SetVisible()
	{
		this.gameObject.SetActive(false);
	}
}
