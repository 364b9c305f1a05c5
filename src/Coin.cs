/*
 * Coin that is thrown upward when spawned and removes itself after six seconds. It swaps to a
 * yellow slow-motion look while slow motion is active and is collected by hovering the cursor over
 * it while the game is unpaused.
 */
using UnityEngine;

public class Coin : MonoBehaviour {

    public float speed = 0.5f;
    public GameObject coinParticles;
    public Sprite myNormSprite;
    public Sprite mySlowMoSprite;

    public float myHeight;
    public bool goingOtherWay;

    // Use this for initialization
    void Start () {
        // Removal is scheduled whether or not the coin gets collected.
        Invoke("DestroySelf", 6);
        ThrowMe();
    }
    private void ThrowMe()
    {
        transform.position = new Vector3(transform.position.x, transform.position.y, -4f);
        // Integer arguments, so the upward impulse is 10 to 14 inclusive, never 15.
        float randY = Random.Range(10, 15);
        Vector2 direction = new Vector2(0, randY);

        GetComponent<Rigidbody2D>().AddForce(direction, ForceMode2D.Impulse);

    }
    public void DestroySelf()
    {
        Destroy(gameObject);
    }
	// Update is called once per frame
	void Update () {

        if (GameController.slowMoActive)
        {
            print("SLOW MO COLORS!");
            GetComponent<SpriteRenderer>().color = Color.yellow;
            GetComponent<SpriteRenderer>().sprite = mySlowMoSprite;
        }
        else
        {
            GetComponent<SpriteRenderer>().color = Color.white;
            GetComponent<SpriteRenderer>().sprite = myNormSprite;
        }	
	}

    /// <summary>
    /// Runs every frame the cursor stays over the coin, not only when it enters.
    /// </summary>
    void OnMouseOver()
    {
        if (!GameController.paused)
        {
            GameController.collectCoin(gameObject);
            if (GameStats.sfxOn)
            {
                GetComponent<AudioSource>().volume = 0.4f;

                GetComponent<AudioSource>().Play();
            }
        }
        }
}
