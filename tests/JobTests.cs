/*
 * Runs the menu, game and results scenes through the command lines a player would type, using the
 * inherited Run, Find, Shown, Locked, TextOf and log. The checks cover prefs, panels, sprites,
 * texts and Time.timeScale. Facts begin on the start screen unless StartSong or LoadResults moves
 * them on, and Program.Start reloads the menu partway through a fact. Waits are sized so that one
 * more short wait flips what is shown.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The jobs on the scenes as the example lays them out, through its commands.</summary>
public class JobTests : Play
{
	[Fact]
	public void StartScreen_OpensTheMenuAfterItsTap_AndAtOnceWhenBackFromASong()
	{
		Assert.True(Shown("start"));
		// Both prefs already hold 1 on the first frame.
		Assert.Equal(1, PlayerPrefs.GetInt("Awal"));
		Assert.Equal(1, PlayerPrefs.GetFloat("Suara"));
		// The start screen is still up 0.1 s after its tap and gone 0.02 s later.
		Run("click start", "wait 0.1");
		Assert.True(Shown("start"));
		Run("wait 0.02");
		Assert.False(Shown("start"));
		Assert.True(Shown("Main"));

		Run("wait 0.02");
		// With Awal set to 1 again, reloading the menu must skip the start screen.
		PlayerPrefs.SetInt("Awal", 1);
		Program.Start();
		Assert.False(Shown("start"));
		Assert.True(Shown("Main"));
	}

	[Theory]
	[InlineData("Simulasi", "menuSimulasi", "0.36")]
	[InlineData("Main", "menuMain", "0.6")]
	[InlineData("Pengaturan", "menuPengaturan", "0.66")]
	[InlineData("Info", "menuInfo", "0.66")]
	public void MainMenu_LocksItsButtons_ThenOpensThePanel(string button, string panel, string closedAfter)
	{
		// closedAfter is the last wait at which the panel is still hidden; 0.02 s more must show
		// it.
		Run("click start", "wait 0.2", "click " + button, "wait " + closedAfter);
		Assert.True(new[] { "Simulasi", "Main", "Pengaturan", "Info" }.All(Locked));
		Assert.False(Shown(panel));
		Run("wait 0.02");
		Assert.True(Shown(panel));
		Assert.False(Shown("menuAwal"));
	}

	[Fact]
	public void MainMenu_OpensOnTheSongListOnce_WhenPindahIsOne()
	{
		PlayerPrefs.SetInt("Pindah", 1);
		Run("click start", "wait 0.2");
		Assert.True(Shown("menuMain"));
		Assert.False(Shown("menuAwal"));
		Assert.Equal(0, PlayerPrefs.GetInt("Pindah"));
	}

	[Fact]
	public void SongList_StoresTheSongAndShowsLoading_AndBackReturnsToTheMenu()
	{
		// The song button stores the song number in Judul and locks every button in the list
		// before the loading panel appears.
		Run("click start", "wait 0.2", "click Main", "wait 1", "click lagu2", "wait 0.9");
		Assert.Equal(2, PlayerPrefs.GetInt("Judul"));
		Assert.True(new[] { "lagu1", "lagu2", "lagu3", "backMain" }.All(Locked));
		Run("wait 0.06");
		Assert.True(Shown("loading"));
		Assert.False(Shown("menuMain"));

		// A fresh menu for the half that checks the back button.
		Program.Start();
		Run("click start", "wait 0.2", "click Main", "wait 1", "click backMain");
		Assert.True(Shown("menuAwal"));
		Assert.False(Shown("menuMain"));
	}

	[Fact]
	public void Loading_MovesOneTip_FillsTheBarAfterASecond_AndATapLoadsTheGame()
	{
		Run("click start", "wait 0.2", "click Main", "wait 1", "click lagu1", "wait 1");
		Assert.Equal("Loading . . .", TextOf("loadingText"));
		float spot = Find("posisiAkhir").transform.position.x;
		// Exactly one of the six tips is moved to posisiAkhir's x.
		Assert.Single(Enumerable.Range(1, 6), i => Find("tips" + i).transform.position.x == spot);
		Run("wait 0.9");
		Assert.Equal(0, Find("bar").GetComponent<Slider>().value);
		Run("wait 0.6");
		Assert.Equal(1, Find("bar").GetComponent<Slider>().value);
		Assert.Equal("Tap to Start", TextOf("loadingText"));
		// A bare tap, at the origin, starts the game once the bar is full.
		Run("tap");
		Assert.True(Shown("game"));
	}

	[Fact]
	public void Pause_FreezesTheSong_AndResumesAfterTheCountdown()
	{
		StartSong(2);
		Run("wait 1", "key Escape");
		AudioSource song = Find("bendera").GetComponent<AudioSource>();
		Assert.Equal(0, Time.timeScale);
		Assert.False(song.isPlaying);
		Assert.True(Shown("pause"));
		Run("key Escape");
		Assert.False(Shown("pause"));
		// 205 samples 0.02 s apart cover 4.1 s of countdown, and Distinct keeps each text once, in
		// order, ending blank.
		string[] counts = Enumerable.Range(0, 205).Select(i => { Run("wait 0.02"); return TextOf("countdown"); }).Distinct().ToArray();
		Assert.Equal(new[] { "3", "2", "1", "GO!!!", "" }, counts);
		Assert.Equal(1, Time.timeScale);
		Assert.True(song.isPlaying);

		Program.Command("focus off");
		Assert.Equal(0, Time.timeScale);
		Run("tap");
		// A tap while unfocused must log no exception.
		Assert.DoesNotContain("Exception", log.ToString());
		// tidak is tapped at its collider's position; after Escape, three seconds on, the game is
		// expected to be paused again.
		Run("tap tidak", "wait 2", "key Escape", "wait 3");
		Assert.Equal(0, Time.timeScale);
		Assert.False(song.isPlaying);
		Assert.True(Shown("pause"));
		Run("key Escape", "wait 4.02");
		Assert.Equal(1, Time.timeScale);

		// Choosing ya from the pause dialog goes back to the Menu scene with Start at 0 and time
		// running; timeScale survives a scene load, so it has to be set back.
		Run("key Escape", "tap ya");
		Assert.True(Shown("layout"));
		Assert.Equal(0, PlayerPrefs.GetInt("Start"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void GaugeAndCounters_FollowTheirPrefs()
	{
		StartSong(3);
		Run("wait 0.02");
		// The needle's x follows the Parameter pref: the starting value gives -2 / 21.666 and
		// 46.666 gives 1, checked to 4 and 3 places.
		Assert.Equal(-2 / 21.666f, Find("Needle").transform.localPosition.x, 4);
		PlayerPrefs.SetFloat("Parameter", 46.666f);
		PlayerPrefs.SetInt("Score", 1200);
		PlayerPrefs.SetInt("Streak", 7);
		Run("wait 0.02");
		Assert.Equal(1, Find("Needle").transform.localPosition.x, 3);
		Assert.Equal("1200", TextOf("Score"));
		Assert.Equal("7", TextOf("Streak"));
		// A streak of 7 still shows a multiplier of 1.
		Assert.Equal("1", TextOf("Mult"));
	}

	[Fact]
	public void Music_PlaysOnceWhenStartIsOne()
	{
		StartSong(1);
		Run("wait 1");
		Assert.True(Find("canon").GetComponent<AudioSource>().isPlaying);
		// Exactly one play line for the song appears after a second.
		Assert.Single(log.ToString().Split('\n'), line => line.StartsWith("play CanonRock"));
	}

	/// <summary>
	/// For song 1, a score of 150000 earns one badge and 150001 earns two; a lost song 3 still
	/// shows its title and its own high score counter.
	/// </summary>
	[Theory]
	[InlineData(1, 1, 150000, 1, "Canon Rock", "hs1")]
	[InlineData(1, 1, 150001, 2, "Canon Rock", "hs1")]
	[InlineData(2, 1, 200001, 3, "Bendera", "hs2")]
	[InlineData(3, 0, 100001, 2, "Manuk Dadali", "hs3")]
	public void Results_ShowTheOutcomeTitleHighScoreAndBadges(int judul, int winlose, int score, int badges, string title, string highScore)
	{
		PlayerPrefs.SetInt("Judul", judul);
		PlayerPrefs.SetInt("Winlose", winlose);
		PlayerPrefs.SetInt("Score", score);
		PlayerPrefs.SetFloat("Suara", 0.5f);
		LoadResults();
		Assert.Equal(winlose == 1, Shown("win"));
		Assert.Equal(winlose == 0, Shown("lose"));
		Assert.Equal(title, TextOf("judul"));
		Assert.Equal(new[] { "hs1", "hs2", "hs3" }.Where(Shown), new[] { highScore });
		Assert.Equal(badges, Enumerable.Range(1, 3).Count(i => Shown("badge" + i)));
		// The jingle plays at the Suara volume.
		Assert.Contains("play jingle once at volume 0.5", log.ToString());
	}

	[Theory]
	[InlineData("Home", "loading1", "menuAwal")]
	[InlineData("Musik", "loading2", "menuMain")]
	public void ResultsButtons_ShowTheirLoadingPanel_ThenTheMenu(string button, string loading, string opens)
	{
		LoadResults();
		// Restart is locked, and the loading panel shows between 0.86 and 0.90 s after the click;
		// the panel named by opens shows 1.5 s later.
		Run("click " + button, "wait 0.86");
		Assert.True(Locked("Restart"));
		Assert.False(Shown(loading));
		Run("wait 0.04");
		Assert.True(Shown(loading));
		Assert.False(Shown("win"));
		Run("wait 1.5");
		Assert.True(Shown(opens));
	}

	[Fact]
	public void ResultsRestart_ReloadsTheGame()
	{
		LoadResults();
		Run("click Restart", "wait 0.9");
		Assert.True(Shown("game"));
	}

	/// <summary>The results scene, loaded and started.</summary>
	static void LoadResults()
	{
		// Setting nextScene directly does what SceneManager.LoadScene does; the frame then swaps
		// the scene in.
		Engine.nextScene = "HighScore";
		Engine.Frame();
	}

	[Fact]
	public void Settings_ToggleSound_OpenAndCloseTheirPages_AndLockButtonsDuringCredits()
	{
		Run("click start", "wait 0.2", "click Pengaturan", "wait 1");
		Assert.Equal("sound", Find("suara").GetComponent<Image>().sprite.name);
		// Each suara click flips Suara between 1 and 0 and swaps both sound sprites.
		Run("click suara");
		Assert.Equal(0, PlayerPrefs.GetFloat("Suara"));
		Assert.Equal("mute", Find("suara").GetComponent<Image>().sprite.name);
		Assert.Equal("off", Find("gambarSuara").GetComponent<Image>().sprite.name);
		Run("click suara");
		Assert.Equal("onn", Find("gambarSuara").GetComponent<Image>().sprite.name);

		Run("click tentangApp");
		Assert.True(Shown("aplikasi"));
		Assert.False(Shown("background"));
		Run("click backAplikasi", "click tentangPembuat");
		Assert.True(Shown("pembuat"));
		Run("click backPembuat");
		Assert.True(Shown("background"));

		Run("click credit");
		Assert.True(Find("credits").GetComponent<Animator>().GetBool("credit"));
		Assert.True(new[] { "suara", "tentangApp", "tentangPembuat", "credit", "backPengaturan" }.All(Locked));
		// suara is locked during the credits, so this click leaves Suara at 1.
		Run("click suara");
		Assert.Equal(1, PlayerPrefs.GetFloat("Suara"));
		Run("click backCredit");
		Assert.False(Find("credits").GetComponent<Animator>().GetBool("credit"));
		Run("click backPengaturan");
		Assert.True(Shown("menuAwal"));
		Assert.False(Shown("menuPengaturan"));
	}

	[Fact]
	public void Info_ShowsOneArrowAtATime_AndBackResetsToPageOne()
	{
		Run("click start", "wait 0.2", "click Info", "wait 1", "click kanan");
		Assert.Equal("info2", Find("halaman").GetComponent<Image>().sprite.name);
		Assert.True(Shown("kiri"));
		Assert.False(Shown("kanan"));
		Run("click kiri");
		Assert.Equal("info1", Find("halaman").GetComponent<Image>().sprite.name);
		Assert.False(Shown("kiri"));
		// Leaving on page two and coming back resets to page one, with only kanan shown.
		Run("click kanan", "click backInfo", "click Info", "wait 1");
		Assert.Equal("info1", Find("halaman").GetComponent<Image>().sprite.name);
		Assert.True(Shown("kanan"));
		Assert.False(Shown("kiri"));
	}

	[Fact]
	public void Simulation_StoresTheNote_OpensEachScreenOnce_LoadsItsSceneAndQuits()
	{
		Run("click start", "wait 0.2", "click Simulasi", "wait 0.5", "click single", "wait 0.5");
		ManagerSatuan satuan = Find("menuSatuan").GetComponent<ManagerSatuan>();
		// Each note button stores its place in the scale, Sol 5 and Do2 8, and swaps its panel for
		// the feature panel; hence the SetActive(true) before picking again.
		Run("click Sol");
		Assert.Equal(5, satuan.tanggaNada);
		Assert.True(Shown("fitur"));
		Assert.False(Shown("menuSatuan"));
		satuan.gameObject.SetActive(true);
		Run("click Do2");
		Assert.Equal(8, satuan.tanggaNada);
		satuan.gameObject.SetActive(true);
		Run("click backSatuan", "click multi", "wait 0.5", "click noteTwo");
		Assert.True(Shown("layarDua"));
		Assert.Equal(0, Find("menuBanyak").GetComponent<SceneTrigger>().tangganada);
		Run("click backLayar");
		Assert.False(Shown("layar"));
		Run("click noteOne");
		Assert.True(Shown("layarSatu"));
		Assert.False(Shown("layarDua"));
		Run("click backLayar", "click pindah");
		Assert.True(Shown("layout"));

		// On a fresh menu, up quits the application and clears Awal.
		Run("click start", "wait 0.2", "click Simulasi", "wait 0.5", "click multi", "wait 0.5", "click up");
		Assert.True(Engine.quit);
		Assert.Equal(0, PlayerPrefs.GetInt("Awal"));
	}

	[Fact]
	public void QuitDialog_FreezesAndLocks_ResumesOnEscapeOrTidak_AndYaQuitsToTheStartScreen()
	{
		// Escape on the menu opens the quit dialog, freezing time and locking the menu buttons.
		Run("click start", "wait 0.2", "key Escape");
		Assert.True(Shown("dialogKeluar"));
		Assert.Equal(0, Time.timeScale);
		Assert.True(new[] { "Simulasi", "Main", "Pengaturan", "Info" }.All(Locked));
		Run("key Escape");
		Assert.False(Shown("dialogKeluar"));
		Assert.Equal(1, Time.timeScale);
		Run("key Escape", "click tidak");
		Assert.False(Shown("dialogKeluar"));
		Assert.False(Locked("Main"));
		Run("key Escape");
		Assert.True(Shown("dialogKeluar"));

		// ya quits, and a reload then shows the start screen again.
		Run("click ya");
		Assert.True(Engine.quit);
		Program.Start();
		Assert.True(Shown("start"));
	}
}
