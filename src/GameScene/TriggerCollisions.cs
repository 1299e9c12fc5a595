using UnityEngine;

public class TriggerCollisions : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col)
	{
		Debug.Log("HIT SOMETHING");
	}
}
