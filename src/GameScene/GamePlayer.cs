using UnityEngine;

/// <summary>
/// The player during a run: its state, the revive and the end of the run.
/// </summary>
public class GamePlayer : MonoBehaviour
{
	public static PlayerState GamePlayerPlayerState = PlayerState.Running;

	public void OnMenuResurrect()
	{
		GamePlayerPlayerState = PlayerState.Running;
		NMenuManager.Manager.ResumeGame();
	}

	public void SendToDeathMenu()
	{
		// bank the run's coins
		GameData.CoinsToSpend += GameData.CoinsCollectedOnRun;
		PlayerData.Coins = GameData.CoinsToSpend;
		PlayerData.TotalCoins += GameData.CoinsCollectedOnRun;

		if (GameData.ScoreThisRun > PlayerData.BestScore)
		{
			GameData.HitHighscore = true;
			PlayerData.BestScore = GameData.ScoreThisRun;
			GameData.BestScore = (int)GameData.ScoreThisRun;
		}

		PlayerData.TotalDistance += GameData.DistanceThisRun;
		if (GameData.DistanceThisRun > PlayerData.FurthestDistance)
		{
			PlayerData.FurthestDistance = GameData.DistanceThisRun;
		}
		PlayerData.SaveAll();

		GameData.JustRun = true;
		GameData.GameState = GameState.Menu;

		if (PlayerData.SignedInToFacebook == 0)
		{
			NMenuManager.Manager.DisplayFacebookPopup();
		}
		else if (GameData.HitHighscore)
		{
			NMenuManager.Manager.DisplayMenuHighScore(false);
		}
		else
		{
			NMenuManager.Manager.OnDeathMenuShow(false);
		}
	}
}
