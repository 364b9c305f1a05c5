/*
 * Shows one coin pack's sale-adjusted amount and price, looked up by myID, and buys that pack with
 * a click sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinPackButton : MonoBehaviour {
	public Text text1;
	public Text text2;
	public int myID;

	// Use this for initialization
	void Start () {
		// Multiplication happens before concatenation, so 100 coins at multiplier 2 reads "200
		// coins!".
		text1.text = StoreScreen.coinAmounts [myID] * StoreScreen.saleMultiplier + " coins!";
		text2.text = StoreScreen.prices [myID];
	}

	void Update () {
		
	}
	public void BuyButtonPressed(){
		StoreScreen.clickToBuyAPack (myID);
		GetComponent<AudioSource> ().Play ();
	}
}
