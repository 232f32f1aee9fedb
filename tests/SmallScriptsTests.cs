/*
 * Checks small behaviour scripts one by one: objects that survive scene loads, a spinning menu
 * prop, the cut-scene dog, the button tester and the iOS-only scripts. Each test builds its own
 * objects or boots the game, then steps time and reads positions, logs or static instances.
 */
using HoverboardHank;
using UnityEngine;
using Xunit;

public class SmallScriptsTests : GameTest {
	[Fact]
	public void KeptObjectsOutliveSceneLoads() {
		Launch();
		new GameObject("AdTapsy").AddComponent<HHAdTapsy>();
		Run(0.1f);
		// Adding the component starts an ad session with the Android app id within one short
		// frame.
		Assert.Contains("AdTapsy: start session " + HHAdTapsy.ADTAPSY_APPID_ANDROID, Log);
		RunUntil("menu");
		Tap(384, 700);
		RunUntil("game");
		Run(0.1f);
		// These objects survive both scene loads, while the menu controller is gone and the
		// persist object records the game scene.
		foreach (string kept in new[] { "ManagerObject", "Persist", "Equipper", "AdTapsy" }) Assert.NotNull(GameObject.Find(kept));
		Assert.Null(GameObject.Find("menuController"));
		Assert.Equal("game", Script<persistScript>("Persist").gameScene);
	}

	[Fact]
	public void SpinningBoardsTurnTheirParentAndTumbleTheirChildren() {
		GameObject boards = new GameObject("boards");
		GameObject board = new GameObject("board");
		board.transform.parent = boards.transform;
		boards.AddComponent<spinBoardsScript>();
		Run(0.5f);
		// In 0.5 s the parent turns 15 degrees about y, which is 30 degrees per second. The child
		// tumbles 50 degrees about its local x, which is 100 per second.
		Assert.Equal(15, boards.transform.eulerAngles.y, 2);
		Assert.Equal(50, board.transform.localRotation.eulerAngles.x, 2);
	}

	[Fact]
	public void TheCutSceneDogRunsFastAndLeavesAfterFourSeconds() {
		Boot();
		Tap(384, 700);
		RunUntil("game");
		Run(1f / 30);
		Assert.Equal(2.5f, GameObject.Find("dogCutScene").GetComponent<Animation>()["run"].speed);
		// The dog is still present at about 3.93 s and is gone by about 4.13 s.
		Run(3.9f);
		Assert.NotNull(GameObject.Find("dogCutScene"));
		Run(0.2f);
		Assert.Null(GameObject.Find("dogCutScene"));
	}

	[Fact]
	public void TheButtonTesterFindsTheManagerAndDrawsNothing() {
		buttonTesterScript tester = new GameObject("tester").AddComponent<buttonTesterScript>();
		Run(1f / 30);
		// Without a manager object, the tester logs this message. After Launch, a new tester finds
		// the manager, and OnGUI can run without error.
		Assert.Contains("ManagerObject not found, play the game from startup scene.", Log);
		Launch();
		tester = new GameObject("tester").AddComponent<buttonTesterScript>();
		Run(1f / 30);
		Assert.Same(Manager, Field<HHManager>(tester, "manager"));
		tester.OnGUI();
	}

	[Fact]
	public void TheIosScriptsDoNothingOffIos() {
		GameObject first = new GameObject("alerts");
		first.AddComponent<KTAlertViewJS>();
		new GameObject("second").AddComponent<KTAlertViewJS>();
		// Only the first component becomes the shared instance; the second one added does not
		// replace it.
		Assert.Same(first.GetComponent<KTAlertViewJS>(), KTAlertViewJS.sharedInstance);
		KTAlertViewJS.sharedInstance.ShowAlertViewJS("title", "message", "Ok", new string[0], 1);
		Assert.DoesNotContain("has no receiver", Log);
		KTAlertViewJS.sharedInstance.AlertViewTappedJS("0");
		Assert.Contains("result= 0", Log);
		Assert.False(AdTapsyIOS.IsInterstitialReadyToShow() || AdTapsyIOS.IsRewardedVideoReadyToShow());
		// The static is cleared so later tests do not inherit this instance.
		KTAlertViewJS.sharedInstance = null;
	}
}
