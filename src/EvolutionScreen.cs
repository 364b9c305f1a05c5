using UnityEngine;

public class EvolutionScreen : MonoBehaviour {

    /// <summary>
    /// Closes counted toward the interstitial ad, shared with ComicScreen.
    /// </summary>
    public static int adCounter;
}
