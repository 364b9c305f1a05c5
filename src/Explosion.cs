using UnityEngine;

public class Explosion : MonoBehaviour {

    /// <summary>
    /// Set by Bomb.blowUp before the explosion is made.
    /// </summary>
    public bool bombExplosion;
}
