using UnityEngine;

public class GuideClick : MonoBehaviour {

    public string GuideAliasName;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
