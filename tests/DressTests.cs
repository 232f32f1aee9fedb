/*
 * Checks that the dresser in the menu shows the items equipped in the store, both after a state
 * sync and as colours on the boy's materials.
 */
using System.Collections.Generic;
using HoverboardHank;
using UnityEngine;
using Xunit;

public class DressTests : GameTest {
	[Fact]
	public void AfterAStateSyncTheDresserShowsTheEquippedHatNotTheDefault() {
		Launch();
		HHStore.GiveItem(HHStoreAssets.COWBOY_HAT_ITEM_ID, 1);
		HHStore.EquippableVirtualGoodSelected(HHStoreAssets.COWBOY_HAT_ITEM_ID);
		RunUntil("menu");
		Run(0.1f);
		// A sync with empty change lists must leave the cowboy hat selected rather than put back
		// the default. Tops still show the default gray hoodie.
		Manager.onStateSyncFinished(new List<string>(), new List<string>());
		Run(0.1f);
		dressScript dresser = Script<dressScript>("Equipper");
		Assert.Equal(HHStoreAssets.COWBOY_HAT_ITEM_ID, dresser.selectedItemId("Hats"));
		Assert.Equal(HHStoreAssets.GRAY_HOODIE_ITEM_ID, dresser.selectedItemId("Tops"));
		// After the sync only one untagged object may be named Hats, so the hat slot is never
		// built twice.
		Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == "Hats");
	}

	[Fact]
	public void OutfitColoursComeFromTheItemIds() {
		Launch();
		foreach (string item in new[] { HHStoreAssets.RED_JEANS_ITEM_ID, HHStoreAssets.GREEN_HOODIE_ITEM_ID }) {
			HHStore.GiveItem(item, 1);
			HHStore.EquippableVirtualGoodSelected(item);
		}
		RunUntil("menu");
		Run(0.1f);
		dressScript dresser = Script<dressScript>("Equipper");
		dresser.updateCustomList("Hats", HHStoreAssets.NO_HAT_ITEM_ID);
		Run(0.1f);
		Material[] materials = GameObject.Find("/boy/char:Layer1").GetComponent<Renderer>().materials;
		// Material slot 3 takes the colour of the top and slot 4 that of the legs, as the green
		// hoodie and red jeans show.
		Assert.Equal(Color.green, materials[3].color);
		Assert.Equal(Color.red, materials[4].color);
		// getColor takes the last part of an item id, so the hoodie id gives green. An id with no
		// underscore comes back whole.
		Assert.Equal("green", dresser.getColor("equippable_good_tops_hoodie_green"));
		Assert.Equal("nounderscore", dresser.getColor("nounderscore"));
	}
}
