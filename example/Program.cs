// The start: it does the engine's part for the game's scripts. It builds level 0 from code as its scene would, runs
// Start, then one frame per line read from standard input, and prints what a player would see after each line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Shared by Load, Step and Show. Load sets menu, hud and hummer; Show reads them, and the trigger
/// lines in Step pass the Hummer's Collider.
/// </summary>
public static class Program
{
	static GameObject menu, hud, hummer;
	/// <summary>
	/// The GUI texture hit by the last "down" line. It is kept so that "up" sends its messages to
	/// the same element. Load clears it, so a press made before a reload gets no "up".
	/// </summary>
	static GUITexture pressed;
	/// <summary>
	/// The point of the last "down". An "up" line carries no coordinates, so its touch reuses this
	/// point.
	/// </summary>
	static Vector2 finger;

	public static void Main()
	{
		// One Show after Load prints the level as it starts, before any input. Reading ends at end
		// of input, and so does the program.
		Load();
		Show();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Step(line);
			Show();
		}
	}

	// Level 0. Start runs in creation order: the pause button first, then the Hummer, and IsMenuOn last.
	public static void Load()
	{
		// Emptying the list drops every object of an earlier load, so a reload begins from an
		// empty scene.
		GameObject.scene.Clear();
		// Step calls Load whenever this flag is set, so it is cleared here before the scripts run
		// again.
		Application.isLoadingLevel = false;
		pressed = null;
		// HitTest scales an element's position by the screen size. Every transform here stays at
		// the zero vector, so a hit area is just the element's pixelInset.
		Screen.width = 1000;
		Screen.height = 600;
		AudioClip click = new AudioClip { name = "click" };
		menu = new GameObject("menu");
		hud = new GameObject("hud");

		// (0, 500, 100, 100) under the hud, so "down 50 550" hits it, but only while the hud is
		// shown.
		PauseMenuMenu pause = Button<PauseMenuMenu>("pause", hud, 0, 500, 100, 100);
		pause.menu = pause.guiTexture;
		pause.menu_tex = Textures("pause");
		pause.click = click;
		pause.hud = hud;
		pause.menuItems = menu;

		hummer = pause.hummer = new GameObject("Hummer");
		hummer.AddComponent<PlayerCar_Script>();
		hummer.AddComponent<AudioSource>();
		hummer.AddComponent<MenuMusic>();
		hummer.AddComponent<Collider>();

		// (0, 0, 150, 150), so "down 50 50" hits it while the hud is shown.
		Button<OnTouchDown>("left", hud, 0, 0, 150, 150);
		Button<Replay>("play", menu, 400, 250, 200, 100);
		More more = Button<More>("more", menu, 850, 0, 150, 100);
		more.more = more.guiTexture;
		more.more_tex = Textures("more");
		more.click = click;
		UIButtons hover = Button<UIButtons>("hover", menu, 850, 500, 150, 100);
		hover.normalTex = hover.guiTexture.texture;
		hover.hoverTex = new Texture2D { name = "hover on" };

		string[] shop = { "engine", "suspension", "tyres", "fuel" };
		// Width 0 and height 20 at y 410, 310, 210 and 110. At x 300 they sit right of the shop
		// buttons, so a tap at x 100 never hits a bar.
		GUITexture[] bars = shop.Select((s, i) => Button<GUITexture>(s + " bar", menu, 300, 410 - 100 * i, 0, 20)).ToArray();
		GUIText coins = Text("coins", menu);
		for (int i = 0; i < 4; i++)
		{
			// At y 400, 300, 200 and 100 with height 50: "down 100 420" hits engine (400 to 450)
			// and "down 100 120" hits fuel (100 to 150).
			ShopBttns b = Button<ShopBttns>(shop[i], menu, 50, 400 - 100 * i, 200, 50);
			b.BtnType = (shopBtn)i;
			b.engBar = bars[0];
			b.susBar = bars[1];
			b.TyrBar = bars[2];
			b.FeulBar = bars[3];
			b.btn = b.guiTexture;
			b.btnTex = Textures(shop[i]);
			b.click = click;
			b.totalCoinsText = coins;
			b.costText = Text(shop[i] + " cost", menu);
			// Prices of level × 100. Suspension (i == 1) gets ten, 100 to 1000; the others get
			// five, 100 to 500.
			b.costValue1 = Enumerable.Range(1, i == 1 ? 10 : 5).Select(level => level * 100f).ToArray();
		}

		new GameObject("finish").AddComponent<LapTime>();
		// The prefab is inactive, so Find skips it and Step never runs its Update. Instantiate's
		// copies are new, active objects.
		new GameObject("pickup").AddComponent<PickupMessage>().prefabText = new GameObject("message") { active = false };

		// Reach is suspensionDistance + radius = 0.6, so the ray from y 0.5 meets the ground at y
		// 0. From y 1 nothing is in reach.
		WheelCollider collider = new GameObject("wheel collider").AddComponent<WheelCollider>();
		collider.transform.position = new Vector3(0, 0.5f, 0);
		collider.suspensionDistance = 0.2f;
		collider.radius = 0.4f;
		GameObject wheel = new GameObject("wheel");
		wheel.AddComponent<WheelAlignment_Script>().CorrespondingCollider = collider;
		WheelDust dust = wheel.AddComponent<WheelDust>();
		dust.CorrespondingCollider = collider;
		dust.SlipPrefab = new GameObject("dust") { active = false };

		// Created last, so Start reaches this script after every other object's scripts.
		IsMenuOn level = new GameObject("level").AddComponent<IsMenuOn>();
		level.menuItems = menu;
		level.hud = hud;
		level.hummer = hummer;
		level.bestTimeShow = Text("best time", menu);

		// Start goes to every object, shown or not. The snapshot lets a Start create objects
		// without breaking the loop over the scene list.
		foreach (GameObject g in GameObject.scene.ToArray())
			g.SendMessage("Start");
	}

	// A GUI element at (x, y, width, height) in pixels, with the script T beside it.
	static T Button<T>(string name, GameObject parent, float x, float y, float width, float height) where T : Component, new()
	{
		GameObject g = Child(name, parent);
		GUITexture t = g.AddComponent<GUITexture>();
		t.texture = new Texture2D { name = name };
		t.pixelInset = new Rect(x, y, width, height);
		g.AddComponent<AudioSource>();
		// For T = GUITexture (the bars) the texture just added is returned, so no second one is
		// made. Any other T is added beside it.
		return t as T ?? g.AddComponent<T>();
	}

	/// <summary>
	/// Index 0 is the plain texture and index 1 is the " pressed" one.
	/// </summary>
	static Texture2D[] Textures(string name) => new[] { new Texture2D { name = name }, new Texture2D { name = name + " pressed" } };

	static GUIText Text(string name, GameObject parent) => Child(name, parent).AddComponent<GUIText>();

	static GameObject Child(string name, GameObject parent)
	{
		GameObject g = new GameObject(name);
		// Parenting to menu or hud lets Shown hide the child whenever that parent is inactive.
		g.transform.parent = parent.transform;
		return g;
	}

	// One input line makes one frame: the input, the physics' triggers, then Update on every live script.
	public static void Step(string line)
	{
		// Repeated spaces give no empty words. An empty line has no first word, matches no case,
		// and still runs a frame with no touch and no time.
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// A missing word throws IndexOutOfRangeException and a bad number throws FormatException.
		// The invariant culture keeps "0.5" readable in every locale.
		float Number(int i) => float.Parse(word[i], CultureInfo.InvariantCulture);
		// A touch and a time step each last one frame; the next line clears them.
		Input.touches = new Touch[0];
		Time.deltaTime = 0;
		switch (word.FirstOrDefault())
		{
			case "down":
				finger = new Vector2(Number(1), Number(2));
				Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = finger } };
				// The last shown texture that contains the point wins, so an element created later
				// is picked over an earlier one it overlaps. The `t &&` skips objects that have no
				// GUITexture. Example: "down 500 300" falls in play's (400..600, 250..350).
				pressed = GameObject.scene.Where(Shown).Select(g => (GUITexture)g.GetComponent("GUITexture")).LastOrDefault(t => t && t.HitTest(finger));
				// Enter comes before Down; on release, Up comes before Exit.
				pressed?.gameObject.SendMessage("OnMouseEnter");
				pressed?.gameObject.SendMessage("OnMouseDown");
				break;
			case "up":
				Input.touches = new[] { new Touch { phase = TouchPhase.Ended, position = finger } };
				pressed?.gameObject.SendMessage("OnMouseUp");
				pressed?.gameObject.SendMessage("OnMouseExit");
				pressed = null;
				break;
			case "exit":
			case "enter":
				// GameObject.Find sees only active objects, and an unknown name does nothing.
				// Either way the Hummer's Collider is the argument.
				GameObject.Find(word[1])?.SendMessage(word[0] == "exit" ? "OnTriggerExit" : "OnTriggerEnter", hummer.GetComponent("Collider"));
				break;
			case "wait":
				// Only this frame advances Time.time, by the given seconds.
				Time.deltaTime = Number(1);
				break;
			case "wheel":
				WheelCollider collider = (WheelCollider)GameObject.Find("wheel collider").GetComponent("WheelCollider");
				collider.rpm = Number(1);
				collider.steerAngle = Number(2);
				collider.sidewaysSlip = Number(3);
				// Only the height is set; x and z stay 0.
				collider.transform.position = new Vector3(0, Number(4), 0);
				break;
		}
		// Advanced before Update, so every script this frame sees the new time.
		Time.time += Time.deltaTime;
		// Only shown objects and enabled Behaviours get Update; Transform is a plain Component and
		// is skipped. The snapshots let an Update add objects or components.
		foreach (GameObject g in GameObject.scene.Where(Shown).ToArray())
			foreach (Component c in g.components.ToArray())
				if (c is Behaviour b && b.enabled)
					c.GetType().GetMethod("Update")?.Invoke(c, null);
		// The reload comes after every Update of the frame has run.
		if (Application.isLoadingLevel)
			Load();
	}

	// Active with all its parents.
	static bool Shown(GameObject g)
	{
		// Walks up through the parents; any inactive one hides the object.
		for (Transform t = g.transform; t != null; t = t.parent)
			if (!t.gameObject.active)
				return false;
		return true;
	}

	static void Show()
	{
		// Header: which of menu or HUD is active, whether the car script is enabled, and whether
		// the Hummer's music is playing.
		Console.WriteLine("{0}, car script {1}, music {2}", menu.active ? "menu" : "HUD",
			((Behaviour)hummer.GetComponent("PlayerCar_Script")).enabled ? "on" : "off",
			((AudioSource)hummer.GetComponent("AudioSource")).isPlaying ? "on" : "off");
		// Then every shown text and texture. A texture without an image prints an empty name.
		foreach (GameObject g in GameObject.scene.Where(Shown))
			foreach (Component c in g.components)
				if (c is GUIText text)
					Console.WriteLine("  {0}: {1}", g.name, text.text);
				else if (c is GUITexture t)
					Console.WriteLine("  {0}: {1}, width {2}", g.name, t.texture?.name, t.pixelInset.width);
		Transform wheel = GameObject.Find("wheel").transform;
		// The wheel's pose and the number of objects that Instantiate made.
		Console.WriteLine("wheel at {0}, rotation {1}; {2} clones", wheel.position, wheel.rotation, GameObject.scene.Count(g => g.name.EndsWith("(Clone)")));
	}
}
