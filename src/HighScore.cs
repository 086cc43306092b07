using UnityEngine;

/// <summary>
/// Keeps the best coach score; the leaderboard service it would report to is not rebuilt.
/// </summary>
public class HighScore : MonoBehaviour
{
	public void SetScore(int score)
	{
		if (score > PlayerPrefs.GetInt("HighScore"))
			PlayerPrefs.SetInt("HighScore", score);
	}
}
