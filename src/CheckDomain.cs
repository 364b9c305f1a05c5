/*
 * On enable, scans the page URL of a web build for any listed host substring; a match stores
 * AllowIdNet as 1 and clears localServer.
 */
using UnityEngine;
using System;

public class CheckDomain : MonoBehaviour {
	
	public string[] DomainsToIgnore;
	public static bool localServer = true;
 
	void OnEnable()
	{
		DomainsToIgnore = new [] {"id.net","dollmania.com","y8.com","pog.com","gamepost.com","unitygamehub.com","ping2world","ping2world.com","fffff"};
		foreach (string blacklistItem in DomainsToIgnore){
			if (Application.absoluteURL.Contains(blacklistItem)){
				PlayerPrefs.SetInt ("AllowIdNet",1);
				localServer = false;
			}
		}
	}
	
	

}
