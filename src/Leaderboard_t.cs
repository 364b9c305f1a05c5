using UnityEngine;
using Steamworks;

public class Leaderboard_t
{
	/// This class was purely made for displaying and uploading int scores for 
	/// incremental(AKA time based) games.

    public string m_strName;
    /// <summary>
    /// Stays at its default until OnFindLeaderboard fills it. Uploads use this handle, not the
    /// name.
    /// </summary>
    public SteamLeaderboard_t m_hHandle; //this is what steam sees the name as

	public string[] Leaderboards;

    public Leaderboard_t(string name)
    {
        m_strName = name;
    }
}
