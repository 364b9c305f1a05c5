/*
 * Bomb placed at z -2; blowUp flags the explosion prefab as a bomb explosion before cloning it at
 * z -4, so the copy carries the flag, then destroys the bomb.
 */
using UnityEngine;

public class Bomb : MonoBehaviour {
    public Transform explosion;

    // Use this for initialization
    void Start () {
        transform.position = new Vector3(transform.position.x, transform.position.y, -2);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void blowUp()
    {
        print("Blowing up bomb!");
        explosion.GetComponent<Explosion>().bombExplosion = true;
        Instantiate(explosion, new Vector3(transform.position.x, transform.position.y, -4), Quaternion.identity);

        Destroy(gameObject);
    }
}
