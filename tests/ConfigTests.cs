/*
 * Checks how the remote config file changes HHParse's getters. With no file every getter keeps its
 * default. A value of the expected type overrides its default, while one of another type, such as
 * a number sent as a string, is ignored. The file also decides when an app update is forced, and a
 * game-over event is logged with its three values.
 */
using HoverboardHank;
using Xunit;

public class ConfigTests : GameTest {
	/// <summary>
	/// Config writes parse-config.json into the test's own working directory before the fetch reads
	/// it. The callback does nothing, and the asserts read the getters right after this call, so
	/// they expect the values to be in place when it returns.
	/// </summary>
	static void Fetch(string json) {
		Config(json);
		HHParse.FetchConfigAsync(() => { });
	}

	[Fact]
	public void WithNoConfigEveryGetterKeepsItsDefault() {
		Launch();
		Assert.Equal("AdTapsy", HHParse.GetAdNetwork());
		Assert.Equal(HHParse.DEFAULT_APP_URL, HHParse.GetAppUrl());
		Assert.Equal(HHParse.DEFAULT_RATE_URL, HHParse.GetRateUrl());
		Assert.Equal(HHParse.DEFAULT_FACEBOOK_PAGE_ID, HHParse.GetFacebookPageId());
		// The five pay-rank minimums all default to 3.
		Assert.Equal(new[] { 3, 3, 3, 3, 3 }, new[] { HHParse.GetMinActionPayRank(), HHParse.GetMinAdventurePayRank(), HHParse.GetMinArcadePayRank(), HHParse.GetMinFamilyPayRank(), HHParse.GetMinRacingPayRank() });
		// The rewards in order: invite 1000, like 300, rate 300, login 250, share 500 and video
		// 50.
		Assert.Equal(new[] { 1000, 300, 300, 250, 500, 50 }, new[] { HHParse.GetInviteRewardAmount(), HHParse.GetLikeRewardAmount(), HHParse.GetRateRewardAmount(), HHParse.GetLoginRewardAmount(), HHParse.GetShareRewardAmount(), HHParse.GetVideoRewardAmount() });
		Assert.False(HHParse.ShouldForceAppUpdate(HHManager.APP_VERSION));
		Assert.Contains("Parse analytics: app opened", Log);
	}

	[Fact]
	public void ConfigValuesWinAndAValueOfAnotherTypeKeepsTheDefault() {
		// minActionPayRank and likeReward are sent as strings, so they keep 3 and 300, while the
		// numeric minFamilyPayRank and videoReward take 1 and 75.
		Fetch("{\"adNetworkAndroid\": \"TapJoy\", \"rateURLAndroid\": \"market://rate\", \"facebookPageId\": \"hank\", \"minFamilyPayRank\": 1, \"minActionPayRank\": \"5\", \"videoReward\": 75, \"likeReward\": \"400\"}");
		Assert.Equal("TapJoy", HHParse.GetAdNetwork());
		Assert.Equal("market://rate", HHParse.GetRateUrl());
		Assert.Equal("hank", HHParse.GetFacebookPageId());
		Assert.Equal(1, HHParse.GetMinFamilyPayRank());
		Assert.Equal(3, HHParse.GetMinActionPayRank());
		Assert.Equal(75, HHParse.GetVideoRewardAmount());
		Assert.Equal(300, HHParse.GetLikeRewardAmount());
	}

	/// <summary>
	/// A forced update needs both a currentVersionAndroid other than the version passed in and the
	/// flag set. An equal version, a false flag or a missing version each give false.
	/// </summary>
	[Theory]
	[InlineData("{\"currentVersionAndroid\": \"1.1\", \"shouldForceUpdateAndroid\": true}", true)]
	[InlineData("{\"currentVersionAndroid\": \"1.0\", \"shouldForceUpdateAndroid\": true}", false)]
	[InlineData("{\"currentVersionAndroid\": \"1.1\", \"shouldForceUpdateAndroid\": false}", false)]
	[InlineData("{\"shouldForceUpdateAndroid\": true}", false)]
	public void AnUpdateIsForcedOnlyForAnotherVersionWithTheFlagSet(string config, bool forced) {
		Fetch(config);
		Assert.Equal(forced, HHParse.ShouldForceAppUpdate("1.0"));
	}

	[Fact]
	public void TheGameOverEventIsTrackedWithItsDimensions() {
		// No Launch is needed: the event goes straight to the log in the order score, highscore,
		// distance.
		HHParse.TrackGameOverEvent("12", "40", "12");
		Assert.Contains("Parse analytics: GameOver score=12, highscore=40, distance=12", Log);
	}
}
