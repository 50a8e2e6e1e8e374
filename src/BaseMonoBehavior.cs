using UnityEngine;

public class BaseMonoBehavior : MonoBehaviour {

	void Awake () {

	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Destroy takes effect at frame end, so children are still present while this loop runs.
	/// </summary>
	protected void DestroyChildren()
	{
		foreach (Transform child in transform) {
			Destroy( child.gameObject );
		}
	}
}
