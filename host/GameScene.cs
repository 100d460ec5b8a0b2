// The loading, game and end scenes, and the prefabs of the player's side: the five pilots' planes,
// the bullets, the flare, coins, health packs and power-ups.
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>
		/// The three scenes, and the player's side prefabs, each in Resources.assets under its name
		/// (the pilots for LevelInfo, the rest for the enemies' rewards, the host and tests).
		/// </summary>
		static void RegisterPlay()
		{
			Engine.scenes["Loading"] = Loading;
			Engine.scenes["Game"] = Game;
			Engine.scenes["End"] = End;
			// Shot takes speed, damage and lifetime in that order, so the player bullet is speed
			// 40, damage 10, lifetime 3, and the laser is speed 60, damage 20, lifetime 2. Both
			// are kept in locals so that each PilotPlane call below hands the same two prefabs to
			// its Player.
			GameObject bullet = Shot("PlayerBullet", "PlayerBullet", 40, 10, 3);
			GameObject laser = Shot("PlayerLaser", "PlayerBullet", 60, 20, 2);
			// The enemy bullet's return value is dropped because PlayAsset has already stored it
			// in Resources.assets under "EnemyBullet". RegisterEnemies reads it back from there by
			// that key, so RegisterPlay must run before RegisterEnemies.
			Shot("EnemyBullet", "EnemyBullet", 20, 10, 5);
			// The flare is one trigger prefab with radius 5, a FlareBomb script and a renderer. It
			// is passed to each of the five planes directly instead of being looked up by name.
			GameObject flare = PlayAsset("FlareBomb", "Untagged", 5);
			flare.AddComponent<FlareBomb>();
			flare.AddComponent<Renderer>();
			// Coin, HealthPack and the four buffs are kept here only by name. Rewards in the enemy
			// prefabs reads them back from Resources.assets by these exact keys, so a name changed
			// here must also be changed there. A coin is worth 10 gold and a health pack is worth
			// 50 health.
			PlayAsset("Coin", "Coin", 1).AddComponent<Coin>().goldValue = 10;
			PlayAsset("HealthPack", "Untagged", 1).AddComponent<HealthPack>().healthValue = 50;
			PlayAsset("BuffInvincibility", "Powerup", 1).AddComponent<BuffInvincibility>();
			PlayAsset("BuffSpreadAttack", "Powerup", 1).AddComponent<BuffSpreadAttack>();
			PlayAsset("BuffDoubleDamage", "Powerup", 1).AddComponent<BuffDoubleDamage>();
			PlayAsset("BuffHomingMissile", "Powerup", 1).AddComponent<BuffHomingMissile>();
			// Health from the armor stars (2 to 4), speed from the speed stars, fire rate from the
			// power stars, as pilot select shows them; the other values are Player's own.
			PilotPlane("PlayerUS", 100, 10, 0.15f, bullet, laser, flare);
			// Each plane is tagged Player, so PlayAsset gives it a solid collider. For example,
			// the Russian plane gets 200 health, speed 10 and fire rate 0.25, while the Indonesian
			// plane gets the highest health and speed together with the lowest fire-rate value.
			PilotPlane("PlayerRUS", 200, 10, 0.25f, bullet, laser, flare);
			PilotPlane("PlayerUK", 100, 15, 0.25f, bullet, laser, flare);
			PilotPlane("PlayerFrench", 150, 12.5f, 0.2f, bullet, laser, flare);
			PilotPlane("PlayerEndonesa", 200, 15, 0.15f, bullet, laser, flare);
		}

		/// <summary>The loading screen; its controller loads the game under it.</summary>
		static void Loading()
		{
			// The controller object is the scene's root, and the two labels and the spinning
			// sprite are its children. Both labels start with empty text.
			GameObject root = Build.Obj("LoadingController", null);
			LoadingController controller = root.AddComponent<LoadingController>();
			controller.telegramText = Build.Label("TelegramText", root, "");
			controller.loadingText = Build.Label("LoadingText", root, "");
			// RotateLoading is added to the sprite's own object, so it shares that object with the
			// "loading" sprite.
			Build.Sprite("RotateLoading", root, "loading").gameObject.AddComponent<RotateLoading>();
		}

		/// <summary>
		/// The level: its controller first (its Start sets up what the HUD's Start reads), the
		/// camera, the HUD, the sky with the rain.
		/// </summary>
		static void Game()
		{
			// Game and End both begin with LoadEssentials, but Loading does not call it.
			LoadEssentials();
			// LevelInfo, EnemyStats and MissionsController share one object tagged GameController.
			// ArmEnemies copies the regular-enemy and boss arrays into EnemyStats. Those arrays
			// are null until RegisterEnemies has filled them.
			GameObject controller = Build.Obj("GameController", null, "GameController");
			controller.AddComponent<LevelInfo>();
			ArmEnemies(controller.AddComponent<EnemyStats>());
			controller.AddComponent<MissionsController>();

			// The camera stands at z = -10 with default rotation, so it faces the origin along +z.
			// CameraShake sits on the same object as the Camera.
			GameObject camera = Build.Obj("Main Camera", null, "MainCamera");
			camera.transform.position = new Vector3(0, 0, -10);
			camera.AddComponent<Camera>();
			camera.AddComponent<CameraShake>();

			// Hud builds its own GUI root at the top of the scene, not under the controller or the
			// camera.
			Hud();

			// The rain and all five clouds are children of Sky. The RainController on the rain
			// object holds direct references to the five clouds.
			GameObject sky = Build.Obj("Sky", null);
			GameObject rain = Build.Obj("Rain", sky);
			rain.AddComponent<Renderer>();
			rain.AddComponent<AnimatedTexture>();
			RainController rainController = rain.AddComponent<RainController>();
			rainController.cloudBack = SkyCloud("CloudBack", sky);
			rainController.cloudFront = SkyCloud("CloudFront", sky);
			rainController.cloud1 = SkyCloud("Cloud1", sky);
			rainController.cloud2 = SkyCloud("Cloud2", sky);
			rainController.cloud3 = SkyCloud("Cloud3", sky);
		}

		static void End()
		{
			// Of the three end-scene buttons, only BtnMainMenu is given a background: a child
			// sprite named "button_resume_up".
			LoadEssentials();
			GameObject menu = Build.Obj("GameOver", null);
			BtnMainMenu mainMenu = Build.Button<BtnMainMenu>("BtnMainMenu", menu);
			mainMenu.backgroundImage = Build.Sprite("Background", mainMenu.gameObject, "button_resume_up").gameObject;
			Build.Button<BtnFacebook>("BtnFacebook", menu);
			Build.Button<BtnTwitter>("BtnTwitter", menu);
		}

		/// <summary>
		/// The GUI root and everything its GUIInterface names. The buttons sit under the root (they
		/// find the HUD there); those shown later are inactive at start.
		/// </summary>
		static void Hud()
		{
			// The three anchors are direct children of the GUI root. Everything built later sits
			// under the centre anchor, under one of the two side-button holders, or straight under
			// the root.
			GameObject gui = Build.Obj("GUI", null, "GUI");
			GUIInterface hud = gui.AddComponent<GUIInterface>();
			hud.leftAnchor = Build.Obj("LeftAnchor", gui);
			hud.centerAnchor = Build.Obj("CenterAnchor", gui);
			hud.rightAnchor = Build.Obj("RightAnchor", gui);

			GameObject center = hud.centerAnchor;
			hud.UIBg = Build.Sprite("UIBg", center, "ui_bg").gameObject;
			hud.healthBar = Build.Sprite("HealthBar", center, "health_bar").gameObject;
			// The health bar's starting scale is 154 by 10 by 1.
			hud.healthBar.transform.localScale = new Vector3(154, 10, 1);
			hud.killsText = Build.Label("KillsText", center, "0 0 0").gameObject;
			hud.goldText = Build.Label("GoldText", center, "0").gameObject;
			hud.waveText = Build.Label("WaveText", center, "0").gameObject;
			hud.medalsText = Build.Label("MedalsText", center, "0").gameObject;
			// The four power-up indicators are made inactive as they are built, so none of them is
			// visible on the first frame.
			hud.invincibleIndicator = Inactive(Build.Sprite("InvincibleIndicator", center, "icon_invincible").gameObject);
			hud.spreadShotIndicator = Inactive(Build.Sprite("SpreadShotIndicator", center, "icon_spread").gameObject);
			hud.doubleDamageIndicator = Inactive(Build.Sprite("DoubleDamageIndicator", center, "icon_double").gameObject);
			hud.homingMissileIndicator = Inactive(Build.Sprite("HomingMissileIndicator", center, "icon_missile").gameObject);

			// LeftButton and RightButton are empty holder objects under the side anchors. The
			// pause button and its halo share the left holder.
			hud.leftButton = Build.Obj("LeftButton", hud.leftAnchor);
			hud.btnPause = HudButton<BtnPause>("BtnPause", hud.leftButton, "button_pause_up.png").gameObject;
			hud.buttonHalo = Build.Sprite("ButtonHalo", hud.leftButton, "button_halo").gameObject;

			hud.rightButton = Build.Obj("RightButton", hud.rightAnchor);
			// A single ammo label is created and handed to the bomb, repair and flare buttons
			// alike, so all three hold the same UILabel. The label and all three buttons start
			// inactive.
			UILabel ammo = Build.Label("AmmoText", hud.rightButton, "");
			hud.ammoText = Inactive(ammo.gameObject);
			BtnBomb bomb = HudButton<BtnBomb>("BtnBomb", hud.rightButton, "button_bomb_up.png");
			bomb.ammoText = ammo;
			hud.btnBomb = Inactive(bomb.gameObject);
			BtnRepair repair = HudButton<BtnRepair>("BtnRepair", hud.rightButton, "button_fieldrepair_up");
			repair.ammoText = ammo;
			hud.btnRepair = Inactive(repair.gameObject);
			BtnFlare flare = HudButton<BtnFlare>("BtnFlare", hud.rightButton, "button_flare_up");
			flare.ammoText = ammo;
			hud.btnFlare = Inactive(flare.gameObject);

			// The warning splash and the notification sign are direct children of the GUI root.
			// The sign starts at y = 230 in its parent's space and carries a TweenPosition on the
			// same object as NotificationSign.
			hud.warningController = WarningSigns(gui);
			GameObject sign = Build.Obj("NotificationSign", gui);
			sign.transform.localPosition = new Vector3(0, 230, 0);
			sign.AddComponent<TweenPosition>();
			NotificationSign notification = sign.AddComponent<NotificationSign>();
			notification.titleText = Build.Label("TitleText", sign, "");
			notification.descText = Build.Label("DescText", sign, "");

			// Besides returning the menu, PauseMenu also fills hud.pauseCalibrateButton and
			// hud.pauseCalibrateText itself.
			hud.pauseMenu = PauseMenu(hud, gui);

			// Each tutorial prompt is a tappable, inactive object whose sprite is its own name in
			// lower case. For example, TutorialX uses the sprite "tutorialx".
			hud.tutorialX = TutorialPrompt("TutorialX", gui);
			hud.tutorialY = TutorialPrompt("TutorialY", gui);
			hud.tutorialJoypad = TutorialPrompt("TutorialJoypad", gui);
			hud.tutorialShoot = TutorialPrompt("TutorialShoot", gui);
			hud.tutorialShootJoypad = TutorialPrompt("TutorialShootJoypad", gui);
			hud.tutorialComplete = TutorialPrompt("TutorialComplete", gui);

			// Both joysticks are plain objects straight under the GUI root, each carrying one
			// Joystick.
			hud.joystickLeft = Build.Obj("JoystickLeft", gui);
			hud.joystickLeft.AddComponent<Joystick>();
			hud.joystickRight = Build.Obj("JoystickRight", gui);
			hud.joystickRight.AddComponent<Joystick>();

			// The fade layer is made inactive first, and only then is its UIFilledSprite added and
			// given the "fade" sprite name.
			hud.fadeLayer = Inactive(Build.Obj("FadeLayer", gui));
			hud.fadeLayer.AddComponent<UIFilledSprite>().spriteName = "fade";

			UILabel fading = Build.Label("FadeText", gui, "");
			fading.gameObject.AddComponent<Renderer>();
			fading.gameObject.AddComponent<FadeText>();
			// The Timeout label starts with empty text, and its timeoutSecs is set to 5.
			Build.Label("Timeout", gui, "").gameObject.AddComponent<Timeout>().timeoutSecs = 5;
		}

		/// <summary>The eight signs, 1-based in StartMessage: boss, kamikaze, wave, the four power-ups, mission.</summary>
		static WarningSplash WarningSigns(GameObject gui)
		{
			// Name i goes into warnings.signs[i], so StartMessage's 1-based number n maps to index
			// n - 1; StartMessage 1 is "WarningBoss" at index 0. Each sprite name is the object
			// name in lower case, for example "warningboss". The loop only assigns into signs, so
			// WarningSplash must already provide at least eight slots.
			string[] names = { "WarningBoss", "WarningKamikaze", "WarningWave", "SignSpreadAttack", "SignDoubleDamage", "SignInvincibility", "SignHomingMissile", "SignMissionAccomplished" };
			WarningSplash warnings = Build.Obj("WarningSplash", gui).AddComponent<WarningSplash>();
			for (int i = 0; i < names.Length; i++)
				warnings.signs[i] = Inactive(Build.Sprite(names[i], warnings.gameObject, names[i].ToLower()).gameObject);
			return warnings;
		}

		/// <summary>
		/// The pause menu, inactive at start, its buttons and missions list its direct children
		/// (BtnCalibrate hides the whole menu, CalibrateScreen shows its children again); the calibrate
		/// screen beside it.
		/// </summary>
		static GameObject PauseMenu(GUIInterface hud, GameObject gui)
		{
			// Every button and mission field is made a direct child of the menu. The menu itself
			// is made inactive only on its last line, after all of its children exist.
			GameObject menu = Build.Obj("PauseMenu", gui);
			BtnResume resume = Build.Button<BtnResume>("BtnResume", menu);
			// Resume, Quit and Calibrate each get a child sprite named Background, which becomes
			// their backgroundImage.
			resume.backgroundImage = ButtonBackground(resume, "button_resume_up");
			BtnQuit quit = Build.Button<BtnQuit>("BtnQuit", menu);
			quit.backgroundImage = ButtonBackground(quit, "button_quit_up");
			BtnMusic music = Build.Button<BtnMusic>("BtnMusic", menu);
			// Each of the four switches gets two child sprites, On and Off, built by SwitchState.
			music.onObject = SwitchState(music, "On");
			music.offObject = SwitchState(music, "Off");
			BtnSoundFX sound = Build.Button<BtnSoundFX>("BtnSoundFX", menu);
			sound.onObject = SwitchState(sound, "On");
			sound.offObject = SwitchState(sound, "Off");
			BtnVibration vibration = Build.Button<BtnVibration>("BtnVibration", menu);
			vibration.onObject = SwitchState(vibration, "On");
			vibration.offObject = SwitchState(vibration, "Off");
			BtnInvert invert = Build.Button<BtnInvert>("BtnInvert", menu);
			invert.onObject = SwitchState(invert, "On");
			invert.offObject = SwitchState(invert, "Off");

			// The calibrate screen is built under the GUI root rather than the menu, so it is not
			// a menu child. It is given the menu as pauseMenu and is made inactive on its own when
			// it is handed to the button.
			BtnCalibrate calibrate = Build.Button<BtnCalibrate>("BtnCalibrate", menu);
			calibrate.backgroundImage = ButtonBackground(calibrate, "press_up");
			hud.pauseCalibrateButton = calibrate.gameObject;
			hud.pauseCalibrateText = Build.Label("CalibrateText", menu, "Calibrate").gameObject;
			CalibrateScreen screen = Build.Button<CalibrateScreen>("CalibrateScreen", gui);
			screen.pauseMenu = menu;
			calibrate.calibrateScreen = Inactive(screen.gameObject);

			// PauseMissionsList sits on the menu object itself. Each of its three slots takes a
			// title, a description and a progress label, plus a medal sprite and an icon sprite,
			// all with empty text or sprite name.
			PauseMissionsList missions = menu.AddComponent<PauseMissionsList>();
			missions.mission1Title = Build.Label("Mission1Title", menu, "").gameObject;
			missions.mission1Desc = Build.Label("Mission1Desc", menu, "").gameObject;
			missions.mission1Progress = Build.Label("Mission1Progress", menu, "").gameObject;
			missions.mission1Medal = Build.Sprite("Mission1Medal", menu, "").gameObject;
			missions.mission1Icon = Build.Sprite("Mission1Icon", menu, "").gameObject;
			missions.mission2Title = Build.Label("Mission2Title", menu, "").gameObject;
			missions.mission2Desc = Build.Label("Mission2Desc", menu, "").gameObject;
			missions.mission2Progress = Build.Label("Mission2Progress", menu, "").gameObject;
			missions.mission2Medal = Build.Sprite("Mission2Medal", menu, "").gameObject;
			missions.mission2Icon = Build.Sprite("Mission2Icon", menu, "").gameObject;
			missions.mission3Title = Build.Label("Mission3Title", menu, "").gameObject;
			missions.mission3Desc = Build.Label("Mission3Desc", menu, "").gameObject;
			missions.mission3Progress = Build.Label("Mission3Progress", menu, "").gameObject;
			missions.mission3Medal = Build.Sprite("Mission3Medal", menu, "").gameObject;
			missions.mission3Icon = Build.Sprite("Mission3Icon", menu, "").gameObject;
			return Inactive(menu);
		}

		static GameObject Inactive(GameObject go)
		{
			// This sets the object's own flag through the old active property and returns the
			// object. That lets a creation be wrapped and assigned in a single expression.
			go.active = false;
			return go;
		}

		static T HudButton<T>(string name, GameObject parent, string spriteName) where T : Component, new()
		{
			T button = Build.Button<T>(name, parent);
			// The sprite goes on the button's own object rather than on a child, so the tap
			// collider and the picture are one object.
			button.gameObject.AddComponent<UISprite>().spriteName = spriteName;
			return button;
		}

		static GameObject ButtonBackground(Component button, string spriteName)
		{
			return Build.Sprite("Background", button.gameObject, spriteName).gameObject;
		}

		static GameObject SwitchState(Component button, string name)
		{
			// Only the exact name "On" gets "switch_on"; "Off", or any other name, gets
			// "switch_off".
			return Build.Sprite(name, button.gameObject, name == "On" ? "switch_on" : "switch_off").gameObject;
		}

		/// <summary>A tutorial prompt, inactive until the tutorial shows it; a tap closes it.</summary>
		static GameObject TutorialPrompt(string name, GameObject gui)
		{
			return Inactive(HudButton<TapToClose>(name, gui, name.ToLower()).gameObject);
		}

		static GameObject SkyCloud(string name, GameObject sky)
		{
			Renderer cloud = Build.Obj(name, sky).AddComponent<Renderer>();
			// Each cloud's material gets _EmisColor set to grey, with 0.5 for red, green and blue.
			cloud.material.SetColor("_EmisColor", new Color(0.5f, 0.5f, 0.5f));
			return cloud.gameObject;
		}

		/// <summary>A prefab with its tag and a collider (a trigger, but for the plane's), in Resources by name.</summary>
		static GameObject PlayAsset(string name, string tag, float radius)
		{
			GameObject go = Build.Prefab(name);
			go.tag = tag;
			Collider collider = go.AddComponent<Collider>();
			// Only objects tagged "Player" keep a solid collider; in this document those are the
			// five pilot planes. Shots, the flare, coins, health packs and buffs all become
			// triggers.
			collider.isTrigger = tag != "Player";
			collider.radius = radius;
			Resources.assets[name] = go;
			return go;
		}

		/// <summary>A child of a prefab, kept out of the scene as its parent is.</summary>
		static GameObject PrefabPart(string name, GameObject prefab)
		{
			// The part is made a prefab before it is parented, so it stays out of the scene and
			// goes along with the plane prefab.
			GameObject go = Engine.MakePrefab(new GameObject(name));
			go.transform.parent = prefab.transform;
			return go;
		}

		static GameObject Shot(string name, string tag, float speed, float damage, float lifeTime)
		{
			// Every shot gets the same collider radius of 0.3; only speed, damage and lifetime
			// vary between them.
			Bullet shot = PlayAsset(name, tag, 0.3f).AddComponent<Bullet>();
			shot.speed = speed;
			shot.damage = damage;
			shot.lifeTime = lifeTime;
			return shot.gameObject;
		}

		/// <summary>A pilot's plane: its values, the shots it fires, its force field, shield and crosshair.</summary>
		static void PilotPlane(string name, float health, float speed, float fireRate, GameObject bullet, GameObject laser, GameObject flare)
		{
			GameObject plane = PlayAsset(name, "Player", 1);
			Player player = plane.AddComponent<Player>();
			player.health = health;
			player.speed = speed;
			player.fireRate = fireRate;
			player.bullet = bullet;
			player.laser = laser;
			player.flare = flare;
			// The force field, shield and crosshair are children of the plane prefab. The force
			// field stays active, while the shield and the crosshair are made inactive at start.
			player.forceField = PrefabPart("ForceField", plane);
			player.forceField.AddComponent<Renderer>();
			player.shield = PrefabPart("Shield", plane);
			player.shield.AddComponent<Renderer>();
			player.shield.AddComponent<ShieldBlink>();
			player.shield.active = false;
			player.crosshair = PrefabPart("Crosshair", plane);
			player.crosshair.AddComponent<Crosshair>();
			player.crosshair.AddComponent<LineRenderer>();
			player.crosshair.active = false;
		}
	}
}
