using UnityEngine;

public class GuideId : MonoBehaviour {

    public string GuideAliasName;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
