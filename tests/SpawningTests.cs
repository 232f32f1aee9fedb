/*
 * Checks the road spawners, traffic lanes, dogs and police through the game objects they leave in
 * the scene, counted by name or tag, and through the spawners' private counters read by
 * reflection. Most tests set the score or freeze flag on the game script directly, rather than
 * waiting for the ride to reach it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SpawningTests : GameTest {
	static spawnerScript Spawner(string name) { return Script<spawnerScript>(name); }
	/// <summary>
	/// Counts only objects tagged Untagged with this exact name, so tagged traffic is never
	/// included.
	/// </summary>
	static int Count(string name) { return GameObject.FindGameObjectsWithTag("Untagged").Count(g => g.name == name); }

	[Fact]
	public void ARideSpawnsTrafficAndSignsAndRemovesWhatCannotBePlaced() {
		Ride();
		Run(6);
		// Six seconds into a ride exactly one stop sign exists. By twelve seconds, traffic cars
		// carry a drive script and no placer remains on any object.
		Assert.Equal(1, Count("stop sign"));
		Run(6);
		GameObject[] cars = GameObject.FindGameObjectsWithTag("traffic");
		Assert.NotEmpty(cars);
		Assert.All(cars, car => Assert.NotNull(car.GetComponent<driveScript>()));
		Assert.All(cars, car => Assert.Null(car.GetComponent<placerScript>()));
		Assert.DoesNotContain(GameObject.FindGameObjectsWithTag("Untagged"), g => g.GetComponent<placerScript>() != null);
		Assert.Equal(1, Count("dog"));
	}

	[Fact]
	public void CarsSpawnOnScoresThatAreMultiplesOfTheSpacing() {
		gameScript game = Ride();
		spawnerScript spawner = Spawner("spawner");
		game.score = 14;
		Run(1);
		// At score 14 the main spawner records 14 as its last left spawn, while the small spawner
		// has not spawned.
		Assert.Equal(14, Field<int>(spawner, "carSpawedLeft"));
		Assert.Equal(0, Field<int>(Spawner("smallSpawner"), "carSpawedLeft"));
		game.score = 28.4f;
		Assert.True(spawner.placeCarsOnLeft());
		// A second call at the same score returns false, so one score never places cars twice.
		Assert.False(spawner.placeCarsOnLeft());
		game.score = 26;
		spawner.checkCars();
		// At score 26, checkCars creates exactly one left car and one right car.
		Assert.Equal(new[] { "carLeft", "carRight" }, new[] { "carLeft", "carRight" }.Where(n => Count(n) == 1));
		for (int i = 0; i < 6; i++) {
			spawner.leftCarSpacing();
			spawner.rightCarSpacing();
		}
		// After six calls each, the left spacer stands at 4 and the right at 3.
		Assert.Equal(4, Field<int>(spawner, "carLeftSpacer"));
		Assert.Equal(3, Field<int>(spawner, "carRightSpacer"));
	}

	[Fact]
	public void PlacementPicksOneOfThreeInnerLanes() {
		Ride();
		placerScript placer = new GameObject("placer").AddComponent<placerScript>();
		// Sixty draws between -6 and 6 only ever give the inner lanes -3, 0 and 3, never the
		// bounds.
		var lanes = Enumerable.Range(0, 60).Select(i => placer.getChannel(-6, 6)).Distinct().OrderBy(x => x);
		Assert.Equal(new[] { -3f, 0f, 3f }, lanes);
	}

	[Fact]
	public void TrafficKeepsToItsLimitAndCarsLeaveAfterFortyUnits() {
		gameScript game = Ride();
		trafficScript traffic = Script<trafficScript>("trafficLeft");
		// Both automatic spawns are cancelled, so only the calls below create cars.
		traffic.CancelInvoke("spawnCar");
		Script<trafficScript>("trafficRight").CancelInvoke("spawnCar");
		Run(4);
		Assert.Empty(GameObject.FindGameObjectsWithTag("traffic"));
		Assert.Equal(0, traffic.carCtr);
		// With the counter at 5, spawnCar creates nothing.
		traffic.carCtr = 5;
		traffic.spawnCar();
		Assert.Empty(GameObject.FindGameObjectsWithTag("traffic"));
		traffic.carCtr = 0;
		traffic.Invoke("spawnCar", 0);
		game.freezeTraffic = true;
		// While traffic is frozen the single car stays for five seconds. After unfreezing it
		// leaves within six, and the counter returns to 0.
		Run(5);
		Assert.Single(GameObject.FindGameObjectsWithTag("traffic"));
		game.freezeTraffic = false;
		Run(6);
		Assert.Empty(GameObject.FindGameObjectsWithTag("traffic"));
		Assert.Equal(0, traffic.carCtr);
	}

	[Fact]
	public void OnlyOneDogRunsAtATime() {
		Ride();
		Spawner("spawner").spawnDog();
		// A second call while a dog exists adds no dog.
		Spawner("spawner").spawnDog();
		Assert.Equal(1, Count("dog"));
	}

	[Fact]
	public void ADogFarFromThePlayerIsRemovedWithItsDummy() {
		gameScript game = Ride();
		Spawner("spawner").spawnDog();
		Run(0.1f);
		Assert.Equal(1, Count("dog dummy"));
		// Moving the dog 20 units behind the player removes both the dog and its dummy within a
		// frame.
		GameObject.Find("dog").transform.position = game.player.transform.position + new Vector3(0, 0, -20);
		Run(0.1f);
		Assert.Equal(0, Count("dog") + Count("dog dummy"));
	}

	[Fact]
	public void PoliceFollowTheRoadAndStopWhenTrafficFreezes() {
		gameScript game = Ride();
		GameObject police = Object.Instantiate(Spawner("spawner").police) as GameObject;
		police.AddComponent<policeScript>();
		police.transform.position = new Vector3(0, 100, 0);
		Run(0.5f);
		Vector3 moving = police.transform.position;
		// Starting at y 100, the police car has moved within half a second. While traffic is
		// frozen it does not move at all.
		Assert.NotEqual(100, moving.y);
		game.freezeTraffic = true;
		Run(0.5f);
		Assert.Equal(moving, police.transform.position);
		Object.Destroy(police);
		Run(0.1f);
		// Destroying the police car also removes its dummy.
		Assert.Equal(0, Count("Police dummy"));
	}

	[Fact]
	public void TheMenuRingHasNoRoadSoNoParkedCarStays() {
		Boot();
		// After boot, the menu has no parked cars and its level object has no children.
		Assert.Equal(0, Count("car(Clone)"));
		Assert.Equal(0, GameObject.Find("level").transform.childCount);
	}
}
