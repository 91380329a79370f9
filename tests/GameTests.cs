/*
 * Each test builds level 0 with Program.Load, feeds it input lines through Program.Step, and
 * checks the outcome. Objects are read back by name from the static scene list, and the test
 * asserts on script fields, PlayerPrefs and the captured log. Engine and script state is static,
 * and PlayerPrefs lives in a file, so every test starts from a reset. Program.Load must come
 * before Run, because Step reads the Hummer and the scene that Load builds.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, as in Unity, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test drives the level as the example builds it, through its input lines.
public class GameTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so this reset runs before every test. DeleteAll
	/// also empties PlayerPrefs.txt.
	/// </summary>
	public GameTests()
	{
		PlayerPrefs.DeleteAll();
		Replay.is_restart = PauseMenuMenu.is_pause = false;
		PlayerCar_Script.besttime = 0;
	}

	/// <summary>
	/// Unlike GameObject.Find, this also finds inactive objects, so an inactive hud can still be
	/// checked.
	/// </summary>
	static GameObject Object(string name) => GameObject.scene.Find(g => g.name == name);

	/// <summary>
	/// Matches by the type's short name, as GetComponent(string) does. A missing object throws
	/// NullReferenceException.
	/// </summary>
	static T Get<T>(string name) where T : Component => (T)Object(name).GetComponent(typeof(T).Name);

	static bool Music => Get<AudioSource>("Hummer").isPlaying;

	static bool CarScript => Get<PlayerCar_Script>("Hummer").enabled;

	static int Clones(string name) => GameObject.scene.Count(g => g.name == name + "(Clone)");

	// Runs the lines and returns what the scripts logged.
	static string Run(params string[] lines)
	{
		// Console.Out is swapped so that Debug.Log output from the scripts lands in the returned
		// string.
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		foreach (string line in lines)
			Program.Step(line);
		Console.SetOut(console);
		return log.ToString();
	}

	[Fact]
	public void LevelStartShowsTheMenuAndTheBestTime()
	{
		// 125 seconds is 2 × 60 + 5, hence "02:05".
		PlayerCar_Script.besttime = 125;
		Program.Load();
		Assert.True(Object("menu").active);
		Assert.False(Object("hud").active);
		Assert.False(CarScript);
		Assert.False(Music);
		Assert.Equal("02:05", Get<GUIText>("best time").text);
	}

	[Fact]
	public void PlayReloadsIntoTheHudWithCarAndMusic()
	{
		Program.Load();
		// "down 500 300" falls inside the play button.
		Assert.Contains("LoadLevel 0", Run("down 500 300"));
		Assert.True(Object("hud").active);
		Assert.False(Object("menu").active);
		Assert.True(CarScript);
		Assert.True(Music);
	}

	[Fact]
	public void PauseReloadsIntoTheMenu()
	{
		// Set so the level is expected to open in the HUD. Pause is a child of hud and can only be
		// hit while the hud is shown.
		Replay.is_restart = true;
		Program.Load();
		GUITexture pause = Get<GUITexture>("pause");
		Assert.Contains("PlayOneShot click", Run("down 50 550"));
		Assert.Equal("pause pressed", pause.texture.name);
		Assert.True(Object("menu").active);
		Assert.False(CarScript);
		Assert.False(Music);
		Assert.False(PauseMenuMenu.is_pause);
	}

	[Fact]
	public void SoundOffSilencesMusicAndClicks()
	{
		PlayerPrefs.SetInt("sound", 1);
		Replay.is_restart = true;
		Program.Load();
		Assert.False(Music);
		Assert.DoesNotContain("PlayOneShot", Run("down 50 550"));
		// 900 50 is the more button (850..1000, 0..100); 100 420 is the engine button.
		Assert.DoesNotContain("PlayOneShot", Run("down 900 50", "up", "down 100 420"));
	}

	[Fact]
	public void MusicPlaysAndStops()
	{
		Program.Load();
		GameObject hummer = Object("Hummer");
		hummer.SendMessage("MusicMenu");
		Assert.True(Music);
		hummer.SendMessage("StopMusic");
		Assert.False(Music);
	}

	[Fact]
	public void MoreGamesOpensTheStorePage()
	{
		Program.Load();
		string log = Run("down 900 50");
		Assert.Contains("PlayOneShot click", log);
		Assert.Contains("OpenURL https://play.google.com/", log);
		Assert.Equal("more pressed", Get<GUITexture>("more").texture.name);
		Run("up");
		Assert.Equal("more", Get<GUITexture>("more").texture.name);
	}

	[Fact]
	public void ShopBuysTheNextLevel()
	{
		PlayerPrefs.SetFloat("TotalCoins", 500);
		Program.Load();
		// The expected widths go from -220 to -140: 80 pixels for one bought level.
		Assert.Equal(-220, Get<GUITexture>("engine bar").pixelInset.width);
		Assert.Equal("100", Get<GUIText>("engine cost").text);
		Run("down 100 420", "up");
		// 500 coins less the first engine price of 100 leaves 400. The next shown price is the
		// second entry, 200.
		Assert.Equal(400, PlayerPrefs.GetFloat("TotalCoins"));
		Assert.Equal(2, PlayerPrefs.GetInt("EngValue"));
		Assert.Equal("400", Get<GUIText>("coins").text);
		Assert.Equal(-140, Get<GUITexture>("engine bar").pixelInset.width);
		Assert.Equal("200", Get<GUIText>("engine cost").text);
	}

	[Fact]
	public void ShopBuysNothingWithExactCoinsOrAtTheTopLevel()
	{
		// The coins equal the first price exactly, yet no purchase is expected. Fuel's five prices
		// are all used at level 5, so its cost shows "---".
		PlayerPrefs.SetFloat("TotalCoins", 100);
		PlayerPrefs.SetInt("FeulValue", 5);
		Program.Load();
		Assert.Equal("---", Get<GUIText>("fuel cost").text);
		Run("down 100 420", "up");
		Assert.Equal("100", Get<GUIText>("engine cost").text);
		Assert.Equal(100, PlayerPrefs.GetFloat("TotalCoins"));
		PlayerPrefs.SetFloat("TotalCoins", 1000);
		Run("down 100 120", "up");
		Assert.Equal(5, PlayerPrefs.GetInt("FeulValue"));
		Assert.Equal(1000, PlayerPrefs.GetFloat("TotalCoins"));
	}

	[Fact]
	public void LapTimeKeepsTheFastestLap()
	{
		Program.Load();
		// A lap runs from the exit to the next enter: 75 seconds of Time.time. The slower
		// 90-second lap must leave the best time at 75.
		Run("exit finish", "wait 75", "enter finish");
		Assert.Equal(75, PlayerCar_Script.besttime);
		Run("exit finish", "wait 90", "enter finish");
		Assert.Equal(75, PlayerCar_Script.besttime);
		Program.Load();
		Assert.Equal("01:15", Get<GUIText>("best time").text);
		// An enter with no exit before it is expected not to record a lap.
		Run("wait 10", "enter finish");
		Assert.Equal(75, PlayerCar_Script.besttime);
	}

	[Fact]
	public void PickupSpawnsAMessageForEachCar()
	{
		Program.Load();
		Run("enter pickup", "enter pickup");
		Assert.Equal(2, Clones("message"));
	}

	[Fact]
	public void WheelFollowsItsCollider()
	{
		Program.Load();
		Transform wheel = Object("wheel").transform;
		// 0.4 is the radius above the ground hit at y 0. At a height of 1 the ground is out of
		// reach and the wheel is expected at 1 - 0.2 suspensionDistance.
		Run("wheel 10 30 0 0.5");
		Assert.Equal(0.4f, wheel.position.y, 3);
		Assert.Equal(Quaternion.Euler(0, 30, 0).ToString(), wheel.rotation.ToString());
		// The rpm of 10 stays through "wait 1". The expected 60 degrees is 10 × 360 / 60 turns for
		// one second.
		Run("wait 1", "wheel 0 30 0 1");
		Assert.Equal(0.8f, wheel.position.y, 3);
		Assert.Equal(Quaternion.Euler(60, 30, 0).ToString(), wheel.rotation.ToString());
	}

	[Fact]
	public void DustSpawnsWhileTheWheelSlides()
	{
		Program.Load();
		// A slip of 0.3 holds for both frames and yields one clone per frame; a slip of 0.15 adds
		// none.
		Run("wheel 0 0 0.3 0.5", "wait 1");
		Assert.Equal(2, Clones("dust"));
		Run("wheel 0 0 0.15 0.5");
		Assert.Equal(2, Clones("dust"));
		Get<WheelDust>("wheel").SlipPrefab = null;
		Run("wheel 0 0 0.3 0.5");
		Assert.Equal(2, Clones("dust"));
	}

	[Fact]
	public void HoverButtonShowsItsHoverTexture()
	{
		Program.Load();
		// 900 550 lies in the hover button (850..1000, 500..600).
		Assert.Contains("clicked", Run("down 900 550"));
		Assert.Equal("hover on", Get<GUITexture>("hover").texture.name);
		Run("up");
		Assert.Equal("hover", Get<GUITexture>("hover").texture.name);
	}

	[Fact]
	public void LeftButtonLogs()
	{
		Replay.is_restart = true;
		Program.Load();
		Assert.Contains("You touched the left button", Run("down 50 50"));
	}
}
