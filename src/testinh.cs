using UnityEngine;

public class testinh : MonoBehaviour {

    [SerializeField]
    private GameObject mySphere;

    private int val = 1;
    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Spawns one sphere every frame, each one unit further along x: 1, 2, 3 and so on.
        GameObject sphere = Instantiate(mySphere , new Vector3(1*val,20,5),Quaternion.identity )as GameObject;
        val++;

	}

    void FixedUpdate()
    {
        
    }
}
