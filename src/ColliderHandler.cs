using UnityEngine;

public class ColliderHandler : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Any trigger contact by a "Player"-tagged collider ends the level as failed.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
       if( other.tag.Equals ("Player")){
            FindObjectOfType<GameplayScript>().ShowGameOver();
        }
    }
}
