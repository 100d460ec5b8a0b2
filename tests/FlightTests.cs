/*
 * Checks flying and fighting in the game scene: the three control schemes, firing rates, damage,
 * the health bar and camera shake, pick-ups and their HUD indicators, the three consumables, and
 * equipped upgrades. Fly enters the level with every spawn count zeroed and waits out the intro,
 * so only the test's own objects take part. Hit fires a single enemy shot at the plane from 4
 * units ahead, and Heard counts messages in a one-element array that the listener writes and the
 * test reads. Calling Fly again within one Session starts the level anew, as the consumable test
 * does between items.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>Flying and fighting, pick-ups, consumables and upgrades in the game scene.</summary>
	public class FlightTests
	{
		/// <summary>The level past its intro, the tutorial skipped and no enemies coming: only the test's shots fly.</summary>
		static Player Fly(Session game, int control = 1, int mode = 0)
		{
			PlayTests.Play(game, control, mode);
			// An array of zeros, so every wave and row spawns no enemies.
			GameObject.FindGameObjectWithTag("GameController").GetComponent<EnemyStats>().enemyPerSpawn = new int[4, 4];
			game.Run("wait 3.5");
			return PlayTests.Plane().GetComponent<Player>();
		}

		static Session Save(params string[] prefs)
		{
			// skipTutorial goes after the given prefs.
			return PlayTests.WithSave(prefs.Concat(new[] { "skipTutorial\t1" }).ToArray());
		}

		/// <summary>A prefab from Resources at this offset from the plane.</summary>
		static GameObject Spawn(string name, Vector3 offset = default(Vector3))
		{
			return (GameObject)Object.Instantiate(Resources.Load(name, typeof(GameObject)), PlayTests.Plane().transform.position + offset, Quaternion.identity);
		}

		/// <summary>An enemy's shot from just ahead, aimed at the plane as the enemies aim.</summary>
		static string Hit(Session game, float damage)
		{
			Vector3 pos = PlayTests.Plane().transform.position + new Vector3(0, 0, 4);
			Bullet.Shoot((GameObject)Resources.Load("EnemyBullet", typeof(GameObject)), pos, Bullet.AimAtPlayer(pos), damage);
			// 0.2 s for the shot to arrive and for what it causes to be printed.
			return game.Run("wait 0.2");
		}

		static GameObject[] Shots(string name)
		{
			return GameObject.FindGameObjectsWithTag("PlayerBullet").Where(g => g.name == name + "(Clone)").ToArray();
		}

		static float Bar()
		{
			return GameObject.Find("HealthBar").transform.localScale.x;
		}

		/// <summary>How often the message is heard from now on, in [0].</summary>
		static int[] Heard(string message)
		{
			// An array, so the delegate and the test share the count after the return.
			int[] count = { 0 };
			Messenger.AddListener(message, delegate { count[0]++; });
			return count;
		}

		static int[] Heard<T>(string message)
		{
			int[] count = { 0 };
			Messenger.AddListener<T>(message, delegate { count[0]++; });
			return count;
		}

		[Fact]
		public void TiltSteersFire1ShootsAndEnemyShotsWearThePlaneDownToTheEndScene()
		{
			using (Session game = Save()) {
				Player player = Fly(game);
				float start = Time.time;
				game.Run("tilt 0.2 0.5 0", "wait 0.5");
				// Distance is speed times elapsed time, and tilt's first two axes come out
				// swapped: with 5 units moved, x is 2.5 and y is 1.
				float moved = player.speed * (Time.time - start);
				Assert.Equal(0.5f * moved, player.transform.position.x, 3);
				Assert.Equal(0.2f * moved, player.transform.position.y, 3);

				// One bullet every 0.15 s: every 4th frame at the wave's speed of 1.2, 8 in 31 frames.
				game.Run("tilt 0 0 0", "fire on", "wait 1", "fire off");
				Assert.Equal(8, Shots("PlayerBullet").Length);

				Assert.Contains("Handheld: Vibrate", Hit(game, 10));
				// 10 damage takes 100 to 90, and the bar scales with it: 90 / 100 * 154 = 138.6.
				Assert.Equal(90, player.health);
				Assert.Equal(138.6f, Bar(), 3);
				Assert.NotEqual(Vector3.zero, Camera.mainCamera.transform.eulerAngles);

				int[] died = Heard<GameObject>("PlayerDie");
				// 90 then 10 more: health stops at 0 and PlayerDie is heard once, not again for
				// the later hit.
				Hit(game, 90);
				Hit(game, 10);
				Assert.Equal(1, died[0]);
				Assert.Equal(0, player.health);
				// Three seconds' fade to black from the death, then the End scene.
				Assert.DoesNotContain("Scene: End", game.Run("wait 2.4"));
				Color fade = GameObject.Find("FadeLayer").GetComponent<UIFilledSprite>().color;
				// The fade is pure black, with alpha between 0.9 and 1.
				Assert.Equal(new Color(0, 0, 0, fade.a), fade);
				Assert.InRange(fade.a, 0.9f, 1f);
				Assert.Contains("Scene: End loaded", game.Run("wait 0.5"));
				string prefs = game.Run("prefs");
				foreach (string record in new[] { "highestWave = 1\n", "numGamePlayed = 1\n", "itemBought6 = 1\n" })
					Assert.Contains(record, prefs);
				Assert.Matches("secondsPlayed = [1-9]", prefs);
			}
		}

		[Fact]
		public void TheJoypadSteersWithinTheLimitsAndFiresOnlyOnStickTaps()
		{
			using (Session game = Save()) {
				Player player = Fly(game, 0);
				game.Run("stick 1 1", "wait 3");
				// Held to a corner, the plane stops exactly at its movement and height limits.
				Assert.Equal(new Vector3(player.movementLimit, player.heightLimit, 0), player.transform.position);
				game.Run("stick -1 -1", "wait 4");
				Assert.Equal(new Vector3(-player.movementLimit, -player.heightLimit, 0), player.transform.position);
				game.Run("stick 0 0", "fire on", "wait 0.5", "fire off");
				// On the joypad, fire does nothing; each stick tap fires one bullet.
				Assert.Empty(Shots("PlayerBullet"));
				game.Run("stick tap", "wait 0.2", "stick tap");
				Assert.Equal(2, Shots("PlayerBullet").Length);
			}
		}

		[Fact]
		public void AdvancedTiltTurnsAtTwiceTheRateFromTheCalibrationAndInverted()
		{
			using (Session game = Save("invertControl\t1", "calibration\t-0.5")) {
				// Held at its calibration, the plane stays level.
				game.Run("tilt -0.5 0 0");
				Player player = Fly(game, 2);
				Assert.Equal(Vector3.zero, player.transform.position);
				float start = Time.time;
				game.Run("tilt -0.3 0.1 0", "wait 0.5");
				// Twice the speed, measured from the calibration: -0.3 against -0.5 is 0.2,
				// inverted to -0.2 on y, while the 0.1 goes to x.
				float moved = 2 * player.speed * (Time.time - start);
				Assert.Equal(0.1f * moved, player.transform.position.x, 3);
				Assert.Equal(-0.2f * moved, player.transform.position.y, 3);
			}
		}

		[Fact]
		public void ClassicShakesWithoutVibratingWhenTheOptionIsOffAndActionCamDoesNotShake()
		{
			using (Session game = Save("optionVibrate\t0")) {
				Fly(game);
				// No vibration with the option off, but the camera still shakes.
				Assert.DoesNotContain("Vibrate", Hit(game, 10));
				Assert.NotEqual(Vector3.zero, Camera.mainCamera.transform.eulerAngles);
			}
			using (Session game = Save()) {
				// Mode 1 takes the hit with the camera's local angles left at zero.
				Player player = Fly(game, 1, 1);
				Hit(game, 10);
				Assert.Equal(90, player.health);
				Assert.Equal(Vector3.zero, Camera.mainCamera.transform.localEulerAngles);
			}
		}

		[Fact]
		public void PickUpsPayWithTheWaveBonusHealToFullAndStartBuffsThatBlinkOutOnTheHud()
		{
			using (Session game = Save()) {
				Player player = Fly(game);
				// At wave 6 a coin pays 15; at wave 1 it pays 10, as the upgrade test shows.
				PlayTests.Score().wave = 6;
				Spawn("Coin");
				Assert.Contains("GoldText \"15\"", game.Run("wait 0.1", "show GUI"));
				Assert.Equal(15, PlayTests.Score().gold);
				Hit(game, 30);
				// The pack heals from 70 back to the full 100, and the bar to its full 154.
				Spawn("HealthPack");
				game.Run("wait 0.1");
				Assert.Equal(100, player.health);
				Assert.Equal(154f, Bar(), 3);

				// Off the line of fire, out of a straight shot's way; the farther one is let be.
				RegularEnemy enemy = Spawn("EnemyPlane1", new Vector3(3, 4, 25)).GetComponent<RegularEnemy>();
				RegularEnemy farther = Spawn("EnemyPlane1", new Vector3(-3, 4, 35)).GetComponent<RegularEnemy>();
				enemy.health = farther.health = 100;
				// Each buff's life is cut to 4 s, so the blink and the end come within the test.
				Spawn("BuffSpreadAttack").GetComponent<BuffSpreadAttack>().lifeSpan = 4;
				Spawn("BuffDoubleDamage").GetComponent<BuffDoubleDamage>().lifeSpan = 4;
				Spawn("BuffHomingMissile").GetComponent<BuffHomingMissile>().lifeSpan = 4;
				string[] indicators = { "SpreadShotIndicator", "DoubleDamageIndicator", "HomingMissileIndicator" };
				string shown = game.Run("wait 0.1", "show CenterAnchor");
				Assert.All(indicators, i => Assert.Contains(i, shown));
				// One tap: three bullets of 20 damage, all homing in.
				game.Run("tap", "wait 0.8");
				// Three homing bullets of 20 take the near plane from 100 to 40.
				Assert.Equal(40, enemy.health);
				Assert.Equal(100, farther.health);

				// Blinking over the last 3 s, then gone.
				bool allOff = false;
				// In ten ticks of 0.1 s, at least one must show no indicator at all: the blink.
				for (int i = 0; i < 10; i++) {
					shown = game.Run("wait 0.1", "show CenterAnchor");
					allOff |= indicators.All(ind => !shown.Contains(ind));
				}
				Assert.True(allOff);
				Assert.DoesNotContain("Indicator", game.Run("wait 2", "show CenterAnchor"));
			}
		}

		[Fact]
		public void ANewPickUpRestartsTheTimeAndStopsTheBlink()
		{
			using (Session game = Save()) {
				Fly(game);
				// The second pick-up comes 1.5 s after the first, and every indicator stays lit
				// through the next 0.6 s.
				Spawn("BuffSpreadAttack").GetComponent<BuffSpreadAttack>().lifeSpan = 4;
				game.Run("wait 1.5");
				Spawn("BuffSpreadAttack").GetComponent<BuffSpreadAttack>().lifeSpan = 4;
				for (int i = 0; i < 6; i++)
					Assert.Contains("SpreadShotIndicator", game.Run("wait 0.1", "show CenterAnchor"));
				// Past the first one's end, before the second's: three ways; after it, one.
				game.Run("wait 2", "tap", "wait 1.2", "tap");
				// eulerAngles run from 0 to 360, so the spread's -15° reads as 345; the spread tap
				// is followed by a single straight bullet.
				Assert.Equal(new[] { 345, 0, 15, 0 }, Shots("PlayerBullet").Select(b => Mathf.RoundToInt(b.transform.eulerAngles.y)));
				Assert.DoesNotContain("SpreadShotIndicator", game.Run("show CenterAnchor"));
			}
		}

		[Fact]
		public void BombRepairAndFlareEachUseOneAndCountIt()
		{
			// consumablesEquipped 1 is the bomb; the amounts are 2 bombs, 1 repair and 2 flares.
			using (Session game = Save("consumablesEquipped\t1", "consumablesAmount0\t2", "consumablesAmount1\t1", "consumablesAmount2\t2")) {
				Fly(game);
				GameObject enemy = Spawn("EnemyPlane1", new Vector3(3, 4, 25));
				// One bomb used, 2 to 1, and the enemy on screen is destroyed and counted as a
				// kill.
				Assert.Contains("AmmoText \"x1\"", game.Run("click BtnBomb", "show RightButton"));
				Assert.False(enemy);
				Assert.Equal(1, PlayTests.Score().kills);
				Assert.Equal(1, PlayTests.Score().useBombs);

				// Changed on the saved status, then a new Fly picks the repair up.
				PlayTests.Saved<ArmoryStatus>().consumablesEquipped = 2;
				Player player = Fly(game);
				int[] repairs = Heard("StartFieldRepair");
				Hit(game, 40);
				// The last repair: its button and count go.
				Assert.DoesNotContain("Btn", game.Run("click BtnRepair", "show RightButton"));
				Assert.Equal(1, repairs[0]);
				Assert.Equal(100, player.health);
				Assert.Equal(154f, Bar(), 3);
				Assert.Equal(1, PlayTests.Score().useRepair);

				PlayTests.Saved<ArmoryStatus>().consumablesEquipped = 3;
				player = Fly(game);
				int[] flares = Heard<GameObject>("StartFlare"), pops = Heard("EnemyBulletExplode"), stops = Heard("StopFlare");
				// Flares go from 2 to 1. The flare bursts the incoming shot, so health stays 100,
				// and StopFlare comes only after its 2 s.
				Assert.Contains("AmmoText \"x1\"", game.Run("click BtnFlare", "show RightButton"));
				Assert.NotNull(GameObject.Find("FlareBomb(Clone)"));
				Hit(game, 10);
				Assert.Equal(100, player.health);
				Assert.Equal(new[] { 1, 1, 0 }, new[] { flares[0], pops[0], stops[0] });
				Assert.Equal(1, PlayTests.Score().useFlare);
				game.Run("wait 2");
				Assert.Equal(1, stops[0]);
				Assert.Null(GameObject.Find("FlareBomb(Clone)"));
			}
		}

		[Fact]
		public void EquippedUpgradesShowTheCrosshairFireTwoLasersFasterDrawCoinsAndRegenerate()
		{
			// itemEquipped0 to itemEquipped5, all set.
			string[] all = Enumerable.Range(0, 6).Select(i => "itemEquipped" + i + "\t1").ToArray();
			using (Session game = Save(all)) {
				Player player = Fly(game);
				Assert.Contains("  Crosshair\n", game.Run("show " + player.name));
				// Every 0.075 s: every 2nd frame, 16 shots of two lasers in 31 frames.
				game.Run("fire on", "wait 1", "fire off");
				// 32 lasers and no bullets: the laser replaces the machine guns.
				Assert.Equal(32, Shots("PlayerLaser").Length);
				Assert.Empty(Shots("PlayerBullet"));

				// Within the magnet's 8 the coin comes; beyond, it only drifts.
				GameObject near = Spawn("Coin", new Vector3(5, 0, 0)), far = Spawn("Coin", new Vector3(0, 9, 0));
				game.Run("wait 0.5");
				Assert.False(near);
				Assert.Equal(10, PlayTests.Score().gold);
				Assert.Equal(9, far.transform.position.y);

				// 5 s after the last hit, 5 a second.
				Hit(game, 30);
				// Hit at 100, 30 and 10 leave 60. No regeneration within 5 s of the last hit, then
				// 5 a second: after 2 more seconds, about 70.
				game.Run("wait 3.5");
				Hit(game, 10);
				game.Run("wait 3.5");
				Assert.Equal(60, player.health);
				game.Run("wait 2");
				Assert.InRange(player.health, 65, 75);
				// The bar follows health over originHealth times the full 154.
				Assert.Equal(player.health / player.originHealth * 154, Bar(), 3);
			}
		}
	}
}
