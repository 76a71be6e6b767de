// The three scenes, laid out the way the Inspector would: named objects holding the game's scripts,
// with their fields and button handlers set. Missing art and sound are blank placeholders.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Must run before any LoadScene, which looks the scene up by name in Engine.scenes.
	/// </summary>
	public static void Register()
	{
		Add("Menu", Menu);
		Add("Game", Game);
		Add("HighScore", HighScore);
	}

	/// <summary>
	/// Indexing replaces an earlier builder of the same name; the wrapper prints "scene" and the
	/// name on standard output before building.
	/// </summary>
	static void Add(string name, Action build) => Engine.scenes[name] = () =>
	{
		Console.WriteLine("scene " + name);
		build();
	};

	/// <summary>
	/// Only the start screen is active at first; the menu canvas starts inactive, and so does every
	/// panel directly under it but menuAwal.
	/// </summary>
	static void Menu()
	{
		ManagerLayoutAwal layout = Obj("layout").AddComponent<ManagerLayoutAwal>();
		layout.canvasAwal = Obj("canvasAwal");
		Button start = Btn("start", layout.canvasAwal, layout.toMenuAwal);
		GameObject canvas = layout.canvasMenuAwal = Obj("canvasMenu", null, false);

		ManagerMenu menu = canvas.AddComponent<ManagerMenu>();
		GameObject awal = menu.menuAwal = Obj("menuAwal", canvas);
		// Each menu button carries a Button and an Animator on one object; the manager gets both,
		// the Animator in btnSimulasi and the Button in btnSimulasi2.
		menu.btnSimulasi = Anim(menu.btnSimulasi2 = Btn("Simulasi", awal, menu.btn_simulasi));
		menu.btnMain = Anim(menu.btnMain2 = Btn("Main", awal, menu.btn_main));
		menu.btnPengaturan = Anim(menu.btnPengaturan2 = Btn("Pengaturan", awal, menu.btn_pengaturan));
		menu.btnInfo = Anim(menu.btnInfo2 = Btn("Info", awal, menu.btn_info));

		ManagerSimulasi simulasi = (menu.menuSimulasi = Obj("menuSimulasi", canvas, false)).AddComponent<ManagerSimulasi>();
		simulasi.menuAwal = awal;
		simulasi.menuSimulasi = menu.menuSimulasi;
		GameObject pilih = simulasi.menuPilih = Obj("menuPilih", menu.menuSimulasi);
		simulasi.btnSatuan = Anim(simulasi.btnSatuan2 = Btn("single", pilih, simulasi.btn_satuan));
		simulasi.btnBanyak = Anim(simulasi.btnBanyak2 = Btn("multi", pilih, simulasi.btn_banyak));
		simulasi.btnBack = Btn("backSimulasi", pilih, simulasi.back);

		ManagerSatuan satuan = (simulasi.menuSatuan = Obj("menuSatuan", menu.menuSimulasi, false)).AddComponent<ManagerSatuan>();
		satuan.satuan = simulasi.menuSatuan;
		satuan.simulasi = pilih;
		satuan.masukfitur = Obj("fitur", menu.menuSimulasi, false);
		// Handlers are listed in scale order, and each button is named after its handler's method,
		// so "click Sol" calls satuan.Sol.
		UnityAction[] nada = { satuan.Do, satuan.Re, satuan.Mi, satuan.Fa, satuan.Sol, satuan.La, satuan.Si, satuan.Do2 };
		foreach (UnityAction pick in nada)
		{
			Btn(pick.Method.Name, satuan.satuan, pick);
		}
		Btn("backSatuan", satuan.satuan, satuan.back);

		GameObject banyak = simulasi.menuBanyak = Obj("menuBanyak", menu.menuSimulasi, false);
		SceneTrigger trigger = banyak.AddComponent<SceneTrigger>();
		trigger.scene = "Menu";
		// pilihNot is the trigger's PanelOff and also the switcher's MainScreen; layar holds the
		// two inactive screens that noteOne and noteTwo open.
		trigger.PanelOff = Obj("pilihNot", banyak);
		Btn("noteOne", trigger.PanelOff, trigger.SelectNoteOne);
		Btn("noteTwo", trigger.PanelOff, trigger.SelectNoteTwo);
		Btn("pindah", trigger.PanelOff, trigger.pindah);
		Btn("up", trigger.PanelOff, trigger.up);
		Btn("down", trigger.PanelOff, trigger.down);
		ScreenSwitcher switcher = banyak.AddComponent<ScreenSwitcher>();
		switcher.gambar = banyak;
		switcher.MainScreen = trigger.PanelOff;
		switcher.CurrentScreen = trigger.PanelOn = Obj("layar", banyak, false);
		switcher.satu = Obj("layarSatu", trigger.PanelOn, false);
		switcher.ScreenTwo = Obj("layarDua", trigger.PanelOn, false);
		Btn("backLayar", trigger.PanelOn, switcher.back);

		ManagerMain main = (menu.menuMain = Obj("menuMain", canvas, false)).AddComponent<ManagerMain>();
		main.main = menu.menuMain;
		main.awal = awal;
		main.btnLagu1A = Anim(main.btnLagu1 = Btn("lagu1", main.main, main.btn_lagu1));
		main.btnLagu2A = Anim(main.btnLagu2 = Btn("lagu2", main.main, main.btn_lagu2));
		main.btnLagu3A = Anim(main.btnLagu3 = Btn("lagu3", main.main, main.btn_lagu3));
		main.btnBack = Btn("backMain", main.main, main.Back);
		// Next is the scene that a tap loads once the bar is full, as the loading test expects.
		LoadingScreen loading = (main.loading = Obj("loading", canvas, false)).AddComponent<LoadingScreen>();
		loading.Next = "Game";
		loading.batasAkhir = 7;
		loading.LoadingBarFake = true;
		loading.fakeInc = 0.25f;
		loading.fakeTiming = 0.1f;
		loading.posisi_akhir = Tips(main.loading);
		loading.loadingBar = Obj("bar", main.loading).AddComponent<Slider>();
		loading.kedip = Anim(loading.loadingText = Obj("loadingText", main.loading).AddComponent<Text>());

		MenuPengaturan pengaturan = (menu.menuPengaturan = Obj("menuPengaturan", canvas, false)).AddComponent<MenuPengaturan>();
		pengaturan.pengaturan = menu.menuPengaturan;
		pengaturan.menuAwal = awal;
		pengaturan.sound = Art("sound");
		pengaturan.mute = Art("mute");
		pengaturan.onn = Art("onn");
		pengaturan.off = Art("off");
		GameObject background = pengaturan.background = Obj("background", menu.menuPengaturan);
		pengaturan.btnsuara = Btn("suara", background, pengaturan.suara);
		// The button's own Image shows the sound state, so the test reads the suara object's
		// sprite; gambarSuara is a separate picture.
		pengaturan.kondisiSuara = pengaturan.btnsuara.gameObject.AddComponent<Image>();
		pengaturan.gambarSuara = Obj("gambarSuara", background).AddComponent<Image>();
		pengaturan.btnaplikasi = Btn("tentangApp", background, pengaturan.tentangapp);
		pengaturan.btnpembuat = Btn("tentangPembuat", background, pengaturan.tentangpembuat);
		pengaturan.btncredit = Btn("credit", background, pengaturan.credit);
		pengaturan.btnback = Btn("backPengaturan", background, pengaturan.back);
		pengaturan.aplikasi = Obj("aplikasi", menu.menuPengaturan, false);
		Btn("backAplikasi", pengaturan.aplikasi, pengaturan.back2);
		pengaturan.pembuat = Obj("pembuat", menu.menuPengaturan, false);
		Btn("backPembuat", pengaturan.pembuat, pengaturan.back3);
		// credits is active from the start; the credit and backCredit buttons drive its Animator's
		// "credit" bool, as the settings test checks.
		GameObject credits = Obj("credits", menu.menuPengaturan);
		pengaturan.btncredit2 = credits.AddComponent<Animator>();
		pengaturan.btnback2 = Btn("backCredit", credits, pengaturan.backToCredit);

		MenuInfo info = (menu.menuInfo = Obj("menuInfo", canvas, false)).AddComponent<MenuInfo>();
		info.menuInfo = menu.menuInfo;
		info.menuAwal = awal;
		info.info = Obj("halaman", info.menuInfo).AddComponent<Image>();
		info.info.sprite = info.info1 = Art("info1");
		info.info2 = Art("info2");
		info.kanan = Btn("kanan", info.menuInfo, info.btnKanan).gameObject;
		info.kiri = Btn("kiri", info.menuInfo, info.btnKiri).gameObject;
		// Page one shows only the right arrow.
		info.kiri.SetActive(false);
		Btn("backInfo", info.menuInfo, info.back);

		Keluar keluar = Obj("keluar").AddComponent<Keluar>();
		keluar.pause = Obj("dialogKeluar", keluar.gameObject, false);
		Btn("ya", keluar.pause, keluar.ya);
		Btn("tidak", keluar.pause, keluar.tidak);
		// The start button and the four menu buttons go to Keluar; the quit dialog test expects
		// the four menu buttons locked while the dialog shows.
		keluar.PauseButton1 = start;
		keluar.PauseButton2 = menu.btnSimulasi2;
		keluar.PauseButton3 = menu.btnMain2;
		keluar.PauseButton4 = menu.btnPengaturan2;
		keluar.PauseButton5 = menu.btnInfo2;
	}

	/// <summary>
	/// Builds one inactive object per song with its clip, a pause dialog, a countdown, the gauge,
	/// the score counters and four lanes.
	/// </summary>
	static void Game()
	{
		GameManager game = Obj("game").AddComponent<GameManager>();
		game.winlose = "HighScore";
		game.pindahScene = "Menu";
		// Clip lengths are in seconds; only Canon Rock gets a chart, a CanonRock on its song
		// object.
		game.canon = (game.lagu1 = Song("canon", Clip("CanonRock", 340))).gameObject;
		game.CanonRockRef = game.canon.AddComponent<CanonRock>();
		game.bendera = (game.lagu2 = Song("bendera", Clip("Bendera", 90))).gameObject;
		game.manukdadali = (game.lagu3 = Song("manukdadali", Clip("ManukDadali", 100))).gameObject;
		game.pause = Obj("pause", null, false);
		// ya and tidak have colliders but no Button, so a command reaches them with "tap" at their
		// positions, not with "click".
		Box(Obj("ya", game.pause, true, 10, 1));
		Box(Obj("tidak", game.pause, true, 10, -1));
		game.Counter = Obj("countdown").AddComponent<Text>();
		// The needle is a child of the gauge at local origin; the gauge test reads its local x.
		Obj("Needle", Obj("gauge").AddComponent<Parameter>().gameObject);
		// These counters sit at the root and are keyed to the Score, Streak and Mult prefs.
		Counter("Score", null, "Score");
		Counter("Streak", null, "Streak");
		Counter("Mult", null, "Mult");
		// out writes each lane's note template straight into GameManager's note field.
		game.activator1 = Lane(game, 1, out game.note1);
		game.activator2 = Lane(game, 2, out game.note2);
		game.activator3 = Lane(game, 3, out game.note3);
		game.activator4 = Lane(game, 4, out game.note4);
	}

	/// <summary>
	/// A lane's activator, and the hidden note that GameManager copies for it. A note falls 5 a second
	/// and is in the activator's zone from 0.04 s before its time to 0.08 s after, so two notes of one
	/// lane, 0.16 s apart at the least, are never in it together.
	/// </summary>
	static GameObject Lane(GameManager game, int lane, out GameObject note)
	{
		// Lanes 1 to 4 sit at x -3, -1, 1 and 3, two units apart, so the one-wide boxes of
		// neighbouring lanes never overlap.
		float x = 2 * lane - 5;
		GameObject activator = Obj("activator" + lane, null, true, x, -4);
		Box(activator).size = new Vector2(1, 0.5f);
		activator.AddComponent<Activator>().gm = game;
		// The template is 10 units above its activator; the two boxes overlap while their centres
		// are less than (0.5 + 0.2) / 2 = 0.35 apart in y.
		note = Obj("note" + lane, null, false, x, 6);
		Box(note).size = new Vector2(1, 0.2f);
		note.AddComponent<Note>().speed = 5;
		return activator;
	}

	/// <summary>
	/// win and lose both start active; WinOrLose and HighscoreManager share the hasil object and
	/// get the same two panels.
	/// </summary>
	static void HighScore()
	{
		GameObject hasil = Obj("hasil");
		WinOrLose winOrLose = hasil.AddComponent<WinOrLose>();
		HighscoreManager manager = hasil.AddComponent<HighscoreManager>();
		manager.game = "Game";
		manager.win = winOrLose.win = Obj("win", hasil);
		manager.lose = winOrLose.lose = Obj("lose", hasil);
		manager.judulLagu = Obj("judul", hasil).AddComponent<Text>();
		// There is one high score counter per song; the results test expects only the current
		// song's counter to show.
		manager.hs1 = Counter("hs1", hasil, "HighScore");
		manager.hs2 = Counter("hs2", hasil, "HighScore2");
		manager.hs3 = Counter("hs3", hasil, "HighScore3");
		Counter("score", hasil, "Score");
		manager.FirstBadge = Badge("badge1", hasil);
		manager.SecondBadge = Badge("badge2", hasil);
		manager.ThirdBadge = Badge("badge3", hasil);
		manager.btnRestart = Anim(manager.btnRe = Btn("Restart", hasil, manager.btn_Restart));
		manager.btnHome = Anim(manager.btnHo = Btn("Home", hasil, manager.btn_Home));
		manager.btnMusik = Anim(manager.btnMu = Btn("Musik", hasil, manager.btn_Musik));
		manager.loading1 = LoadingHS("loading1");
		manager.loading2 = LoadingHS("loading2");
		// The jingle's source and clip; the results test expects it played once at the Suara
		// volume.
		GameObject jingle = Obj("jingle");
		jingle.AddComponent<AudioSource>();
		jingle.AddComponent<SoundHS>().lagu = Clip("jingle", 3);
	}

	/// <summary>
	/// A results loading panel, at the root and inactive, that leads back to the Menu scene; unlike
	/// the game's panel it sets no batasAkhir.
	/// </summary>
	static GameObject LoadingHS(string name)
	{
		GameObject panel = Obj(name, null, false);
		LoadingScreenHS loading = panel.AddComponent<LoadingScreenHS>();
		loading.Next = "Menu";
		loading.LoadingBarFake = true;
		loading.fakeInc = 0.25f;
		loading.fakeTiming = 0.1f;
		loading.posisi_akhir = Tips(panel);
		loading.loadingBar = Obj("bar", panel).AddComponent<Slider>();
		loading.kedip = Anim(loading.loadingText = Obj("loadingText", panel).AddComponent<Text>());
		return panel;
	}

	/// <summary>tips1 to tips6 off screen, and the spot that a loading screen moves one of them to.</summary>
	static Transform Tips(GameObject panel)
	{
		// The tips sit at local x 20, 40 and so on up to 120, and posisiAkhir sits at (0, -3)
		// under the same panel.
		for (int i = 1; i <= 6; i++)
		{
			Obj("tips" + i, panel, true, 20 * i, 0).AddComponent<Image>().sprite = Art("tips" + i);
		}
		return Obj("posisiAkhir", panel, true, 0, -3).transform;
	}

	/// <summary>
	/// The position is local to the parent, or to the world when there is none; activity is set
	/// last, after the parent.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, bool active = true, float x = 0, float y = 0)
	{
		GameObject o = new GameObject(name);
		o.transform.parent = parent?.transform;
		o.transform.localPosition = new Vector3(x, y, 0);
		o.SetActive(active);
		return o;
	}

	/// <summary>
	/// The handler is added to the button's event; a click command runs it only while the button is
	/// interactable.
	/// </summary>
	static Button Btn(string name, GameObject parent, UnityAction onClick)
	{
		Button button = Obj(name, parent).AddComponent<Button>();
		button.onClick.AddListener(onClick);
		return button;
	}

	static Animator Anim(Component on) => on.gameObject.AddComponent<Animator>();
	static BoxCollider2D Box(GameObject on) => on.AddComponent<BoxCollider2D>();
	/// <summary>
	/// Sprites and clips carry only a name, which the tests read back.
	/// </summary>
	static Sprite Art(string name) => new Sprite { name = name };
	static AudioClip Clip(string name, float length) => new AudioClip { name = name, length = length };

	/// <summary>
	/// Adds a Text, plus a ManagerScoring given the pref key to show.
	/// </summary>
	static GameObject Counter(string name, GameObject parent, string key)
	{
		GameObject counter = Obj(name, parent);
		counter.AddComponent<Text>();
		counter.AddComponent<ManagerScoring>().score = key;
		return counter;
	}

	static GameObject Badge(string name, GameObject parent)
	{
		// Badges start hidden.
		GameObject badge = Obj(name, parent, false);
		badge.AddComponent<Image>().sprite = Art("badge");
		return badge;
	}

	static AudioSource Song(string name, AudioClip clip)
	{
		// Song objects start inactive, with a MusicManager beside the source.
		GameObject song = Obj(name, null, false);
		AudioSource source = song.AddComponent<AudioSource>();
		source.clip = clip;
		song.AddComponent<MusicManager>();
		return source;
	}
}
