/*
 * Static wrappers that let callers work with the store through plain object arguments and
 * UnityScript arrays, forwarding most calls to HHStore. Item and category identifiers arrive as
 * object and are cast to string, or looked up by name, before each call. Selection is kept in two
 * places: HHStore's equipped state, and a PlayerPrefs entry keyed by category name.
 * DidSelectVirtualGood and DidDeselectVirtualGood update the two together.
 */
using System;
using System.Collections.Generic;
using HoverboardHank;
using Soomla.Store;
using UnityEngine;
using UnityScript;

[Serializable]
public class storeHelperScript : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Collects the item id of every currency pack and sorts the ids, so callers get the same order
	/// whatever order HHStore returns them in.
	/// </summary>
	public static UnityScript.Lang.Array GetCurrencyPackProductIds()
	{
		System.Collections.Generic.List<Soomla.Store.VirtualCurrencyPack> currencyPacks = GetCurrencyPacks();
		UnityScript.Lang.Array productIds = new UnityScript.Lang.Array();

		foreach (Soomla.Store.VirtualCurrencyPack pack in currencyPacks)
		{
			productIds.push(pack.ItemId);
		}

		productIds.Sort();
		return productIds;
	}

	/// <summary>
	/// Each pack getter looks the pack up again by id. An id passed as a non-string object makes
	/// the cast in GetCurrencyPackById throw.
	/// </summary>
	public static string GetCurrencyPackName(object productId)
	{
		Soomla.Store.VirtualCurrencyPack vcPack = GetCurrencyPackById(productId);
		return vcPack.Name;
	}

	public static string GetCurrencyPackDescription(object productId)
	{
		Soomla.Store.VirtualCurrencyPack vcPack = GetCurrencyPackById(productId);
		return vcPack.Description;
	}

	public static string GetCurrencyPackCost(object productId)
	{
		Soomla.Store.VirtualCurrencyPack vcPack = GetCurrencyPackById(productId);
		return GetCurrencyPackPrice(vcPack);
	}

	public static int GetCurrencyPackValue(object productId)
	{
		Soomla.Store.VirtualCurrencyPack vcPack = GetCurrencyPackById(productId);
		return vcPack.CurrencyAmount;
	}

	/// <summary>
	/// Names come from the default character's categories, the same list that GetCategoryByName
	/// searches.
	/// </summary>
	public static UnityScript.Lang.Array GetCategoryNames()
	{
		System.Collections.Generic.List<Soomla.Store.VirtualCategory> categories = HoverboardHank.HHStore.GetCategoriesForDefaultCharacter();
		UnityScript.Lang.Array categoryNames = new UnityScript.Lang.Array();

		foreach (Soomla.Store.VirtualCategory category in categories)
		{
			categoryNames.push(category.Name);
		}

		return categoryNames;
	}

	/// <summary>
	/// Resolves the name to a category first; see GetCategoryByName for the no-match case.
	/// </summary>
	public static System.Collections.Generic.List<string> GetItemIdsInCategory(object categoryName)
	{
		object category = GetCategoryByName(categoryName);
		return GetVirtualGoodsItemIds(category);
	}

	public static string GetItemName(object itemId)
	{
		Soomla.Store.VirtualGood virtualGood = GetVirtualGoodByItemId(itemId);
		return virtualGood.Name;
	}

	public static string GetItemDescription(object itemId)
	{
		Soomla.Store.VirtualGood virtualGood = GetVirtualGoodByItemId(itemId);
		return virtualGood.Description;
	}

	public static string GetItemCost(object itemId)
	{
		Soomla.Store.VirtualGood virtualGood = GetVirtualGoodByItemId(itemId);
		return GetVirtualGoodPrice(virtualGood);
	}

	public static bool CanAffordVirtualGood(object itemId)
	{
		return HoverboardHank.HHStore.CanAffordItem((string)itemId);
	}

	public static void BuyItem(object itemId)
	{
		HoverboardHank.HHStore.BuyItem((string)itemId);
	}

	public static void RestoreTransactions()
	{
		HoverboardHank.HHStore.RestoreTransactions();
	}

	public static bool IsVirtualGoodOwned(object itemId)
	{
		return HoverboardHank.HHStore.IsItemOwned((string)itemId);
	}

	public static int GetCoinBalance()
	{
		return HoverboardHank.HHStore.GetCoinBalance();
	}

	/// <summary>
	/// Returns null when no good in the category is equipped; otherwise returns the equipped good's
	/// item id.
	/// </summary>
	public static object GetSelectedVirtualGoodItemIdInCategory(object categoryName)
	{
		object category = GetCategoryByName(categoryName);
		object itemId = null;
		Soomla.Store.EquippableVG selectedVirtualGood = GetSelectedGoodInCategory(category);

		if (selectedVirtualGood != null)
			itemId = selectedVirtualGood.ItemId;

		return itemId;
	}

	/// <summary>
	/// Does nothing for goods that are not owned. Owned equippable goods are equipped in HHStore,
	/// and every owned good, equippable or not, is written to PlayerPrefs under the category name.
	/// </summary>
	public static void DidSelectVirtualGood(object categoryName, object itemId)
	{
		if (IsVirtualGoodOwned(itemId))
		{
			Soomla.Store.VirtualGood virtualGood = GetVirtualGoodByItemId(itemId);
			if (virtualGood is Soomla.Store.EquippableVG)
			{
				HoverboardHank.HHStore.EquippableVirtualGoodSelected((string)itemId);
				UnityEngine.MonoBehaviour.print("Did select " + itemId);
			}
			UpdatePlayerPrefs(categoryName, itemId);
		}
	}

	/// <summary>
	/// Unequips only if the good is currently equipped, but always clears the category's
	/// PlayerPrefs entry.
	/// </summary>
	public static void DidDeselectVirtualGood(object categoryName, object itemId)
	{
		if (IsEquipped(itemId))
		{
			HoverboardHank.HHStore.UnequipVirtualGood((string)itemId);
		}
		DeletePlayerPrefForCategory(categoryName);
	}

	/// <summary>
	/// One entry per category: selecting another good in the same category overwrites the stored
	/// item id.
	/// </summary>
	public static void UpdatePlayerPrefs(object categoryName, object itemId)
	{
		UnityEngine.PlayerPrefs.SetString((string)categoryName, (string)itemId);
	}

	public static void DeletePlayerPrefForCategory(object categoryName)
	{
		UnityEngine.PlayerPrefs.DeleteKey((string)categoryName);
	}

	/// <summary>
	/// Linear scan with no early exit, so when two categories share a name the last one wins.
	/// Returns null when none matches.
	/// </summary>
	public static object GetCategoryByName(object categoryName)
	{
		System.Collections.Generic.List<Soomla.Store.VirtualCategory> categories = HoverboardHank.HHStore.GetCategoriesForDefaultCharacter();
		object category = null;

		foreach (Soomla.Store.VirtualCategory categoryObj in categories)
		{
			// Boo's runtime equality compares the category name with the untyped argument.
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(categoryObj.Name, categoryName))
			{
				category = categoryObj;
			}
		}

		return category;
	}

	public static Soomla.Store.VirtualCurrencyPack GetCurrencyPackById(object itemId)
	{
		return HoverboardHank.HHStore.GetCurrencyPack((string)itemId);
	}

	public static System.Collections.Generic.List<Soomla.Store.VirtualCurrencyPack> GetCurrencyPacks()
	{
		return HoverboardHank.HHStore.GetCurrencyPacks();
	}

	/// <summary>
	/// The argument is cast back to VirtualCurrencyPack, so only packs may be passed.
	/// </summary>
	public static string GetCurrencyPackPrice(object pack)
	{
		return HoverboardHank.HHStore.GetCurrencyPackPrice((Soomla.Store.VirtualCurrencyPack)pack);
	}

	public static System.Collections.Generic.List<string> GetVirtualGoodsItemIds(object category)
	{
		return HoverboardHank.HHStore.GetGoodItemIds((Soomla.Store.VirtualCategory)category);
	}

	public static Soomla.Store.VirtualGood GetVirtualGoodByItemId(object itemId)
	{
		return HoverboardHank.HHStore.GetGoodByItemId((string)itemId);
	}

	public static string GetVirtualGoodPrice(object good)
	{
		return HoverboardHank.HHStore.GetGoodPrice((Soomla.Store.VirtualGood)good);
	}

	public static Soomla.Store.EquippableVG GetSelectedGoodInCategory(object category)
	{
		return HoverboardHank.HHStore.GetEquippedVirtualGoodInCategory((Soomla.Store.VirtualCategory)category);
	}

	public static bool IsEquipped(object itemId)
	{
		return HoverboardHank.HHStore.IsEquipped((string)itemId);
	}

	/// <summary>
	/// Makes the same call as the equip step in DidSelectVirtualGood, but without the ownership
	/// check or the PlayerPrefs update.
	/// </summary>
	public static void equipItem(object itemId)
	{
		HoverboardHank.HHStore.EquippableVirtualGoodSelected((string)itemId);
	}
}
