/*
 * Checks that a plain start, whose state sync fails, still reaches the menu with no coins and a
 * default item equipped in every category.
 */
using HoverboardHank;
using Soomla.Store;
using UnityEngine;
using Xunit;

public class LaunchTests : GameTest {
	[Fact]
	public void StartupReachesTheMenuWithTheDefaultOutfitEquipped() {
		Boot();
		// The sync fails here, yet the game carries on to the menu.
		Assert.Contains("State sync failed", Log);
		Assert.Equal(0, HHStore.GetCoinBalance());
		foreach (string itemId in HHStore.DefaultItems()) Assert.True(HHStore.IsEquipped(itemId), itemId);
		foreach (VirtualCategory category in HHStore.GetCategories()) Assert.NotNull(HHStore.GetEquippedVirtualGoodInCategory(category));
		Assert.Contains("Tap to Play", Texts());
		Assert.Same(Manager, HHManager.Instance());
		Assert.Null(GameObject.Find("splash"));
	}
}
