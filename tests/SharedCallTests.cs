// J22 to J24: the calls that other scripts make (GameConfig, LevelManager) and the menu music.
// GameConfig and LevelManager are called directly, as the scripts that use them would.
using System.Collections;
using System.Linq;
using UnityEngine;
using Xunit;

public class SharedCallTests
{
	[Fact]
	public void GameConfigKeepsTopListsSavesCoinsAndGunsAndOpensTheStore()
	{
		// The prefs go to Play's own file, so the GameConfig calls below can be read back from
		// Prefs.
		using (Play play = new Play("FirstWrite=s:1\n"))
		{
			ArrayList top = null;
			// Each checkTop call inserts one score and returns the list, highest first. Of 300,
			// 100, 500 and 200, the top three 500, 300 and 200 stay, and 100 drops.
			foreach (int score in new[] { 300, 100, 500, 200 }) top = GameConfig.checkTop("score", score);
			Assert.Equal(new object[] { 500, 300, 200 }, top.Cast<object>().Take(3));
			GameConfig.checkTop("kills", 7);
			GameConfig.getTopList("score");
			foreach (string line in new[] { "score1=i:500", "score2=i:300", "score3=i:200", "lastscore=i:200", "kills1=i:7", "lastkills=i:7" })
				Assert.Contains(line + "\n", play.Prefs);
			// Only three slots are kept per list.
			Assert.DoesNotContain("score4", play.Prefs);

			playerstate.jinqian = 4321;
			GameConfig.UpdateLocalCoins();
			Assert.Contains("jinqian=i:4321\n", play.Prefs);
			playerstate.jinqian = 777;
			GameConfig.gunOwned = new[] { 0, 0, 1 };
			// Coins and owned guns are both written. The statics are then cleared so the second
			// Play shows they come back from the prefs alone.
			GameConfig.UpdateLocalConfig();
			playerstate.jinqian = 0;
			GameConfig.gunOwned = new[] { 0, 0, 0 };
			using (new Play(play.Prefs))
			{
				Assert.Equal(777, playerstate.jinqian);
				// Gun one comes back as owned, though it was saved as 0.
				Assert.Equal(new[] { 1, 0, 1 }, GameConfig.gunOwned);
			}
			// Resets the static so it does not carry over.
			GameConfig.gunOwned = new[] { 1, 0, 0 };
		}
		using (Play play = new Play())
		{
			GameConfig.MoreGame();
			GameConfig.RateGame();
			GameConfig.QuitGame();
			// The three calls reach the host in order.
			Assert.Contains("OpenURL http://list.moregames.example/android?language=en&tag=moregames\nAdunionIns.ShowFullScreenAdCs gamedetail\nApplication.Quit", play.Output);
			Assert.True(Engine.HasQuit);
		}
	}

	[Fact]
	public void LevelManagerDrawsWithinTheQuotaAndReportsTheLevelOver()
	{
		using (Play play = new Play("FirstWrite=s:1\n"))
		{
			play.Do("tap mainui/Buttonstart/Buttonstart", "tap panel/go");
			// After reset, two StartNewLevel calls give a quota of 9 zombies.
			LevelManager.reset();
			LevelManager.StartNewLevel();
			LevelManager.StartNewLevel();
			int[] drawn = new int[3];
			for (int n = 9; n > 0; n--)
			{
				Assert.Equal(n, LevelManager.GetLeftZombieNum());
				Assert.DoesNotContain("CheckLevelOver", Check(play));
				// Each draw lowers the count left by one; across the 9 draws the types come out 8,
				// 1 and 0.
				drawn[LevelManager.self.GetEnemyType()]++;
			}
			Assert.Equal(new[] { 8, 1, 0 }, drawn);
			Assert.Contains("CheckLevelOver true", Check(play));
			play.Do("wait 8");
			Assert.NotEmpty(ZombieManager.zombieArray);
			// Once drawn zombies are alive after the wait, the level no longer reports over.
			Assert.DoesNotContain("CheckLevelOver", Check(play));
			LevelManager.StartNewLevel();
			Assert.Equal(9, LevelManager.GetLeftZombieNum());
			for (int level = 4; level <= 8; level++) LevelManager.StartNewLevel();
			// Five more levels, up to level 8, raise the quota to 22.
			Assert.Equal(22, LevelManager.GetLeftZombieNum());
		}
	}

	static string Check(Play play)
	{
		// Keeps only what CheckLevelOver prints, by cutting the output at its length before the
		// call.
		int mark = play.Output.Length;
		LevelManager.CheckLevelOver();
		return play.Output.Substring(mark);
	}

	[Fact]
	public void MenuMusicStopsOnStartPausesOnExitAndPlaysOnNo()
	{
		using (Play play = new Play())
		{
			AudioSource music = GameObject.Find("GameManager").GetComponent<GameManager>().backMC;
			Assert.True(music.isPlaying);
			// Exit pauses the menu music, and answering no resumes it.
			play.Do("tap mainui/Buttonexit/Buttonexit");
			Assert.False(music.isPlaying);
			play.Do("tap no");
			Assert.True(music.isPlaying);
			play.Do("tap mainui/Buttonstart/Buttonstart");
			Assert.False(music.isPlaying);
		}
	}
}
