using UnityEngine;

public class ddl : MonoBehaviour {

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnCollisionEnter2D(Collision2D coll)
    {
        // Removed on hitting the ground or the character, after the character has handled the
        // collision.
        if (coll.gameObject.tag == "ground"||coll.gameObject.tag == "chara")
        {
            Destroy(this.gameObject);
        }

    }

    /// <summary>
    /// 3D trigger callback; it does not fire for 2D colliders.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        Destroy(this.gameObject);
    }
}
