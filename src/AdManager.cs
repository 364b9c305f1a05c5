/*
 * Keeps its GameObject alive across scene loads and holds the ad entry points that other screens
 * call; showInterAd, which ComicScreen.destroyMenu calls, goes through showVideoAd.
 */
using UnityEngine;

public class AdManager : MonoBehaviour {
		public int amountAds;
		public int bannerId1;
		private static bool showedAd = false;
		// Use this for initialization
		
		void Start()
		{
		        DontDestroyOnLoad(gameObject);
                       
                }
		
		public static void showVideoAd ()
		{
		}
		public static void whenUnityAdIsOver()
		{
		}
		
		public static void endAd()
		{
		}
	        public void ShowBanner()
		{
		        
		}
		
		public void HideBanner()
		{
		}
		
		public void RemoveBannerAd()
		{
		}
		
		public static void showInterAd()
		{
	              	showVideoAd();
		}
		
		public static void loadInterAd()
		{
		}
}
