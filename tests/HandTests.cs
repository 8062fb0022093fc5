// The hand scene (level 14), its two hands and its creatures (YukkuriMain).
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HandTests : Scene {
	/// <summary>
	/// MoveRoom2 on the scene's Player object; the tests read its handObjL and handObjR to see what
	/// each hand holds.
	/// </summary>
	readonly MoveRoom2 player;
	/// <summary>
	/// YukkuriSub on the main camera; the tests use its reqWeather, nowWeather, changeWeatherTime
	/// and weatherObj to drive and check the weather.
	/// </summary>
	readonly YukkuriSub sub;

	// The hand scene, its weather set clear.
	public HandTests() {
		Load(14);
		// One frame runs before anything is looked up, so the loaded scene's objects have started.
		Host.Step();
		player = Find<MoveRoom2>("Player");
		sub = Camera.main.GetComponent<YukkuriSub>();
		// Weather 0 is the one the weather tests expect to show a Clear sky with the sun on.
		sub.reqWeather = 0;
		// A second frame passes after the request, so each test starts with the request already
		// seen.
		Host.Step();
	}

	static GameObject Spawn(string name, Vector3 at) {
		// Copies the ItemArea entry with the given name at the given point, unrotated. First
		// throws when no entry has that name, and the cast fails if the entry is not a GameObject.
		return (GameObject)Object.Instantiate(Find<ItemSpawn>("ItemArea").items.First(i => i.name == name), at, Quaternion.identity);
	}

	// A creature as the gacha makes one, of the size given, out of its capsule unless it keeps it.
	static YukkuriMain Yukkuri(Vector3 at, float size, bool capsule = false) {
		YukkuriMain y = Spawn("Yukkuri", at).GetComponent<YukkuriMain>();
		// The size is set before the step, so the creature's first update already sees it.
		y.bodySize = size;
		// Object.Destroy only takes effect at the end of the frame, so the step below is needed
		// before the capsule is really gone.
		if (!capsule) Object.Destroy(y.gacha.gameObject);
		Host.Step();
		return y;
	}

	// The pointer put on a point of the world, then the left button pressed there.
	static void Press(Vector3 world) {
		// The z of WorldToScreenPoint is depth in front of the camera and is passed on with the
		// pointer.
		Host.MovePointer(Camera.main.WorldToScreenPoint(world));
		// The pointer moves one frame before the button goes down, so the press is read at the new
		// spot.
		Host.Step();
		Host.MouseDown(0);
		Host.Step();
	}

	static void Release() {
		Host.MouseUp(0);
		Host.Step();
	}

	// A press and a drag sideways, as on a part of the held creature.
	static void Pull(Transform part, float pixels) {
		Press(part.position);
		// Input.mousePosition still holds the pressed spot here, so the drag is measured from it;
		// positive pixels go right. The button stays down, so each Pull needs a matching Release.
		Host.MovePointer(Input.mousePosition + new Vector3(pixels, 0f, 0f));
		Host.Step();
	}

	// A press at the middle of the screen and a drag, which turns the player and tilts the camera.
	static void Drag(float x, float y) {
		Host.MovePointer(new Vector3(640f, 360f, 0f));
		Host.Step();
		Host.MouseDown(0);
		Host.Step();
		// Positive y drags upward; ACreatureLiftedOverhead uses +100 to lift the view and -300 to
		// turn it back down.
		Host.MovePointer(Input.mousePosition + new Vector3(x, y, 0f));
		Host.Step();
		Release();
	}

	// Taken up by the left hand: a press on a creature 2 to 4 units ahead.
	static void Hold(YukkuriMain y) {
		// A press and release over the creature; every creature taken this way is spawned 3 or 4
		// units ahead, inside the reach the comment gives.
		Press(y.transform.position);
		Release();
	}

	static Transform Part(YukkuriMain y, string path) {
		// Transform.Find gives null for a path the model lacks, so a wrong path only shows up as a
		// NullReferenceException where the part is used.
		return y.transform.Find("Root/Face/" + path);
	}

	[Fact]
	public void TheHandsTakeACreatureAndAGunThatShootsThenDropAndThePlayerWalksAndTurns() {
		YukkuriMain y = Yukkuri(new Vector3(0f, 0.25f, 3f), 0.5f);
		CatchItem gun = Spawn("WaterGun", new Vector3(0.6f, 0.15f, 3f)).GetComponent<CatchItem>();
		// Ten frames let both objects settle on the ground before the pointer aims at them.
		Host.Step(10);
		// The creature is taken first; the assertions below expect it in the left hand under
		// _holdPosition and the gun in the right.
		Hold(y);
		Press(gun.transform.position);
		Release();
		Assert.Equal(y.gameObject, player.handObjL);
		Assert.Equal("_holdPosition", y.transform.parent.name);
		Assert.Equal(gun.gameObject, player.handObjR);
		Assert.True(Find<Image>("DropL").enabled);
		// Holding the Horizontal2 axis at 1 for a second fires the held gun, and the view's
		// OrbitMe2 is expected off while it is held.
		Host.SetVirtualAxis("Horizontal2", 1f);
		Host.Run(1f);
		Assert.False(player.GetComponent<OrbitMe2>().enabled);
		Host.SetVirtualAxis("Horizontal2", 0f);
		Assert.InRange(gun.ammoNum, 5, 15);
		// The shots still in the scene must equal 20 minus the ammo left, so every shot fired
		// stays as a clone through the second. For example, 12 left means 8 WaterShot clones.
		Assert.Equal(20 - gun.ammoNum, Object.FindObjectsOfType<Transform>().Count(t => t.name == "WaterShot(Clone)"));
		// SendMessage calls OnClick at once, so the drop is checked with no frame in between:
		// unparented, non-kinematic and gone from the hand.
		Find<HandAction>("DropL").SendMessage("OnClick");
		Assert.Null(y.transform.parent);
		Assert.False(y.GetComponent<Rigidbody>().isKinematic);
		Assert.Null(player.handObjL);
		// A press on empty space 6 units ahead, held for 40 frames, walks the player forward past
		// z = 1.
		Press(new Vector3(0f, 4f, 6f));
		Host.Step(40);
		// Dragging 50 pixels right while still pressed is expected to turn the player to a yaw
		// between 19 and 21 degrees.
		Host.MovePointer(Input.mousePosition + new Vector3(50f, 0f, 0f));
		Host.Step();
		Release();
		Assert.True(player.transform.position.z > 1f);
		Assert.InRange(player.transform.eulerAngles.y, 19f, 21f);
		NoExceptions();
	}

	[Fact]
	public void AGunRunsOutOfAmmoThenFiresNothing() {
		CatchItem gun = Spawn("WaterGun", new Vector3(0.6f, 0.15f, 3f)).GetComponent<CatchItem>();
		// With only 2 shots loaded, the 1.5 s of firing below would use more, so the exact count
		// of 2 clones and ammo 0 show that firing stops when it runs out.
		gun.ammoNum = 2;
		Host.Step(10);
		Press(gun.transform.position);
		Release();
		Host.SetVirtualAxis("Horizontal2", 1f);
		Host.Run(1.5f);
		Assert.Equal(0, gun.ammoNum);
		Assert.Equal(2, Object.FindObjectsOfType<Transform>().Count(t => t.name == "WaterShot(Clone)"));
		Assert.Equal(gun.gameObject, player.handObjR);
		NoExceptions();
	}

	[Fact]
	public void ACreatureLiftedOverheadDanglesOnASpringUntilTheViewTurnsDown() {
		YukkuriMain y = Yukkuri(new Vector3(0f, 0.25f, 3f), 0.5f);
		Hold(y);
		// Tilting the view up 100 pixels is what lifts the held creature overhead; ten frames
		// later it hangs from a joint and is no longer parented to the hand.
		Drag(0f, 100f);
		Host.Step(10);
		Assert.Null(y.transform.parent);
		Assert.NotNull(y.myJonit);
		Assert.True(y.osoraFlag);
		Assert.True(y.happy > 55f);
		// Turning the view 300 pixels back down must return it to _holdPosition and remove the
		// joint.
		Drag(0f, -300f);
		Host.Step();
		Assert.Equal("_holdPosition", y.transform.parent.name);
		// Unity's == is used instead of Assert.Null because a destroyed component only compares
		// equal to null through Unity's overloaded operator.
		Assert.True(y.myJonit == null);
		Assert.False(y.osoraFlag);
		NoExceptions();
	}

	[Fact]
	public void ACreatureLandingOnTheHoldingHandIsCaught() {
		// A small creature held low leaves the palm free for the second one to land on.
		YukkuriMain held = Yukkuri(new Vector3(0f, 0.15f, 3f), 0.3f);
		Hold(held);
		Transform palm = GameObject.Find("HandL/Armature/Shoulder/UpperArm/Forearm/Wrist/Hand/Palm").transform;
		// Dropped from 1 unit above the left palm, the second creature has half a second to fall
		// onto it.
		YukkuriMain caught = Yukkuri(palm.position + new Vector3(0f, 1f, 0f), 0.3f);
		Host.Run(0.5f);
		Assert.Equal(caught.gameObject, player.handObjL);
		Assert.Equal(palm, caught.transform.parent);
		Assert.True(caught.GetComponent<Rigidbody>().isKinematic);
		NoExceptions();
	}

	[Fact]
	public void TheRightHandOpensTheCapsuleStretchesACheekAndPullsASidelockOff() {
		// The capsule is kept, so the first pull must open it.
		YukkuriMain y = Yukkuri(new Vector3(0f, 0.25f, 3f), 0.5f, true);
		Hold(y);
		// 700 pixels on the capsule's first child opens it; the extra frame lets its deferred
		// destruction finish before gacha is tested.
		Pull(y.gacha.GetChild(0), 700f);
		Host.Step();
		Assert.True(y.gacha == null);
		Assert.StartsWith("voiceAisatsu", y.GetComponent<AudioSource>().clip.name);
		Release();
		Transform cheek = Part(y, "HoppeLeft");
		// The cheek's rest is taken before pulling, because Release is expected to put it back
		// exactly, compared with Vector3's exact Equals.
		Vector3 rest = cheek.localPosition;
		Pull(cheek, -80f);
		// An 80-pixel pull to the left must lower the cheek's local x by 0.05 to 0.25.
		Assert.InRange(rest.x - cheek.localPosition.x, 0.05f, 0.25f);
		Release();
		Assert.Equal(rest, cheek.localPosition);
		// A 700-pixel pull on the end bone of the sidelock chain tears it off into the right hand
		// and is expected to leave the creature unhappy and hurt for more than 9 s.
		Pull(y.myMomiL.transform.Find("Momi_Root/Momi_Child1/Momi_Child2"), 700f);
		Assert.Equal(y.myMomiL, player.handObjR);
		Assert.True(y.happy <= -39f);
		Assert.True(y.damageTime > 9f);
		Release();
		NoExceptions();
	}

	[Fact]
	public void AnEyeFollowsTheRightHandAndSnapsBackAlsoWhileTheCreatureHangsOverhead() {
		YukkuriMain y = Yukkuri(new Vector3(0f, 0.25f, 3f), 0.5f);
		Hold(y);
		Transform eye = Part(y, "LeftEyeParent");
		// The first pass checks the eye while the creature is in the hand; the second lifts it
		// overhead first.
		foreach (bool overhead in new[] { false, true }) {
			if (overhead) Drag(0f, 100f);
			// Ten frames settle the creature before the eye's rest is read, so its own motion is
			// not taken for the pull.
			Host.Step(10);
			Assert.Equal(overhead, y.osoraFlag);
			Vector3 rest = eye.localPosition;
			Pull(eye, -80f);
			Assert.True(Vector3.Distance(rest, eye.localPosition) > 0.05f, "the eye stays at " + eye.localPosition);
			Release();
			Assert.Equal(rest, eye.localPosition);
		}
		NoExceptions();
	}

	[Fact]
	public void TheBagStoresTheHeldCreatureAndEjectsIt() {
		YukkuriMain y = Yukkuri(new Vector3(0f, 0.25f, 3f), 0.5f);
		Hold(y);
		ItemDrop bag = Find<ItemDrop>("Bag");
		// UploadL stores the held creature in the bag: it is deactivated and the left hand is
		// emptied.
		GameObject.Find("UploadL").SendMessage("OnClick");
		Host.Step();
		Assert.False(y.gameObject.activeSelf);
		Assert.Null(player.handObjL);
		Assert.Equal(1, bag.nowItems);
		// One stored item is expected to show as a meter height of 0.1, to three decimals.
		Assert.Equal(0.1f, bag.meter.localScale.y, 3);
		// Clicking the bag itself ejects the creature, active, unparented and under physics again.
		bag.SendMessage("OnClick");
		Host.Step();
		Assert.True(y.gameObject.activeSelf);
		Assert.Null(y.transform.parent);
		Assert.False(y.GetComponent<Rigidbody>().isKinematic);
		Assert.Equal(0, bag.nowItems);
		NoExceptions();
	}

	[Fact]
	public void TakingAnotherCreatureBagsTheHeldOneUnlessTheBagIsFull() {
		// The two creatures stand 1.2 units apart, so each press lands on only one.
		YukkuriMain first = Yukkuri(new Vector3(-0.6f, 0.25f, 3f), 0.5f), second = Yukkuri(new Vector3(0.6f, 0.25f, 3f), 0.5f);
		ItemDrop bag = Find<ItemDrop>("Bag");
		Hold(first);
		// Taking a second creature while holding one puts the first in the bag's first slot.
		Hold(second);
		Assert.Equal(second.gameObject, player.handObjL);
		Assert.Equal(first.gameObject, bag.myItems[0]);
		Assert.False(first.gameObject.activeSelf);
		bag.SendMessage("OnClick");
		// Forcing nowItems to itemLimit makes the bag report full without filling it.
		bag.nowItems = bag.itemLimit;
		// Thirty frames let the ejected creature land before it is pressed again.
		Host.Step(30);
		Hold(first);
		// With the bag full, the press on the first creature must leave the second in the hand.
		Assert.Equal(second.gameObject, player.handObjL);
		NoExceptions();
	}

	[Fact]
	public void ACreatureWandersAndItsSearchSphereFindsAnother() {
		YukkuriMain y = Yukkuri(new Vector3(-2f, 0.25f, 4f), 0.5f), other = Yukkuri(new Vector3(0f, 0.25f, 5f), 0.5f);
		// The chained assignment both turns the creature to face left and keeps that facing for
		// the angle check below.
		Quaternion facing = y.transform.rotation = Quaternion.LookRotation(Vector3.left);
		DestroySphere2 sphere = null;
		for (int i = 0; i < 600 && sphere == null; i++) {
			P.Set(y, "searchTime", 7f);	// its search timer due each frame: a 1 in 15 chance to send the sphere
			Host.Step();
			// The search sphere is found by its myMaster. If it never appears within 600 frames,
			// sphere stays null and the later asserts throw.
			sphere = Object.FindObjectsOfType<DestroySphere2>().FirstOrDefault(s => s.myMaster == y.gameObject);
		}
		Host.Run(2f);
		Assert.Equal(other.gameObject, y.callingYukkuri);
		Assert.Equal(other.gameObject, y.taYun[0]);
		Assert.False(sphere.gameObject.activeSelf);
		// After the search the sphere is expected to be inactive and shrunk back to a scale of
		// 0.1.
		Assert.Equal(0.1f, sphere.transform.localScale.x, 3);
		Host.Run(2f);
		// A turn of more than 5 degrees from the first facing shows the creature wandering on.
		Assert.True(Quaternion.Angle(facing, y.transform.rotation) > 5f);
		NoExceptions();
	}

	// The partner's answer (Anser) starts a joint activity of 20 to 40 s; a caller carried out of
	// sight is given up some seconds later.
	[Fact]
	public void AJointActivityRunsOutAndACallerCarriedOutOfSightIsForgotten() {
		YukkuriMain y = Yukkuri(new Vector3(-2f, 0.25f, 4f), 0.5f), other = Yukkuri(new Vector3(0f, 0.25f, 5f), 0.5f);
		// Frames run until the creature has a caller, with the same forced search timer as above,
		// up to 600 frames.
		for (int i = 0; i < 600 && y.callingYukkuri == null; i++) {
			P.Set(y, "searchTime", 7f);
			Host.Step();
		}
		// wadai is private, so it is read by reflection; GetField gives null for a wrong name and
		// the later GetValue would then throw.
		System.Reflection.FieldInfo wadai = typeof(YukkuriMain).GetField("wadai", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
		y.Anser(9);
		// 45 s is past the 40 s most that the activity can last.
		Host.Run(45f);
		Assert.True((int)wadai.GetValue(y) < 100);
		// Moving the partner 40 units away takes it out of the creature's sight.
		other.transform.position = new Vector3(40f, 0.25f, 40f);
		Host.Run(30f);
		Assert.Null(y.callingYukkuri);
		NoExceptions();
	}

	[Fact]
	public void ACreatureInItsCapsuleStaysPutUntilTheCapsuleIsGone() {
		YukkuriMain y = Yukkuri(new Vector3(-2f, 0.25f, 4f), 0.5f, true);
		Quaternion facing = y.transform.rotation = Quaternion.LookRotation(Vector3.forward);
		// One second lets the creature settle before its rest position is taken.
		Host.Run(1f);
		Vector3 rest = y.transform.position;
		Host.Run(3f);
		Assert.True(Vector3.Distance(rest, y.transform.position) < 0.01f);
		Assert.True(Quaternion.Angle(facing, y.transform.rotation) < 1f);
		// Once the capsule is gone, either a turn of more than 5 degrees or a move of more than
		// 0.05 counts as the creature acting again.
		Object.Destroy(y.gacha.gameObject);
		Host.Run(3f);
		Assert.True(Quaternion.Angle(facing, y.transform.rotation) > 5f || Vector3.Distance(rest, y.transform.position) > 0.05f);
		NoExceptions();
	}

	[Fact]
	public void AFallHurtsAndFlattensAndAHeavyFallerSquashesTheOneBelow() {
		// The heavy creature starts 2 units straight above the small one and falls onto it; the
		// separate faller drops from 10 units.
		YukkuriMain small = Yukkuri(new Vector3(-2f, 0.15f, 4f), 0.3f), heavy = Yukkuri(new Vector3(-2f, 2f, 4f), 0.8f);
		YukkuriMain faller = Yukkuri(new Vector3(-3f, 10f, 2f), 0.8f);
		// Frames run until the faller's damage reaches 30, up to 300 frames.
		for (int i = 0; i < 300 && faller.bodyDamage < 30f; i++) Host.Step();
		// A vertical scale below bodySize means it was flattened.
		Assert.True(faller.transform.localScale.y < faller.bodySize);
		Assert.True(small.bodyDamage > 10f);
		// The heavy creature is expected to take no damage from landing on the small one.
		Assert.Equal(0f, heavy.bodyDamage);
		Assert.NotNull(GameObject.Find("SoundFall(Clone)"));
		NoExceptions();
	}

	[Fact]
	public void AHatIsWornPulledOffByTheHandAndKnockedOffByAFallingBall() {
		YukkuriMain y = Yukkuri(new Vector3(0f, 0.25f, 3f), 0.5f);
		Transform hatPos = Part(y, "HairHatRoot/HatPos");
		// The hat is spawned 0.8 units above the creature and has a second to fall and be worn
		// under HatPos.
		Spawn("Hat", y.transform.position + Vector3.up * 0.8f);
		Host.Run(1f);
		Assert.Equal(1, hatPos.childCount);
		GameObject worn = hatPos.GetChild(0).gameObject;
		Hold(y);
		// 700 pixels on HatPos pulls the worn hat off into the right hand.
		Pull(hatPos, 700f);
		Release();
		Assert.Equal(worn, player.handObjR);
		Assert.True(y.happy <= -34f);
		// A second hat dropped 0.3 above HatPos must be worn again before the ball is dropped on
		// it.
		GameObject hat = Spawn("Hat", hatPos.position + Vector3.up * 0.3f);
		Host.Run(0.5f);
		Assert.Equal(hatPos, hat.transform.parent);
		// A ball dropped 0.35 above HatPos must knock the hat loose and hurt the creature by more
		// than 15.
		Spawn("Ball", hatPos.position + Vector3.up * 0.35f);
		Host.Run(0.5f);
		Assert.Null(hat.transform.parent);
		Assert.True(y.bodyDamage > 15f);
		NoExceptions();
	}

	[Fact]
	public void WaterWetsTheCreatureFloatsItUpAndFrightensIt() {
		// The creature is placed where the assertions expect water.
		YukkuriMain y = Yukkuri(new Vector3(-6f, 0.25f, 6f), 0.5f);
		float top = 0f;
		// The height is read before each step, so the 120 reads cover the start and the first 119
		// frames.
		for (int i = 0; i < 120; i++, Host.Step()) top = Mathf.Max(top, y.transform.position.y);
		Assert.True(y.wetTime > 0f);
		// It starts at 0.25, so it must float up by more than 0.35.
		Assert.True(top > 0.6f);
		// sharedMaterial is read so the check does not make a copy of the material; the wet skin's
		// name starts with wetSkin.
		Assert.StartsWith("wetSkin", y.transform.Find("Skin").GetComponent<SkinnedMeshRenderer>().sharedMaterial.name);
		Assert.True(y.happy < -10f);
		Assert.True(Part(y, "LeftEyeParent/LeftMabutaDown/Namida").gameObject.activeSelf);
		NoExceptions();
	}

	[Fact]
	public void WetOnAFairDayTheCreatureIsPleasedAlsoAfterAnOldHurt() {
		YukkuriMain y = Yukkuri(new Vector3(-2f, 0.25f, 4f), 0.5f);
		Host.Run(1f);
		y.damageTime = -0.01f;	// hurt once before: its damage timer ran out just below zero
		y.happy = 0f;
		y.wetTime = 10f;	// as a water shot leaves it
		Host.Run(0.5f);
		Assert.True(y.happy > 10f, "happy " + y.happy);
		NoExceptions();
	}

	[Fact]
	public void SandFromAShovelCoversTheCreatureUntilTheShovelIsEmpty() {
		YukkuriMain y = Yukkuri(new Vector3(-2f, 0.25f, 4f), 0.5f), dry = Yukkuri(new Vector3(1f, 0.25f, 6f), 0.5f);
		CatchItem shovel = Spawn("Shovel", y.transform.position + new Vector3(0f, 0.6f, -0.25f)).GetComponent<CatchItem>();
		CatchItem empty = Spawn("Shovel", dry.transform.position + new Vector3(0f, 0.6f, -0.25f)).GetComponent<CatchItem>();
		empty.ammoNum = 0;
		Host.Run(1f);
		// The shovel over the first creature is expected to hold 0 to 9 after a second.
		Assert.InRange(shovel.ammoNum, 0, 9);
		// Only the creature under the loaded shovel gets the sand sphere; the one under the empty
		// shovel must not.
		Assert.True(y.transform.Find("Root/SandSphere").gameObject.activeSelf);
		Assert.False(dry.transform.Find("Root/SandSphere").gameObject.activeSelf);
		NoExceptions();
	}

	// Five loads of sand (10, then 0.5 more each) slow the creature but leave it on the ground and turning.
	[Fact]
	public void FiveLoadsOfSandLeaveTheCreatureOnTheGroundAndTurning() {
		YukkuriMain y = Yukkuri(new Vector3(-2f, 0.25f, 4f), 0.5f);
		Spawn("Shovel", y.transform.position + new Vector3(0f, 0.6f, -0.25f)).GetComponent<CatchItem>().ammoNum = 5;
		Host.Run(1f);
		// The facing is taken once the sand has landed, so the later turn is measured while the
		// creature is covered.
		Quaternion covered = y.transform.rotation;
		Host.Run(9f);
		// Staying between 0 and 1 high means the sand did not launch it or sink it.
		Assert.InRange(y.transform.position.y, 0f, 1f);
		Assert.True(Quaternion.Angle(covered, y.transform.rotation) > 5f);
		NoExceptions();
	}

	[Fact]
	public void ARibbonDroppedOnTheCreatureIsWornAndPleasesIt() {
		YukkuriMain y = Yukkuri(new Vector3(-2f, 0.25f, 4f), 0.5f);
		GameObject ribbon = Spawn("Ribbon", y.transform.position + Vector3.up * 0.6f);
		Host.Run(1f);
		// The ribbon may be worn on either side, AkuseL or AkuseR.
		Assert.Contains(ribbon.transform.parent.name, new[] { "AkuseL", "AkuseR" });
		Assert.True(y.myAkuseL == ribbon || y.myAkuseR == ribbon);
		Assert.True(y.happy > 55f);
		NoExceptions();
	}

	[Fact]
	public void LandingOnAStickSocketsItInTheHipAndTheCreatureCries() {
		// The stick is placed first and given ten frames to settle before the creature is dropped
		// on it from 1.5 units.
		GameObject stick = Spawn("Stick", new Vector3(-2f, 0.65f, 4f));
		Host.Step(10);
		YukkuriMain y = Yukkuri(new Vector3(-2f, 1.5f, 4f), 0.5f);
		Host.Run(2f);
		// The stick ends up under HipSocket and kinematic, so it no longer moves on its own.
		Assert.Equal(y.transform.Find("Root/Hara/HipSocket"), stick.transform.parent);
		Assert.True(stick.GetComponent<Rigidbody>().isKinematic);
		Assert.True(y.happy < -10f);
		Assert.True(Part(y, "RightEyeParent/RightMabutaDown/Namida").gameObject.activeSelf);
		NoExceptions();
	}

	[Fact]
	public void TheWeatherMovesOnToAThunderStormThenClears() {
		// Weather 4 is requested; the step lets YukkuriSub read the request before the timer is
		// cut.
		sub.reqWeather = 4;
		Host.Step();
		// Setting changeWeatherTime to 0 forces the change on the next step; from the request of 4
		// the weather moves on to 5.
		sub.changeWeatherTime = 0f;
		Host.Step();
		Assert.Equal(5, sub.nowWeather);
		Assert.Equal(TOD_WeatherType.Fog, GameObject.FindWithTag("Sky").GetComponent<TOD_Weather>().Weather);
		Assert.False(GameObject.Find("Sky").transform.Find("Sun").gameObject.activeSelf);
		Assert.True(sub.weatherObj[5].activeSelf);
		// Only the current weather's object is expected active, so 5 is on and 4 is off.
		Assert.False(sub.weatherObj[4].activeSelf);
		AudioSource thunder = sub.GetComponent<AudioSource>();
		Assert.True(thunder.isPlaying);
		Assert.InRange(thunder.pitch, 0.8f, 1.6f);
		// Each change restarts the timer at 119 to 300 s.
		Assert.InRange(sub.changeWeatherTime, 119f, 300f);
		// Forcing the timer again moves weather 5 on to 0, clear with the sun back.
		sub.changeWeatherTime = 0f;
		Host.Step();
		Assert.Equal(0, sub.nowWeather);
		Assert.Equal(TOD_WeatherType.Clear, GameObject.FindWithTag("Sky").GetComponent<TOD_Weather>().Weather);
		Assert.True(GameObject.Find("Sky").transform.Find("Sun").gameObject.activeSelf);
		NoExceptions();
	}

	[Fact]
	public void EachWeatherNumberSetsTheSkyTheHandsAndTheCreatures() {
		HandAction hand = Find<HandAction>("DropL");
		GameObject sun = GameObject.Find("Sky").transform.Find("Sun").gameObject;
		for (int w = 0; w < 7; w++) {
			// KeyCode.Alpha0 to Alpha6 are consecutive enum values, so Alpha0 + w presses the
			// number key for weather w.
			Host.KeyDown(KeyCode.Alpha0 + w);
			Host.Step();
			Host.KeyUp(KeyCode.Alpha0 + w);
			// A fresh creature is made after each weather is set and destroyed at the end of the
			// pass, so it starts in that weather.
			YukkuriMain y = Yukkuri(new Vector3(-2f, 0.25f, 4f), 0.5f);
			Host.Run(0.6f);
			bool wet = w == 2 || w == 5;
			// Weather 0 is Clear, 2 and 5 are Fog, and the rest are Storm. For example, w = 3
			// expects Storm, sun off, hand material 0, body temperature 10 and a dry creature.
			Assert.Equal(w == 0 ? TOD_WeatherType.Clear : wet ? TOD_WeatherType.Fog : TOD_WeatherType.Storm, GameObject.FindWithTag("Sky").GetComponent<TOD_Weather>().Weather);
			Assert.Equal(w == 0, sun.activeSelf);
			Assert.Equal(wet ? 1 : 0, hand.nowMat);
			// Weathers 0 and 1 give a temperature of 25; every higher number gives 10.
			Assert.Equal(w > 1 ? 10f : 25f, y.bodyTemp);
			Assert.Equal(wet, y.wetTime > 0f);
			Object.Destroy(y.gameObject);
		}
		NoExceptions();
	}

	[Fact]
	public void ItemsLieScatteredTheGachaGivesACapsuleAndTheButtonThrowsACreature() {
		// Root objects cloned beyond z = 14 at the scene's start are the items that lie scattered
		// there.
		Transform[] scattered = Object.FindObjectsOfType<Transform>().Where(t => t.parent == null && t.name.EndsWith("(Clone)") && t.position.z > 14f).ToArray();
		Assert.Equal(8, scattered.Length);
		Assert.All(scattered, t => Assert.True(Mathf.Abs(t.position.x) < 6f && t.position.z < 26f && t.position.y < 1.9f));
		// Every creature among the scattered items is expected at size 0.2.
		Assert.All(scattered.Select(t => t.GetComponent<YukkuriMain>()).Where(y => y != null), y => Assert.Equal(0.2f, y.bodySize));
		YukkuriMain[] before = Object.FindObjectsOfType<YukkuriMain>();
		Press(GameObject.Find("GachaMachine").transform.position);
		Release();
		// Single throws unless the press made exactly one new creature.
		YukkuriMain got = Object.FindObjectsOfType<YukkuriMain>().Except(before).Single();
		Assert.NotNull(got.gacha);
		Assert.InRange(got.bodySize, 0.2f, 0.6f);
		// The gacha's creature comes still in its capsule, sized 0.2 to 0.6, within 1 unit of the
		// Outlet.
		Assert.True(Vector3.Distance(got.transform.position, GameObject.Find("Outlet").transform.position) < 1f);
		before = Object.FindObjectsOfType<YukkuriMain>();
		GameObject.Find("ThrowYukkuri").SendMessage("OnClick");
		Host.Step();
		YukkuriMain thrown = Object.FindObjectsOfType<YukkuriMain>().Except(before).Single();
		Assert.True(thrown.gacha == null);
		// A thrown creature has no capsule and leaves moving forward at more than 3 units a
		// second.
		Assert.True(thrown.GetComponent<Rigidbody>().velocity.z > 3f);
		Assert.True(GameObject.Find("ThrowYukkuri").GetComponent<AudioSource>().isPlaying);
		NoExceptions();
	}
}
