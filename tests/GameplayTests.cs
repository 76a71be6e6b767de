/*
 * Plays song 1 over Canon Rock's chart, with taps sent through the example's commands. PlayTo
 * turns the chart into a map from frame to lane, one tap per frame, and steps the game to a given
 * time, tapping each due lane. The facts then check a full run with a pause, a song left
 * untouched, the edges of the hit zone, and a chord.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Song 1 played over Canon Rock's chart, tapping the lanes through the example.</summary>
public class GameplayTests : Play
{
	readonly CanonRock chart;

	public GameplayTests()
	{
		StartSong(1);
		chart = Find("canon").GetComponent<CanonRock>();
	}

	/// <summary>
	/// Converts seconds to the nearest frame index.
	/// </summary>
	static int Frame(double time) => (int)Math.Round(time / Engine.step);

	/// <summary>Frames run, with a tap of each due note's lane, until the song's clock reaches the time.</summary>
	void PlayTo(double time)
	{
		Dictionary<int, int> taps = new Dictionary<int, int>();
		for (int i = 0; i < chart.canonRockTime.Count; i++)
		{
			// A chord's second note, or a note 0.02 s after another, is tapped a frame before or after.
			int due = Frame(chart.canonRockTime[i]);
			// A frame holds one mouse position, so each frame gets one tap: a clash goes to due-1,
			// then due+1, then due+2, and a chord at frame 500 gets 500 and 499.
			taps[new[] { due, due - 1, due + 1, due + 2 }.First(f => !taps.ContainsKey(f))] = (int)chart.canonRockNote[i];
		}
		while (Frame(Time.timeSinceLevelLoad) < Frame(time) && Shown("game"))
		{
			// A tap command ends in one frame, so the tap is sent when the next frame is the due
			// one.
			if (taps.TryGetValue(Frame(Time.timeSinceLevelLoad) + 1, out int lane))
			{
				Run("tap activator" + lane);
			}
			else
			{
				Engine.Frame();
			}
		}
	}

	[Fact]
	public void EveryNoteTappedAtItsTime_WinsWithEveryHit_EvenAfterAPauseMidSong()
	{
		PlayTo(94.8);
		// A pause with two seconds in it, then 4.1 s for the countdown, after which time runs
		// again.
		Run("key Escape", "wait 2", "key Escape", "wait 4.1");
		Assert.Equal(1, Time.timeScale);
		PlayTo(400);
		Run("wait 0.02");
		Assert.False(Shown("lose"));
		Assert.True(Shown("win"));
		Assert.Equal(1386, PlayerPrefs.GetInt("HighStreak"));
		Assert.Equal(548400, PlayerPrefs.GetInt("Score"));
		Assert.Equal(548400, PlayerPrefs.GetInt("HighScore"));
		Assert.True(Shown("badge3"));
	}

	[Fact]
	public void ASongLeftAlone_IsLostAtTheTwelfthMiss()
	{
		double twelfth = chart.canonRockTime[11];
		Run($"wait {twelfth + 0.04}");
		Assert.True(Shown("game"));
		Assert.Equal(1, PlayerPrefs.GetFloat("Parameter"));
		Run("wait 0.06");
		Assert.True(Shown("lose"));
		Assert.False(Shown("win"));
		Assert.Equal(0, PlayerPrefs.GetInt("Winlose"));
	}

	[Fact]
	public void ATapScoresOnlyWhileItsNoteIsInTheZone()
	{
		Assert.Equal(3, chart.canonRockNote[0]);
		PlayTo(chart.canonRockTime[0] - 0.08);
		Run("tap activator3");
		Assert.Equal(0, PlayerPrefs.GetInt("Score"));
		Run("tap activator3");
		Assert.Equal(100, PlayerPrefs.GetInt("Score"));
		Assert.Equal(1, PlayerPrefs.GetInt("Streak"));

		Assert.Equal(1, chart.canonRockNote[1]);
		Run($"wait {chart.canonRockTime[1] - Time.timeSinceLevelLoad + 0.06}", "tap activator1");
		Assert.Equal(200, PlayerPrefs.GetInt("Score"));
		Run($"wait {chart.canonRockTime[2] - Time.timeSinceLevelLoad + 0.08}", "tap activator1");
		Assert.Equal(200, PlayerPrefs.GetInt("Score"));
		Assert.Equal(0, PlayerPrefs.GetInt("Streak"));
	}

	[Fact]
	public void BothNotesOfAChordScore()
	{
		// The first two equal times make a chord; the range of 1385 keeps i + 1 inside the chart.
		int first = Enumerable.Range(0, 1385).First(i => chart.canonRockTime[i] == chart.canonRockTime[i + 1]);
		PlayTo(chart.canonRockTime[first] - 0.04);
		int streak = PlayerPrefs.GetInt("Streak");
		int score = PlayerPrefs.GetInt("Score");
		Run("tap activator" + chart.canonRockNote[first], "tap activator" + chart.canonRockNote[first + 1]);
		Assert.Equal(streak + 2, PlayerPrefs.GetInt("Streak"));
		Assert.Equal(score + 800, PlayerPrefs.GetInt("Score"));
	}
}
