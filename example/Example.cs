/*
 * Builds two scenes in code for the Engine stub, a menu at index 0 and a drive at index 1, then
 * replays text commands against them. Start registers both builders and loads the menu. Run parses
 * one command, acts on it through GameObject.Find and the components it reaches, then always
 * advances one more frame. Main reads commands until Application.Quit is called or input ends, and
 * prints how the visible tree changed around each command, using Screen and Look. The static util
 * holds the menu's MainUtill, and Button needs it set before it can wire the click sound.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does the engine's part. Builds the menu (scene 0) and the drive (scene 1), then plays a
/// player's commands from standard input: click, hit, part, wait and look.
/// </summary>
public static class Example
{
	/// <summary>
	/// Set by each Menu build before its first Button call and replaced whenever scene 0 is
	/// rebuilt; Drive leaves it as it was.
	/// </summary>
	private static MainUtill util;

	public static void Main()
	{
		Start();
		string line;
		// The assignment inside the condition ends the loop at end of input (null) as well as
		// after a quit request.
		while (!Application.quitRequested && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			var before = Screen();
			Run(line);
			// What the command changed on screen: lines gone, then lines new.
			var after = Screen();
			// A multiset diff: each line of after that can be struck from before is struck from
			// both, so a repeated line counts once per copy. What remains in before was hidden or
			// changed, and what remains in after is new. A line whose text changed, such as a fill
			// or a label, shows as one removal plus one addition.
			foreach (var shown in after.ToList())
			{
				if (before.Remove(shown))
				{
					after.Remove(shown);
				}
			}
			before.ForEach(gone => Console.WriteLine("  - " + gone.Trim()));
			after.ForEach(added => Console.WriteLine("  + " + added.Trim()));
		}
	}

	public static void Start()
	{
		// Builders are registered, not run here: Engine.Load calls them, and Frame calls Load
		// again when a SceneManager.LoadScene request is pending.
		Engine.Scenes[0] = Menu;
		Engine.Scenes[1] = Drive;
		Engine.Load(0);
		// One frame, so that every component gets Start before the first command; the tests call
		// Start again to rebuild the menu from scratch.
		Engine.Frame();
	}

	/// <summary>
	/// Carries out one command, then runs a frame.
	/// </summary>
	public static void Run(string command)
	{
		// RemoveEmptyEntries tolerates extra spaces. An empty line has no first word, so
		// FirstOrDefault gives null and the help text is printed.
		var words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault())
		{
			case "click":
				// Find returns only objects active in the hierarchy, and a disabled Button is
				// skipped, so clicks on hidden or locked controls do nothing.
				var button = GameObject.Find(words[1])?.GetComponent<Button>();
				if (button != null && button.enabled)
				{
					button.onClick.Invoke();
				}
				break;
			case "hit":
				var player = GameObject.Find("Player");
				var other = GameObject.Find(words[1]);
				// If the object, the part or Player is missing, the command does nothing beyond
				// its frame.
				var part = other == null ? null : Part(other, words[2]);
				if (player != null && part != null)
				{
					// Only the z speeds are set. The invariant culture reads "10.5" the same way
					// in every locale.
					player.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, float.Parse(words[3], CultureInfo.InvariantCulture));
					other.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, float.Parse(words[4], CultureInfo.InvariantCulture));
					// The collision goes straight to CollisionManager, carrying the struck
					// object's transform and the touched collider, with no physics step.
					player.GetComponent<CollisionManager>().OnCollisionEnter(new Collision { transform = other.transform, collider = part });
				}
				break;
			case "part":
				// Ends contact with an empty Collision whose transform and collider are null.
				GameObject.Find("Player")?.GetComponent<CollisionManager>().OnCollisionExit(new Collision());
				break;
			case "wait":
				// Frames at 60 per second, rounded: "wait 0.25" runs 15 frames and "wait 3" runs
				// 180. Each wait then gets one more frame after the switch.
				for (int i = (int)Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) * 60); i > 0; i--)
				{
					Engine.Frame();
				}
				break;
			case "look":
				Screen().ForEach(Console.WriteLine);
				Console.WriteLine("scene " + Engine.Scene + ", timeScale " + Time.timeScale + ", volume " + AudioListener.volume
					+ ", controller " + RCC_Settings.Instance.mobileController + (Engine.Scene == 1 ? ", enemies killed " + GamePlayController.EnemyKilled : ""));
				break;
			default:
				Console.WriteLine("commands: click NAME, hit OBJECT PART PLAYER_SPEED OTHER_SPEED, part, wait SECONDS, look");
				break;
		}
		// Every command ends with a frame, so the work Engine does late in a frame is finished
		// before the next command or the screen diff. That work covers destroys, scene loads and
		// Invoke calls now due.
		Engine.Frame();
	}

	private static Collider Part(GameObject target, string name)
	{
		// The object itself is checked before its direct children, and deeper descendants are
		// never searched. A match without a Collider still gives null.
		if (target.name == name)
		{
			return target.GetComponent<Collider>();
		}
		for (int i = 0; i < target.transform.childCount; i++)
		{
			var child = target.transform.GetChild(i).gameObject;
			if (child.name == name)
			{
				return child.GetComponent<Collider>();
			}
		}
		return null;
	}

	// Each object active in the scene, indented under its parent, with what it shows.
	private static List<string> Screen()
	{
		var lines = new List<string>();
		// Roots come in Engine.Objects order, which is creation order. Objects taken out of that
		// list, such as the drive's Explosion template, never appear.
		foreach (var root in Engine.Objects.Where(o => o.transform.parent == null))
		{
			Look(root, "", lines);
		}
		return lines;
	}

	private static void Look(GameObject target, string indent, List<string> lines)
	{
		// Checks activeSelf and returns before any child, so a hidden panel hides its whole
		// subtree.
		if (!target.activeSelf)
		{
			return;
		}
		var line = indent + target.name;
		if (target.GetComponent<Text>() is Text text)
		{
			line += " \"" + text.text + "\"";
		}
		if (target.GetComponent<Image>() is Image image)
		{
			// Gives text such as " fill 0.40 alpha 1"; as a tween moves these values, the line
			// changes and shows in the diff.
			line += " fill " + image.fillAmount.ToString("0.00") + " alpha " + image.color.a.ToString("0.##");
		}
		if (target.GetComponent<Slider>() is Slider slider)
		{
			line += " " + slider.value + " of " + slider.maxValue;
		}
		if (target.GetComponent<Button>() is Button button && !button.enabled)
		{
			line += " disabled";
		}
		// Scale is written only when x is not 1, so a button shrunk to 0 shows " scale 0".
		if (target.transform.localScale.x != 1)
		{
			line += " scale " + target.transform.localScale.x.ToString("0.##");
		}
		lines.Add(line);
		for (int i = 0; i < target.transform.childCount; i++)
		{
			Look(target.transform.GetChild(i).gameObject, indent + "  ", lines);
		}
	}

	private static GameObject Make(string name, GameObject parent, bool active = true)
	{
		// During a scene build Engine.Loading is set, so SetActive sends nothing. An object made
		// inactive gets no Awake until it is first shown.
		var made = new GameObject(name);
		made.transform.parent = parent?.transform;
		made.SetActive(active);
		return made;
	}

	private static T Make<T>(string name, GameObject parent) where T : Component
	{
		return Make(name, parent).AddComponent<T>();
	}

	// Every menu button plays the click sound before its own call.
	private static GameObject Button(string name, GameObject parent, Action call, bool active = true)
	{
		var made = Make(name, parent, active);
		var button = made.AddComponent<Button>();
		// The listener is bound now, to the util of the current build, which is why Menu sets util
		// before its first Button.
		button.onClick.AddListener(util.OnBtnClickSound);
		button.onClick.AddListener(call);
		return made;
	}

	private static Image Bar(string name, GameObject parent)
	{
		var bar = Make<Image>(name, parent);
		// Image defaults to a fill of 1; stat bars start at 0.
		bar.fillAmount = 0;
		return bar;
	}

	private static float[] Stats(float first, float step)
	{
		// Eight values, one per vehicle: Stats(0.3f, 0.1f) gives 0.3, 0.4 and so on up to 1.0 for
		// vehicles 0 to 7.
		return Enumerable.Range(0, 8).Select(i => first + step * i).ToArray();
	}

	private static void Menu()
	{
		var canvas = Make("Canvas", null);
		util = canvas.AddComponent<MainUtill>();
		util.AS = canvas.AddComponent<AudioSource>();
		// Clip 0 is the click and clip 1 the purchase; AudioSource.Play writes these names.
		util.ACC = new[] { new AudioClip { name = "click" }, new AudioClip { name = "buy" } };
		var main = Make("MainMenu", canvas);
		// Every panel but MainMenu starts hidden, so its components wake only when it is first
		// shown.
		var exit = Make("ExitDialog", canvas, false);
		var settings = Make("Settings", canvas, false);
		var shop = Make("Shop", canvas, false);
		var vehicles = Make("VehicleSelection", canvas, false);
		var offer = Make("VideoOffer", canvas, false);
		var insufficient = Make("Insufficient", canvas, false);
		var levels = Make("LevelSelection", canvas, false);
		// Passing RectTransform to the constructor makes it the transform, which LeanTween.alpha
		// needs to fade the Image. This object starts shown.
		var black = new GameObject("BlackScreen", typeof(RectTransform), typeof(Image));
		black.transform.parent = canvas.transform;
		var loading = Make("AnimatedLoading", canvas, false);
		// A root object of its own, so its Awake, which sets ADManager._instance, runs when the
		// scene is activated.
		Make<ADManager>("ADManager", null);
		util.VehicalSelection = vehicles;
		util.mainmenu = main;
		util.shopobj = shop;
		util.BlackScreen = black;
		util.animatedLoading = loading;
		util.Exit = exit;
		util.Setting = settings;

		var panel = main.AddComponent<PanalController>();
		panel.Current = main;
		panel.Next = vehicles;
		panel.Back = main;
		panel.BlackScreen = black;
		panel.animatedLoading = loading;
		Button("Play", main, panel.OnClickNext);
		Button("SettingsButton", main, util.OnClickSetting);
		Button("ExitButton", main, util.OnClickExit);
		Button("ShopButton", main, util.OnClickShop);
		Button("MoreGames", main, util.OnClickMoreGames);
		Button("RateUs", main, util.OnClickRatesUs);
		Button("Yes", exit, util.OnClickYes);
		Button("No", exit, () => util.DisableGameObject(exit));
		Button("CloseShop", shop, util.OnExitShop);

		var choice = settings.AddComponent<setting>();
		choice.OnClickUI = Button("Touch", settings, choice.OnClickUiButton);
		choice.OnClickSteering = Button("Steering", settings, choice.OnClickSteeringButton);
		choice.OnClickTilt = Button("Tilt", settings, choice.OnClickTiltButton);
		choice.UITick = Make("TouchTick", settings);
		choice.SteeringTick = Make("SteeringTick", settings);
		choice.TiltTick = Make("TiltTick", settings);
		choice.SoundOn = Button("SoundOn", settings, choice.OnClickSoundon);
		choice.SoundOf = Button("SoundOff", settings, choice.OnClickSoundof);
		Button("CloseSettings", settings, () => util.DisableGameObject(settings));

		var pick = vehicles.AddComponent<VehicalSelection>();
		pick.Current = vehicles;
		pick.Next = levels;
		pick.Back = main;
		pick.BlackScreen = black;
		pick.animatedLoading = loading;
		pick.insufficent = insufficient;
		// Only Vehicle0 starts active (i == 0); price index 0 is 0, so it is free.
		pick.Busues = Enumerable.Range(0, 8).Select(i => Make("Vehicle" + i, vehicles, i == 0)).ToArray();
		pick.Speed = Bar("Speed", vehicles);
		pick.Acceleration = Bar("Acceleration", vehicles);
		pick.Hand = Bar("Hand", vehicles);
		pick.Power = Bar("Power", vehicles);
		pick.SpeedArr = Stats(0.3f, 0.1f);
		pick.ACCArr = Stats(0.2f, 0.1f);
		pick.HandArr = Stats(0.5f, 0.05f);
		pick.PowerArr = Stats(0.1f, 0.1f);
		pick.VehicalPrices = new[] { 0, 500, 1000, 1500, 2000, 3000, 4000, 5000 };
		pick.userCoin = Make<Text>("Coins", vehicles);
		pick.priceTxt = Make<Text>("Price", vehicles);
		pick.Lock = Make("Lock", vehicles, false);
		// Starts hidden, and Find skips inactive objects, so it can't be clicked until the
		// selection shows it.
		pick.UnlockBtn = Button("UnlockButton", vehicles, pick.OnclickBuy, false);
		Button("Left", vehicles, pick.OnClickLeft);
		Button("Right", vehicles, pick.OnClickRight);
		Button("VehicleNext", vehicles, pick.OnClickNext);
		Button("VehicleBack", vehicles, pick.OnClickBack);
		Button("FreeCoins", vehicles, () => util.ShowAdds(offer));
		Button("VehicleShop", vehicles, util.ShowShopFromVehicle);
		Button("Watch", offer, pick.SeeVideo);
		Button("NoThanks", offer, () => util.DisableGameObject(offer));
		Button("GetCoins", insufficient, () => util.EnableGameObject(offer));
		Button("InsufficientClose", insufficient, () => util.DisableGameObject(insufficient));

		var missions = levels.AddComponent<LevelSelection>();
		missions.Current = levels;
		missions.Next = main;
		missions.Back = vehicles;
		missions.BlackScreen = black;
		missions.animatedLoading = loading;
		missions.Panel1 = Make("Panel1", levels);
		missions.Panel2 = Make("Panel2", levels, false);
		// Buttons 0 to 9 go on Panel1 and 10 to 19 on Panel2. The lambda parameter i is a fresh
		// value per call, so each button passes its own 0-based index while its label shows i + 1;
		// for example, Mission0 is labelled "1".
		missions.Buttons = Enumerable.Range(0, 20).Select(i =>
		{
			var mission = Button("Mission" + i, i < 10 ? missions.Panel1 : missions.Panel2, () => missions.OnClickPlayMission(i.ToString()));
			Make<Text>("Label", mission).text = (i + 1).ToString();
			// Lock is added after Label, so it is child 1 of the button.
			Make("Lock", mission);
			return mission;
		}).ToArray();
		Button("PageRight", levels, missions.OnClickRight);
		Button("PageLeft", levels, missions.OnClickLeft);
		Button("LevelBack", levels, missions.OnClickBack);
		Button("LevelHome", levels, missions.OnClickNext);
		missions.userCoin = Make<Text>("LevelCoins", levels);
		missions.loading = Make("Loading", levels, false);
	}

	private static void Drive()
	{
		// A root object of its own, apart from Player, named with a space.
		Make<Slider>("Player Health", null);
		var player = Make("Player", null);
		player.AddComponent<Rigidbody>();
		player.AddComponent<RCC_CarControllerV3>();
		player.AddComponent<CollisionManager>();
		var explosion = Make("Explosion", null);
		// Removed from Engine.Objects, the template is never woken, found or shown; Instantiate
		// makes scene copies named "Explosion(Clone)".
		Engine.Objects.Remove(explosion);
		Enemy("Enemy1", 1, new Vector3(20, 0, 40), explosion);
		Enemy("Enemy2", 2, new Vector3(-20, 0, 60), explosion);
		var wall = Make("Wall", null);
		wall.AddComponent<Rigidbody>();
		// Untagged, with a Collider on itself, so "hit Wall Wall ..." finds it as its own part.
		wall.AddComponent<Collider>();
	}

	private static void Enemy(string name, int level, Vector3 position, GameObject explosion)
	{
		var car = Make(name, null);
		car.tag = "Enemy";
		car.transform.position = position;
		car.AddComponent<Rigidbody>();
		car.AddComponent<RCC_CarControllerV3>();
		var health = car.AddComponent<EnemyCollision>();
		health.healthbar = Make<Slider>("Health", car);
		health.destroyprefabs = explosion;
		health.CarLvl = level;
		car.AddComponent<EnemyThrusterHelper>().thrusters = new[] { Make<SU_Thruster>("Thruster1", car), Make<SU_Thruster>("Thruster2", car) };
		// Four child colliders named by side, from which Part picks the touched collider for
		// "hit".
		foreach (var side in new[] { "Front", "Back", "Left", "Right" })
		{
			Make<Collider>(side, car);
		}
	}
}
