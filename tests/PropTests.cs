// Props, doors, the watering can, the altar, rockets and balloons, on the stage.
using System.Reflection;
using UnityEngine;
using Xunit;
using static PlayerStage;

public class PropTests : Scene {
	// A prop as the stage's items hold one: a small body with its sound and its MoveLimitter.
	static MoveLimitter Prop(string tag, Vector3 at, System.Action<MoveLimitter> set = null) {
		// The tag is what later lookups go by: the bin test counts what is left with
		// FindGameObjectsWithTag("Food") and ("Ball"), so each prop's kind is set here rather than
		// by its name.
		GameObject go = P.Obj("Prop", null, tag);
		go.transform.position = at;
		// A quarter-unit body is the default size; the food, altar and water tests override it
		// (0.15, 0.141, 0.3, 1) where the size of the piece matters to the outcome.
		go.transform.localScale = Vector3.one * 0.25f;
		P.Add<SphereCollider>(go);
		P.Add<Rigidbody>(go);
		P.Add<AudioSource>(go).clip = P.Clip("prop");
		// MoveLimitter is added last, so the collider, body and sound are already on the object
		// when it arrives, and the optional set callback can switch its flags.
		return P.Add<MoveLimitter>(go, set);
	}

	// A part that a click works: a box of the size given on the thing it moves, with its DoorOpen.
	static GameObject Handle(string name, GameObject holder, float size, System.Action<DoorOpen> set = null) {
		// The box starts at the holder's position, so once parented below it sits at local zero on
		// the thing it moves.
		GameObject go = Box(name, holder.transform.position, size);
		// The holder is what the tests watch: in the door tests it is the frame's position, not
		// the panel's, that goes from x 0 to 1.25 and back.
		go.transform.SetParent(holder.transform);
		P.Add<DoorOpen>(go, set);
		return go;
	}

	[Fact]
	public void APropIsPickedUpSwungWithThePointerAndFlung() {
		Stage();
		MoveLimitter ball = Prop("Ball", new Vector3(1f, 0.2f, 3f));
		// A little over a second passes before the first touch, the same wait the other prop tests
		// use before acting on a new prop.
		Host.Run(1.1f);
		Touch(ball);
		Assert.Equal(ball.gameObject, Player.carryObj);
		Host.Run(0.5f);
		// Pressing on the carried prop is what sets osoraFlag; the pointer has to be over the prop
		// for this press to count.
		Host.MovePointer(Camera.main.WorldToScreenPoint(ball.transform.position));
		Host.MouseDown(0);
		Host.Step();
		Assert.True(Player.osoraFlag);
		float x = ball.transform.position.x;
		// Ten steps of 20 pixels to the right, 200 pixels in all, must drag the ball more than 0.2
		// units along x.
		for (int i = 0; i < 10; i++) {
			Host.MovePointer(Input.mousePosition + new Vector3(20f, 0f, 0f));
			Host.Step();
		}
		Assert.True(ball.transform.position.x > x + 0.2f);
		// Release takes two steps to clear the flag and the carry, and the fling leaves the ball
		// moving along the camera's forward at more than 5.
		Host.MouseUp(0);
		Host.Step(2);
		Assert.False(Player.osoraFlag);
		Assert.Null(Player.carryObj);
		Assert.True(Vector3.Dot(ball.GetComponent<Rigidbody>().velocity, Camera.main.transform.forward) > 5f);
		NoExceptions();
	}

	[Fact]
	public void AFallenHatAndAGhostArePickedUpLikeTheOtherProps() {
		Stage();
		GameObject hat = Object.Instantiate(Spawn.hatReimu, new Vector3(1f, 0.1f, 3f), Quaternion.identity);
		// The prefab instance is switched to a loose state, collider on and body no longer
		// kinematic, so it can be touched like a fallen prop.
		hat.GetComponent<Collider>().enabled = true;
		hat.GetComponent<Rigidbody>().isKinematic = false;
		GameObject ghost = Box("Ghost", new Vector3(2f, 0.3f, 3f), 0.3f, false, "Enemy");
		P.Add<Rigidbody>(ghost);
		P.Add<Ghost>(ghost);
		Host.Step();
		Touch(hat.transform);
		Assert.Equal(hat, Player.carryObj);
		// Picking up the ghost while the hat is held moves the hat into subCarryObj01, so the
		// newest pickup always takes carryObj.
		Touch(ghost.transform);
		Assert.Equal(ghost, Player.carryObj);
		Assert.Equal(hat, Player.subCarryObj01);
		NoExceptions();
	}

	[Fact]
	public void TheBinPaysEachPropItsPrice() {
		Stage();
		Vector3 at = new Vector3(3f, 0.5f, 3f);
		// Every item below is spawned at this same point, inside the 2-unit trigger box tagged
		// GomiBako, so all of them meet the bin in the first steps.
		Box("Bin", at, 2f, true, "GomiBako");
		Object.Instantiate(Spawn.hatReimu, at, Quaternion.identity).GetComponent<Collider>().enabled = true;
		GameObject ghost = Box("Ghost", at, 0.3f);
		P.Add<Rigidbody>(ghost);
		P.Add<Ghost>(ghost);
		GameObject tuft = Box("Momiage", at, 0.2f);
		P.Add<Rigidbody>(tuft);
		P.Add<Momiage>(tuft, m => m.single = true);
		Prop("Food", at);
		Prop("Ball", at, m => m.noSale = true);
		Host.Step(2);
		// Two steps later the wallet holds 22; the noSale ball is neither paid for nor removed,
		// which the single remaining Ball below confirms.
		Assert.Equal(2f + 10f + 10f, Wallet);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Hat"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("Food"));
		// Destroyed Unity objects compare equal to null, which is how the removal of the ghost and
		// the tuft is checked.
		Assert.True(ghost == null && tuft == null);
		Assert.Single(GameObject.FindGameObjectsWithTag("Ball"));
		Assert.NotNull(GameObject.Find("Effect(Clone)"));
		NoExceptions();
	}

	[Fact]
	public void FoodIsEatenAndAHeartMakesACreatureExpect() {
		Stage();
		YukkuriMove2 y = Creature(0f, 3f), mama = Creature(2f, 3f);
		MoveLimitter food = Prop("Food", new Vector3(-2f, 0.2f, 3f), f => f.food = true);
		food.transform.localScale = Vector3.one * 0.15f;
		MoveLimitter heart = Prop("Food", new Vector3(-3f, 0.2f, 3f), f => { f.food = true; f.heart = true; });
		Host.Run(1.1f);
		// Hunger is set to a known 500 only after the run, so the check below measures what eating
		// adds: more than 25 within two steps.
		y.kuufukuTime = 500f;
		food.transform.position = y.transform.position;
		heart.transform.position = mama.transform.position;
		Host.Step(2);
		// An eaten piece ends up parented to the creature's bero transform.
		Assert.Equal(y.bero, food.transform.parent);
		Assert.True(y.kuufukuTime > 525f);
		// The heart is used up by shrinking to zero scale, and it leaves the mama with a
		// ninshinTime just under 600.
		Assert.Equal(Vector3.zero, heart.transform.localScale);
		Assert.InRange(mama.ninshinTime, 590f, 600f);
		NoExceptions();
	}

	[Fact]
	public void FoodLeftAloneFloatsInWaterAndWithersAway() {
		Stage();
		// A 2-unit trigger tagged Water, centred at y 1, spans y 0 to 2, so the food starting at
		// 0.2 is inside it from the first step.
		Box("Pond", new Vector3(0f, 1f, 5f), 2f, true, "Water");
		MoveLimitter food = Prop("Food", new Vector3(0f, 0.2f, 5f), f => f.food = true);
		food.transform.localScale = Vector3.one * 0.141f;
		Host.Run(1f);
		// After a second the food has risen above y 0.5; by 12 seconds in all it is gone.
		Assert.True(food.transform.position.y > 0.5f);
		Host.Run(11f);
		Assert.True(food == null);
		NoExceptions();
	}

	// Held in place, each toy car turns to the point it picked around itself, and picks
	// another once its 5 to 10 seconds are up.
	[Fact]
	public void AToyCarTurnsTowardThePointItPicked() {
		Stage();
		// randomTargetPos is private, so it is read through reflection to compare each car's
		// heading with the point it chose.
		FieldInfo picked = typeof(MoveLimitter).GetField("randomTargetPos", BindingFlags.NonPublic | BindingFlags.Instance);
		MoveLimitter[] cars = new MoveLimitter[3];
		// The cars stand at (-60, 0.2, 0), (0, 0.2, 60) and (60, 0.2, 0), far from each other and
		// from the rest of the stage.
		for (int i = 0; i < 3; i++) cars[i] = Prop("Toy", new Vector3(60f * (i - 1), 0.2f, i == 1 ? 60f : 0f), c => c.autoCar = true);
		Host.Step();
		foreach (MoveLimitter car in cars) {
			// With chase mode off each car only follows its own random point, and FreezeAll keeps
			// physics from moving it while it turns.
			car.chaseMode = false;
			car.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		}
		// 4.5 seconds stays under the 5-second minimum, so the point is still the first one when
		// the headings are checked within 15 degrees.
		Host.Run(4.5f);
		foreach (MoveLimitter car in cars) {
			Vector3 to = (Vector3)picked.GetValue(car) - car.transform.position;
			Assert.InRange(Vector3.Angle(car.transform.forward, to), 0f, 15f);
		}
		// The Vector3 is boxed here and compared with Equals; 6 more seconds make 10.5 in all,
		// past the 10-second maximum, so car 0 must have picked anew.
		object first = picked.GetValue(cars[0]);
		Host.Run(6f);
		Assert.NotEqual(first, picked.GetValue(cars[0]));
		NoExceptions();
	}

	[Fact]
	public void ACreatureThatBumpsTheRideOnCarGetsOn() {
		Stage();
		YukkuriMove2 y = Creature(0f, 3f);
		MoveLimitter car = Prop("Car", new Vector3(-3f, 0.2f, 3f), c => c.thiIsCar = true);
		// A 0.2 radius on a 0.25-scaled body keeps the car small enough to overlap the creature
		// when placed on it.
		car.GetComponent<SphereCollider>().radius = 0.2f;
		Host.Run(1.1f);
		car.transform.position = y.transform.position;
		Host.Step(2);
		// Getting on records the creature's body as the driver and scales the car to the
		// creature's x scale in the same two steps.
		Assert.Equal(y.GetComponent<Rigidbody>(), car.myDriver);
		Assert.Equal(y.transform.localScale.x, car.transform.localScale.x);
		Host.Run(1f);
		// The joint between creature and car comes a second later than the boarding itself.
		Assert.Equal(car.GetComponent<Rigidbody>(), y.GetComponent<HingeJoint>().connectedBody);
		NoExceptions();
	}

	[Fact]
	public void InTouchModeATouchPushesThePropAwayAndRaisesTheAlarm() {
		Stage();
		// With pick mode off a touch no longer carries the prop, which is why carryObj stays null
		// below.
		Spawn.pickMode = false;
		// kyoufuObj is taken from the reimu prefab, so the alarm sphere a touch raises is the one
		// a creature uses.
		MoveLimitter toy = Prop("Ball", new Vector3(1f, 0.2f, 3f), m => m.kyoufuObj = Spawn.reimu.GetComponent<YukkuriMove2>().kyoufuSphereObj);
		Host.Run(1.1f);
		Touch(toy);
		Assert.Null(Player.carryObj);
		Assert.True(toy.GetComponent<Rigidbody>().velocity.z > 1f);
		Assert.True(toy.GetComponent<AudioSource>().isPlaying);
		// The raised object is found by its Mezamashi tag, and its DestroySphere grows to a
		// limitSize of 30.
		Assert.Equal(30f, GameObject.FindWithTag("Mezamashi").GetComponent<DestroySphere>().limitSize);
		NoExceptions();
	}

	[Fact]
	public void AClickOpensTheDoorAndAnotherClosesIt() {
		Stage();
		GameObject frame = P.Obj("Door");
		frame.transform.position = new Vector3(0f, 1f, 4f);
		GameObject door = Handle("Panel", frame, 1f);
		Host.Step();
		Touch(door.transform);
		// A click slides the frame 1.25 units along x and plays the panel's sound; a second click
		// returns it to where it was.
		Assert.Equal(new Vector3(1.25f, 1f, 4f), frame.transform.position);
		Assert.True(door.GetComponent<AudioSource>().isPlaying);
		Touch(door.transform);
		Assert.Equal(new Vector3(0f, 1f, 4f), frame.transform.position);
		NoExceptions();
	}

	[Fact]
	public void AutoDoorsAndTheShrineGateOpenAsThePlayerComesNear() {
		Stage();
		GameObject frame = P.Obj("Frame");
		frame.transform.position = new Vector3(0f, 1f, 6f);
		Handle("AutoDoor", frame, 1f, d => d.auto = true);
		GameObject gate = Box("Gate", new Vector3(3f, 1f, 6f), 1f);
		P.Add<DoorOpen>(gate, d => d.jinja = true);
		Host.Step();
		// The player stands 2 units in front of the auto door's frame; one step is enough for both
		// doors to open.
		Player.transform.position = new Vector3(0f, 1f, 4f);
		Host.Step();
		Assert.Equal(new Vector3(1.25f, 1f, 6f), frame.transform.position);
		// The shrine gate (jinja) opens along z by the same 1.25 that the auto door moves along x.
		Assert.Equal(new Vector3(3f, 1f, 7.25f), gate.transform.position);
		// This spot is far from both doors, and one step later both are back at their closed
		// positions.
		Player.transform.position = new Vector3(3f, 1f, -2.25f);
		Host.Step();
		Assert.Equal(new Vector3(0f, 1f, 6f), frame.transform.position);
		Assert.Equal(new Vector3(3f, 1f, 6f), gate.transform.position);
		NoExceptions();
	}

	[Fact]
	public void AClickLiftsALidAndOpensABinThatEmptiesAsItCloses() {
		Stage();
		GameObject lid = P.Obj("Lid");
		lid.transform.position = new Vector3(-1f, 0.5f, 4f);
		// The lid body is kinematic so only the hinge limits, and not gravity, decide how far it
		// opens.
		P.Add<Rigidbody>(lid, r => r.isKinematic = true);
		HingeJoint hinge = P.Add<HingeJoint>(lid);
		GameObject knob = Handle("Knob", lid, 0.4f, d => d.futa = true);
		GameObject can = P.Obj("Can");
		can.transform.position = new Vector3(1f, 0.5f, 4f);
		GameObject cap = P.Obj("Cap", can);
		GameObject inside = P.Obj("can_collider", can);
		GameObject grip = Handle("Grip", cap, 0.4f, d => { d.gomibako = true; d.rotateDoor = true; });
		Host.Step();
		Touch(knob.transform);
		// A click on the futa knob sets the lid's hinge limits to -90 to -80.
		Assert.Equal(new[] { -90f, -80f }, new[] { hinge.limits.min, hinge.limits.max });
		Touch(grip.transform);
		// With gomibako and rotateDoor the grip turns the cap to 270 degrees on local x; a second
		// click turns it back to identity.
		Assert.Equal(270f, cap.transform.localEulerAngles.x, 2);
		Touch(grip.transform);
		Assert.Equal(Quaternion.identity, cap.transform.localRotation);
		// Right after closing, the can_collider child is still active; 0.3 seconds later it has
		// been switched off.
		Assert.True(inside.activeSelf);
		Host.Run(0.3f);
		Assert.False(inside.activeSelf);
		NoExceptions();
	}

	[Fact]
	public void TheLampTogglesAndTheEntranceHidesTheHouseAndPrompts() {
		Stage();
		GameObject lamp = Box("Lamp", new Vector3(1f, 0.5f, 3f), 0.5f);
		// The lamp's light is a prefab instance created on the first touch and removed on the
		// second.
		P.Add<lampOnOff>(lamp, l => l.lightObj = P.Prefab("Bulb"));
		GameObject house = P.Obj("House");
		// The wall sits two levels below the house, under _00Obj, which is the renderer the
		// entrance hides.
		MeshRenderer wall = P.Add<MeshRenderer>(P.Obj("Wall", P.Obj("_00Obj", house)));
		GameObject entrance = Box("Entrance", new Vector3(0f, 1f, 10f), 2f, true);
		entrance.transform.SetParent(house.transform);
		P.Add<Genkan>(entrance);
		P.Add<DoorTrigger>(entrance, d => d.guiObj = P.Prefab("Prompt"));
		Host.Step();
		Touch(lamp.transform);
		Transform bulb = lamp.transform.Find("Bulb(Clone)");
		// The bulb appears as a child of the lamp at local (0, 0.376, 0).
		Assert.Equal(new Vector3(0f, 0.376f, 0f), bulb.localPosition);
		Touch(lamp.transform);
		Assert.True(bulb == null);
		Player.transform.position = new Vector3(0f, 1f, 10f);
		// Two steps after the player walks into the entrance the wall is hidden, the orthographic
		// size drops to 3 and the prompt appears.
		Host.Step(2);
		Assert.False(wall.enabled);
		Assert.Equal(3f, Camera.main.orthographicSize);
		Assert.NotNull(GameObject.Find("Prompt(Clone)"));
		Player.transform.position = Vector3.up;
		// Leaving restores all three: wall shown, size 5, prompt gone.
		Host.Step(2);
		Assert.True(wall.enabled);
		Assert.Equal(5f, Camera.main.orthographicSize);
		Assert.Null(GameObject.Find("Prompt(Clone)"));
		NoExceptions();
	}

	// In the room the can stands in, the player does not walk (MoveRoom.playerMove off).
	[Fact]
	public void WateringGrowsThePlantIntoACreature() {
		Stage();
		Player.playerMove = false;
		GameObject plant = P.Obj("Plant");
		plant.transform.position = new Vector3(2f, 0f, 4f);
		// At 0.79 the plant is just under the 0.8 the watering must reach, and its Top child one
		// local unit up sits at y 0.79, right below the seed at 0.8.
		plant.transform.localScale = Vector3.one * 0.79f;
		P.Obj("Top", plant).transform.localPosition = Vector3.up;
		GameObject seed = P.Obj("Seed");
		seed.transform.position = new Vector3(2f, 0.8f, 4f);
		// Gravity is off so the seed stays where it was put until the watering removes it.
		P.Add<Rigidbody>(seed, r => r.useGravity = false);
		GameObject can = Box("Can", new Vector3(0f, 0.5f, 2.5f), 0.5f);
		P.Add<MeshRenderer>(can);
		P.Add<Jouro>(can, j => { j.plant = plant; j.hat = seed; j.rainObj = P.Prefab("Rain"); });
		Host.Step();
		Host.MovePointer(Camera.main.WorldToScreenPoint(can.transform.position));
		// Holding the button on the can hides the can and places the rain prefab at the plant.
		Host.MouseDown(0);
		Host.Step();
		Assert.False(can.GetComponent<MeshRenderer>().enabled);
		Assert.Equal(plant.transform.position, GameObject.Find("Rain(Clone)").transform.position);
		Host.Run(0.5f);
		Assert.True(plant.transform.localScale.x >= 0.8f);
		Assert.True(seed == null);
		// Releasing shows the can again and removes the rain within two steps.
		Host.MouseUp(0);
		Host.Step(2);
		Assert.True(can.GetComponent<MeshRenderer>().enabled);
		Assert.Null(GameObject.Find("Rain(Clone)"));
		// The pointer is still over the can; after 11 seconds a Reimu instance exists with taichou
		// above 0.1 and no rain is left.
		Host.MouseDown(0);
		Host.Run(11f);
		Assert.True(GameObject.Find("Reimu(Clone)").GetComponent<YukkuriMove2>().taichou > 0.1f);
		Assert.Null(GameObject.Find("Rain(Clone)"));
		NoExceptions();
	}

	// A second, bigger food offered while the first is being eaten does not take its place.
	[Fact]
	public void FoodOfferedAtTheAltarOpensLevel12() {
		Stage();
		P.Add<Osonae>(Box("Altar", new Vector3(3f, 0.5f, 3f), 1f, true));
		// The first food is 0.3 in scale; half a second later the second, at scale 1, is laid on
		// the altar while the first is still there.
		Prop("Food", new Vector3(3f, 0.3f, 3f), f => f.food = true).transform.localScale = Vector3.one * 0.3f;
		Host.Run(0.5f);
		Prop("Food", new Vector3(3f, 0.5f, 3f), f => f.food = true).transform.localScale = Vector3.one;
		Host.Run(1.5f);
		// Application.loadedLevel is the index of the scene now loaded, here 12.
		Assert.Equal(12, Application.loadedLevel);
		NoExceptions();
	}

	[Fact]
	public void ARocketSticksToTheCreatureItHitsAndBlowsUpAndOneBreaksACrate() {
		// The pref is written before Stage so that the stage reads it as it sets up.
		PlayerPrefs.SetFloat("skyAlphaTime2", 1500f);
		Stage();
		YukkuriMove2 y = Creature(0f, 3f);
		// The first rocket starts 0.1 above the creature; the second starts inside the crate.
		GameObject rocket = Rocket(y.transform.position + Vector3.up * 0.1f);
		GameObject crate = Box("Crate", new Vector3(-3f, 1f, 3f), 0.5f);
		Rocket(crate.transform.position);
		Host.Step(2);
		// Within two steps the rocket is parented to the creature's onaraPos, the crate is
		// destroyed and the wallet holds 1.
		Assert.Equal(y.onaraPos, rocket.transform.parent);
		Assert.True(crate == null);
		Assert.Equal(1f, Wallet);
		Host.Run(6f);
		Assert.True(rocket == null);
		// Six seconds later the stuck rocket is gone and a Puff instance is left behind.
		Assert.NotNull(GameObject.Find("Puff(Clone)"));
		NoExceptions();
	}

	[Fact]
	public void ABalloonRisesOffTheGround() {
		Stage();
		GameObject balloon = P.Obj("Balloon");
		balloon.transform.position = new Vector3(2f, 0.3f, 4f);
		P.Add<SphereCollider>(balloon, c => c.radius = 0.2f);
		P.Add<Rigidbody>(balloon);
		P.Obj("String", balloon);
		// ground is private on Hanabi, so P.Set writes the mask holding only the ground layer's
		// bit; with kikyuu set the balloon climbs from 0.3 to above 1 in a second.
		P.Set(P.Add<Hanabi>(balloon, h => h.kikyuu = true), "ground", (LayerMask)(1 << P.Ground));
		Host.Run(1f);
		Assert.True(balloon.transform.position.y > 1f);
		NoExceptions();
	}
}
