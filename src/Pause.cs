using UnityEngine;

/// <summary>
/// Both methods are empty; the component has no effect.
/// </summary>
public class Pause : MonoBehaviour {


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
