/*
 * Tests GameManager's streak, gauge and win rules, and MenuPengaturan's sound toggle, directly on
 * components with no scene loaded. Results are read back from PlayerPrefs keys and
 * Engine.nextScene. Each test gets a fresh GameManager on a reset engine, with the gauge at 25 and
 * winlose naming the scene to load.
 */
using UnityEngine;
using Xunit;

/// <summary>GameManager's scoring rules and the sound toggle, on the scripts alone.</summary>
public class RulesTests
{
	readonly GameManager game;

	public RulesTests()
	{
		Engine.Reset();
		game = new GameObject("game").AddComponent<GameManager>();
		game.winlose = "HighScore";
		PlayerPrefs.SetFloat("Parameter", 25);
	}

	[Fact]
	public void AddStreak_RaisesTheMultiplierPastTenTwentyAndThirty_AndCopiesTheStreak()
	{
		// Indexed by streak, with index 0 unused: the multiplier steps up on the 11th, 21st and
		// 31st hit. GetScore is checked against 100 times the current multiplier, not a running
		// total.
		int[] multiplierAfter = { 0, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 4, 4 };
		for (int streak = 1; streak <= 32; streak++)
		{
			game.AddStreak();
			Assert.Equal(100 * multiplierAfter[streak], game.GetScore());
			Assert.Equal(multiplierAfter[streak], PlayerPrefs.GetInt("Mult"));
		}
		Assert.Equal(32, PlayerPrefs.GetInt("Streak"));
		Assert.Equal(32, PlayerPrefs.GetInt("HighStreak"));

		// After a reset, Streak starts again from 1 while HighStreak keeps the best run of 32.
		game.ResetStreak();
		game.AddStreak();
		Assert.Equal(1, PlayerPrefs.GetInt("Streak"));
		Assert.Equal(32, PlayerPrefs.GetInt("HighStreak"));
	}

	[Fact]
	public void AddStreak_RaisesTheGaugeByOneButNeverPast48()
	{
		PlayerPrefs.SetFloat("Parameter", 46);
		game.AddStreak();
		Assert.Equal(47, PlayerPrefs.GetFloat("Parameter"));
		game.AddStreak();
		game.AddStreak();
		Assert.Equal(48, PlayerPrefs.GetFloat("Parameter"));
	}

	[Fact]
	public void ResetStreak_TakesTwoOffTheGauge_AndBelowZeroLosesTheRun()
	{
		for (int i = 0; i < 15; i++)
		{
			game.AddStreak();
		}
		// The 15-hit streak had a multiplier of 2. A gauge of 2 minus 2 lands exactly on 0, which
		// does not lose.
		PlayerPrefs.SetFloat("Parameter", 2);
		game.ResetStreak();
		Assert.Equal(0, PlayerPrefs.GetFloat("Parameter"));
		Assert.Equal(0, PlayerPrefs.GetInt("Streak"));
		Assert.Equal(1, PlayerPrefs.GetInt("Mult"));
		Assert.Equal(100, game.GetScore());
		Assert.Null(Engine.nextScene);

		// From 0, another miss goes below zero: Winlose becomes 0 and the winlose scene is
		// requested.
		PlayerPrefs.SetInt("Winlose", 1);
		game.ResetStreak();
		Assert.Equal(0, PlayerPrefs.GetInt("Winlose"));
		Assert.Equal("HighScore", Engine.nextScene);
	}

	[Fact]
	public void Win_ReplacesOnlyThePlayedSongsHighScore_OnlyWhenScoreIsGreater()
	{
		// Judul 2 selects the key HighScore2. 499 leaves 500 in place; 501 replaces it without
		// touching the other songs' keys.
		PlayerPrefs.SetInt("Judul", 2);
		PlayerPrefs.SetInt("HighScore", 100);
		PlayerPrefs.SetInt("HighScore2", 500);
		PlayerPrefs.SetInt("Score", 499);
		game.Win();
		Assert.Equal(500, PlayerPrefs.GetInt("HighScore2"));

		PlayerPrefs.SetInt("Score", 501);
		game.Win();
		Assert.Equal(501, PlayerPrefs.GetInt("HighScore2"));
		Assert.Equal(100, PlayerPrefs.GetInt("HighScore"));
		Assert.Equal(0, PlayerPrefs.GetInt("HighScore3"));
		Assert.Equal(1, PlayerPrefs.GetInt("Winlose"));
		Assert.Equal("HighScore", Engine.nextScene);
	}

	[Fact]
	public void Suara_SwapsOneAndZero_AndLeavesAnotherValue()
	{
		MenuPengaturan pengaturan = game.gameObject.AddComponent<MenuPengaturan>();
		PlayerPrefs.SetFloat("Suara", 1);
		pengaturan.suara();
		Assert.Equal(0, PlayerPrefs.GetFloat("Suara"));
		pengaturan.suara();
		Assert.Equal(1, PlayerPrefs.GetFloat("Suara"));
		// Only 0 and 1 are swapped; any other value stays as it is.
		PlayerPrefs.SetFloat("Suara", 0.5f);
		pengaturan.suara();
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("Suara"));
	}
}
