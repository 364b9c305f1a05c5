/*
 * Projectile whose look and sounds come from parallel arrays indexed by a world-dependent
 * mySpriteID. die, called from outside, counts the eat in PlayerPrefs, plays the death sound
 * through the GameController's AudioSource, swaps to the death sprite and starts dieTimer. Update
 * then waits timeToDie seconds and calls explode, which spawns particles, hides the Tongue sprite
 * and destroys the object.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    public int mySpriteID;
    public int world;

    public Sprite[] myParticleSprites;
    public Sprite[] mySprites;
    public Sprite[] myDeathSprites;
    public float[] myVolumes;
    public AudioClip[] mySounds;
    public Transform deathParticle;
    public AudioClip[] shootSnds;

    public int timeToDie = 3;
    /// <summary>
    /// -1 means no countdown is running; die sets it to 0 to start counting seconds.
    /// </summary>
    public float dieTimer = -1;

    public int infoStartAmount = 40;

    public int myPathID = -1;
    // Use this for initialization
    void Start()
    {
        world = GameController.world;
        // World 6 uses index 2, world 7 uses index 1 and every other world uses index 0. shootSnds
        // and mySprites are read without a bounds check, so each needs at least three entries.
        if(world == 6)
        {
            mySpriteID = 2;
        }
        else if(world == 7)
        {
            mySpriteID = 1;

        } else
        {
            mySpriteID =0;
        }

        if (!GameController.lost)
        {
            if (GameStats.sfxOn)
            {
                GetComponent<AudioSource>().clip = shootSnds[mySpriteID];

                GetComponent<AudioSource>().Play();
            }
        }
        gameObject.GetComponent<SpriteRenderer>().sprite = mySprites[mySpriteID];
        myPathID = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (dieTimer >= 0)
        {
            dieTimer += Time.deltaTime;
        }

        // At -1 the timer never exceeds timeToDie, so explode only follows a die call; with the
        // default of 3, it runs three seconds after die.
        if (dieTimer > timeToDie)
        {
            explode();
        }
    }

    public void explode()
    {
        print("MAKING PARTICLES!");

        // Shared static slot, assigned before the five particles are spawned so it holds this
        // bullet's sprite when they are created.
        GameController.particleSprite = myParticleSprites[mySpriteID];
        Instantiate(deathParticle, transform.position, Quaternion.identity);
        Instantiate(deathParticle, transform.position, Quaternion.identity);
        Instantiate(deathParticle, transform.position, Quaternion.identity);
        Instantiate(deathParticle, transform.position, Quaternion.identity);
        Instantiate(deathParticle, transform.position, Quaternion.identity);

        GameObject.Find("Tongue").GetComponent<SpriteRenderer>().enabled = false; 
        Destroy(gameObject);
    }
    public void die()
    {

        // Increments a lifetime counter keyed at 40 plus the index, so a world 6 bullet bumps
        // eatenAmounts42; a missing key reads as 0.
        PlayerPrefs.SetInt("eatenAmounts" + (infoStartAmount + mySpriteID), PlayerPrefs.GetInt("eatenAmounts" + (infoStartAmount + mySpriteID)) + 1);
        if (mySpriteID < mySounds.Length)
        {
            if (mySounds[mySpriteID])
            {
                GameObject.Find("GameController").GetComponent<AudioSource>().volume = myVolumes[mySpriteID] + 0.2f;

                if (GameController.slowMoActive)
                {
                    GameObject.Find("GameController").GetComponent<AudioSource>().pitch = GameObject.Find("GameController").GetComponent<GameController>().slowSoundAmount;
                }
                else
                {
                    GameObject.Find("GameController").GetComponent<AudioSource>().pitch = 1;

                }
                if (!GameController.lost)
                {


                    if (GameStats.sfxOn)
                    {
                        GameObject.Find("GameController").GetComponent<AudioSource>().PlayOneShot(mySounds[mySpriteID]);
                    }


                }
            }
        }
        if(mySpriteID < myDeathSprites.Length)
        {
            if (myDeathSprites[mySpriteID])
            {
                gameObject.GetComponent<SpriteRenderer>().sprite = myDeathSprites[mySpriteID];

            }
        }
        print("set the die timer to 0");
		dieTimer = 0f;
    }
}
