/*
 * Defines the game's whole store catalog as static data and hands it to the Soomla store library
 * through the IStoreAssets interface. There is one currency, coins. Six currency packs sell coins
 * for real money through PurchaseWithMarket, and every virtual good is an EquippableVG bought with
 * coins through PurchaseWithVirtualItem. Item ID strings are the keys that tie goods to the coin
 * currency and to their VirtualCategory lists; names and descriptions are only display text and
 * often repeat. Static field initializers build the objects once, and each Get* method wraps those
 * shared instances in a new array.
 */
using UnityEngine;
using System.Collections.Generic;
using Soomla.Store;

namespace HoverboardHank
{
    /// <summary>
    /// Holds no instance state: every method returns either a constant or a new array of static
    /// objects, so any number of instances behave identically.
    /// </summary>
    public class HHStoreAssets : IStoreAssets
    {
        /// <summary>
        /// GetVersion returns this number as it stands; nothing in the class derives it from the
        /// catalog, so editing items, prices or categories leaves it unchanged unless it is edited
        /// too.
        /// </summary>
        private const int VERSION = 5;

        // COIN CURRENCY STAFF
        public const string COIN_CURRENCY_SINGULAR = "Coin";
        /// <summary>
        /// The plural form is used only in the pack display strings below; COIN_CURRENCY itself is
        /// built from the singular name.
        /// </summary>
        public const string COIN_CURRENCY_PLURAL = "Coins";
        public const string COIN_CURRENCY_DESC = "coin currency units";
        /// <summary>
        /// Every price in the class points at this ID: each pack names it as the currency it
        /// grants, and each good names it in its PurchaseWithVirtualItem. Because they all use this
        /// constant rather than a literal, changing it here keeps the packs and goods consistent
        /// with each other.
        /// </summary>
        public const string COIN_CURRENCY_ITEM_ID = "currency_coin";
        /// <summary>
        /// Built from the singular name, the description and the item ID. The goods and packs refer
        /// to the currency by ID string rather than by this object, so the order in which these
        /// static fields initialize doesn't affect them.
        /// </summary>
        public static VirtualCurrency COIN_CURRENCY = new VirtualCurrency(
            COIN_CURRENCY_SINGULAR, 
            COIN_CURRENCY_DESC,
            COIN_CURRENCY_ITEM_ID
            );

        // COIN PACKS
        public const string COIN_PACK_A_PRODUCT_ID = "coin_pack_a";
        /// <summary>
        /// Each product ID is used twice in its pack: once as the pack's item ID and once as the
        /// market product ID inside PurchaseWithMarket.
        /// </summary>
        public const string COIN_PACK_B_PRODUCT_ID = "coin_pack_b";
        public const string COIN_PACK_C_PRODUCT_ID = "coin_pack_c";
        public const string COIN_PACK_D_PRODUCT_ID = "coin_pack_d";
        public const string COIN_PACK_E_PRODUCT_ID = "coin_pack_e";
        public const string COIN_PACK_F_PRODUCT_ID = "coin_pack_f";
        /// <summary>
        /// Real-money prices, held as doubles and passed to PurchaseWithMarket alongside the
        /// matching product ID. They rise from A to F in step with the coin amounts below.
        /// </summary>
        public const double COIN_PACK_A_COST = 0.99;
        public const double COIN_PACK_B_COST = 1.99;
        public const double COIN_PACK_C_COST = 2.99;
        public const double COIN_PACK_D_COST = 4.99;
        public const double COIN_PACK_E_COST = 9.99;
        public const double COIN_PACK_F_COST = 19.99;
        /// <summary>
        /// Coins granted by each pack. Worked example: pack A gives 1000 coins for 0.99, about 1010
        /// coins per unit of price, while pack F gives 150000 for 19.99, about 7504 per unit, so
        /// larger packs give more coins per unit spent.
        /// </summary>
        public const int COIN_PACK_A_VALUE = 1000;
        public const int COIN_PACK_B_VALUE = 2500;
        public const int COIN_PACK_C_VALUE = 10000;
        public const int COIN_PACK_D_VALUE = 25000;
        public const int COIN_PACK_E_VALUE = 50000;
        public const int COIN_PACK_F_VALUE = 150000;

        /// <summary>
        /// The arguments are name, description, item ID, amount granted, currency item ID and the
        /// real-money purchase. The name and description are the same string: string.Format("{0}
        /// {1}", 1000, "Coins") yields "1000 Coins".
        /// </summary>
        public static VirtualCurrencyPack COIN_PACK_A = new VirtualCurrencyPack(
            string.Format("{0} {1}", COIN_PACK_A_VALUE, COIN_CURRENCY_PLURAL),
            string.Format("{0} {1}", COIN_PACK_A_VALUE, COIN_CURRENCY_PLURAL),
            COIN_PACK_A_PRODUCT_ID,
            COIN_PACK_A_VALUE,
            COIN_CURRENCY_ITEM_ID,
            new PurchaseWithMarket(COIN_PACK_A_PRODUCT_ID, COIN_PACK_A_COST)

        );

        /// <summary>
        /// Formats to "2500 Coins" and sells at 1.99; 2500 coins cover exactly two 1250-coin goods
        /// such as BASEBALL_CAP and BEANIE.
        /// </summary>
        public static VirtualCurrencyPack COIN_PACK_B = new VirtualCurrencyPack(
            string.Format("{0} {1}", COIN_PACK_B_VALUE, COIN_CURRENCY_PLURAL),
            string.Format("{0} {1}", COIN_PACK_B_VALUE, COIN_CURRENCY_PLURAL),
            COIN_PACK_B_PRODUCT_ID,
            COIN_PACK_B_VALUE,
            COIN_CURRENCY_ITEM_ID,
            new PurchaseWithMarket(COIN_PACK_B_PRODUCT_ID, COIN_PACK_B_COST)

        );

        /// <summary>
        /// Formats to "10000 Coins" at 2.99, which is four times pack B's coins for one more unit
        /// of price.
        /// </summary>
        public static VirtualCurrencyPack COIN_PACK_C = new VirtualCurrencyPack(
            string.Format("{0} {1}", COIN_PACK_C_VALUE, COIN_CURRENCY_PLURAL),
            string.Format("{0} {1}", COIN_PACK_C_VALUE, COIN_CURRENCY_PLURAL),
            COIN_PACK_C_PRODUCT_ID,
            COIN_PACK_C_VALUE,
            COIN_CURRENCY_ITEM_ID,
            new PurchaseWithMarket(COIN_PACK_C_PRODUCT_ID, COIN_PACK_C_COST)

        );

        /// <summary>
        /// Formats to "25000 Coins" at 4.99, enough for one HOVERBOARD_B (5000) with 20000 coins
        /// left over.
        /// </summary>
        public static VirtualCurrencyPack COIN_PACK_D = new VirtualCurrencyPack(
            string.Format("{0} {1}", COIN_PACK_D_VALUE, COIN_CURRENCY_PLURAL),
            string.Format("{0} {1}", COIN_PACK_D_VALUE, COIN_CURRENCY_PLURAL),
            COIN_PACK_D_PRODUCT_ID,
            COIN_PACK_D_VALUE,
            COIN_CURRENCY_ITEM_ID,
            new PurchaseWithMarket(COIN_PACK_D_PRODUCT_ID, COIN_PACK_D_COST)

        );

        /// <summary>
        /// Formats to "50000 Coins" at 9.99, exactly the coin price of HOVERBOARD_D or
        /// HOVERBOARD_E.
        /// </summary>
        public static VirtualCurrencyPack COIN_PACK_E = new VirtualCurrencyPack(
            string.Format("{0} {1}", COIN_PACK_E_VALUE, COIN_CURRENCY_PLURAL),
            string.Format("{0} {1}", COIN_PACK_E_VALUE, COIN_CURRENCY_PLURAL),
            COIN_PACK_E_PRODUCT_ID,
            COIN_PACK_E_VALUE,
            COIN_CURRENCY_ITEM_ID,
            new PurchaseWithMarket(COIN_PACK_E_PRODUCT_ID, COIN_PACK_E_COST)

        );

        /// <summary>
        /// Formats to "150000 Coins" at 19.99, the largest pack and the last one in
        /// GetCurrencyPacks.
        /// </summary>
        public static VirtualCurrencyPack COIN_PACK_F = new VirtualCurrencyPack(
            string.Format("{0} {1}", COIN_PACK_F_VALUE, COIN_CURRENCY_PLURAL),
            string.Format("{0} {1}", COIN_PACK_F_VALUE, COIN_CURRENCY_PLURAL),
            COIN_PACK_F_PRODUCT_ID,
            COIN_PACK_F_VALUE,
            COIN_CURRENCY_ITEM_ID,
            new PurchaseWithMarket(COIN_PACK_F_PRODUCT_ID, COIN_PACK_F_COST)

        );

        // CATEGORIES
        public const string HATS_CATEGORY_NAME = "Hats";
        /// <summary>
        /// Like HATS_CATEGORY_NAME above, these strings name the VirtualCategory objects near the
        /// end. Several of them are also reused as goods' display names (NO_HAT_NAME, GLASSES_NAME
        /// and every headphone name), so editing one here changes both the category and those
        /// goods.
        /// </summary>
        public const string GLASSES_CATEGORY_NAME = "Glasses";
        public const string HEADPHONES_CATEGORY_NAME = "Headphones";
        public const string BACKPACKS_CATEGORY_NAME = "Backpacks";
        public const string TOPS_CATEGORY_NAME = "Tops";
        public const string BOTTOMS_CATEGORY_NAME = "Bottoms";
        public const string SHOES_CATEGORY_NAME = "Shoes";
        public const string BOOSTS_CATEGORY_NAME = "Boosts";
        /// <summary>
        /// No good takes this string as its name; CHARACTER_A has its own name and description.
        /// </summary>
        public const string CHARACTERS_CATEGORY_NAME = "Characters";

        // CHARACTERS
        public const string CHARACTER_A_ITEM_ID = "equippable_character_A";
        /// <summary>
        /// This good is the only ID listed in CHARACTERS_CATEGORY.
        /// </summary>
        public const string CHARACTER_A_NAME = "Hank";
        public const string CHARACTER_A_DESC = "Hoverboard Hank";
        /// <summary>
        /// Priced at 1 coin, the same as the NO_* placeholder goods, and paid in coins like
        /// everything else.
        /// </summary>
        public const int CHARACTER_A_COST = 1;
        /// <summary>
        /// Every good in the class follows this shape: an EquippableVG with
        /// EquippingModel.CATEGORY, then name, description, item ID and a coin price. Because the
        /// model is CATEGORY, category membership matters, and each good's item ID appears in
        /// exactly one VirtualCategory list below.
        /// </summary>
        public static VirtualGood CHARACTER_A = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY,
            CHARACTER_A_NAME,
            CHARACTER_A_DESC,
            CHARACTER_A_ITEM_ID,
            new PurchaseWithVirtualItem(COIN_CURRENCY_ITEM_ID, CHARACTER_A_COST)
        );

        // HATS
        public const string NO_HAT_ITEM_ID = "equippable_good_hats_no_hat";
        /// <summary>
        /// The name is just the category name "Hats", as it is for every hat. The description is
        /// the text that tells the hats apart, and the item ID is the unique key.
        /// </summary>
        public const string NO_HAT_NAME = HATS_CATEGORY_NAME;
        public const string NO_HAT_DESC = "No hat";
        /// <summary>
        /// The "no hat" choice is still priced at 1 coin; each NO_* good in the class (hat,
        /// glasses, headphones, backpack) has this cost.
        /// </summary>
        public const int NO_HAT_COST = 1;
        /// <summary>
        /// Its ID comes first in HATS_CATEGORY, ahead of the three hats that cost coins.
        /// </summary>
        public static VirtualGood NO_HAT = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY,
            NO_HAT_NAME,
            NO_HAT_DESC,
            NO_HAT_ITEM_ID,
            new PurchaseWithVirtualItem(COIN_CURRENCY_ITEM_ID, NO_HAT_COST)
        );

        /// <summary>
        /// The item ID embeds the category word "hats", but membership actually comes from the ID
        /// list in HATS_CATEGORY, not from this string.
        /// </summary>
        public const string BASEBALL_CAP_ITEM_ID = "equippable_good_hats_baseballCap";
        public const string BASEBALL_CAP_NAME = HATS_CATEGORY_NAME;
        public const string BASEBALL_CAP_DESC = "Red baseball cap";
        /// <summary>
        /// The same 1250-coin price as BEANIE.
        /// </summary>
        public const int BASEBALL_CAP_COST = 1250;
        public static VirtualGood BASEBALL_CAP = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY,
            BASEBALL_CAP_NAME,
            BASEBALL_CAP_DESC,
            BASEBALL_CAP_ITEM_ID,
            new PurchaseWithVirtualItem(COIN_CURRENCY_ITEM_ID, BASEBALL_CAP_COST)
        );

        public const string BEANIE_ITEM_ID = "equippable_good_hats_beanie";
        public const string BEANIE_NAME = HATS_CATEGORY_NAME;
        public const string BEANIE_DESC = "Blue beanie";
        public const int BEANIE_COST = 1250;
        /// <summary>
        /// The lowest hat price ties with BASEBALL_CAP; a 1000-coin pack A alone doesn't cover it.
        /// </summary>
        public static VirtualGood BEANIE = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY,
            BEANIE_NAME,
            BEANIE_DESC,
            BEANIE_ITEM_ID,
            new PurchaseWithVirtualItem(COIN_CURRENCY_ITEM_ID, BEANIE_COST)
        );

        /// <summary>
        /// The most expensive hat at 1500 coins, the same price as VISOR_SHADES and each pair of
        /// jeans.
        /// </summary>
        public const string COWBOY_HAT_ITEM_ID = "equippable_good_hats_cowboyHat";
        public const string COWBOY_HAT_NAME = HATS_CATEGORY_NAME;
        public const string COWBOY_HAT_DESC = "11-Gallon Cowboy Hat";
        public const int COWBOY_HAT_COST = 1500;
        public static VirtualGood COWBOY_HAT = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY,
            COWBOY_HAT_NAME,
            COWBOY_HAT_DESC,
            COWBOY_HAT_ITEM_ID,
            new PurchaseWithVirtualItem(COIN_CURRENCY_ITEM_ID, COWBOY_HAT_COST)
        );

        // GLASSES
        public const string NO_GLASSES_ITEM_ID = "equippable_good_glasses_no_glasses";
        /// <summary>
        /// The name is GLASSES_CATEGORY_NAME, so it shows as "Glasses" like GLASSES below; the
        /// description tells them apart.
        /// </summary>
        public const string NO_GLASSES_NAME = GLASSES_CATEGORY_NAME;
        public const string NO_GLASSES_DESC = "No glasses";
        public const int NO_GLASSES_COST = 1;
        public static VirtualGood NO_GLASSES = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY,
            NO_GLASSES_NAME,
            NO_GLASSES_DESC,
            NO_GLASSES_ITEM_ID,
            new PurchaseWithVirtualItem(COIN_CURRENCY_ITEM_ID, NO_GLASSES_COST)
        );

        public const string STUNNER_SHADES_ITEM_ID = "equippable_good_glasses_stunners";
        /// <summary>
        /// Named "Sunglasses" rather than the category name, as are VISOR_SHADES and MASK_SHADES.
        /// All three still belong to the Glasses category because of the ID list in
        /// GLASSES_CATEGORY, not because of this name.
        /// </summary>
        public const string STUNNER_SHADES_NAME = "Sunglasses";
        public const string STUNNER_SHADES_DESC = "Stunner shades!";
        /// <summary>
        /// The cheapest of the glasses that cost coins, at 1000.
        /// </summary>
        public const int STUNNER_SHADES_COST = 1000;
        public static VirtualGood STUNNER_SHADES = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY,
            STUNNER_SHADES_NAME,
            STUNNER_SHADES_DESC,
            STUNNER_SHADES_ITEM_ID,
            new PurchaseWithVirtualItem(COIN_CURRENCY_ITEM_ID, STUNNER_SHADES_COST)
        );

        /// <summary>
        /// The field GLASSES refers to this single good; the category object is GLASSES_CATEGORY,
        /// and the two are separate fields.
        /// </summary>
        public const string GLASSES_ITEM_ID = "equippable_good_glasses_nerdGlasses";
        public const string GLASSES_NAME = GLASSES_CATEGORY_NAME;
        public const string GLASSES_DESC = "Very nerdy!";
        public const int GLASSES_COST = 1250;
        public static VirtualGood GLASSES = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY,
            GLASSES_NAME,
            GLASSES_DESC,
            GLASSES_ITEM_ID,
            new PurchaseWithVirtualItem(COIN_CURRENCY_ITEM_ID, GLASSES_COST)
        );

        /// <summary>
        /// It shares the name "Sunglasses" with STUNNER_SHADES and MASK_SHADES, so only the
        /// description and item ID distinguish the three.
        /// </summary>
        public const string VISOR_SHADES_ITEM_ID = "equippable_good_glasses_visor";
        public const string VISOR_SHADES_NAME = "Sunglasses";
        public const string VISOR_SHADES_DESC = "Robo-shades";
        /// <summary>
        /// 1500 coins, the same as COWBOY_HAT.
        /// </summary>
        public const int VISOR_SHADES_COST = 1500;
        public static VirtualGood VISOR_SHADES = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY,
            VISOR_SHADES_NAME,
            VISOR_SHADES_DESC,
            VISOR_SHADES_ITEM_ID,
            new PurchaseWithVirtualItem(COIN_CURRENCY_ITEM_ID, VISOR_SHADES_COST)
        );

        public const string MASK_SHADES_ITEM_ID = "equippable_good_glasses_mask";
        public const string MASK_SHADES_NAME = "Sunglasses";
        public const string MASK_SHADES_DESC = "Mask shades!";
        /// <summary>
        /// The most expensive glasses at 2000 coins.
        /// </summary>
        public const int MASK_SHADES_COST = 2000;
        public static VirtualGood MASK_SHADES = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY,
            MASK_SHADES_NAME,
            MASK_SHADES_DESC,
            MASK_SHADES_ITEM_ID,
            new PurchaseWithVirtualItem(COIN_CURRENCY_ITEM_ID, MASK_SHADES_COST)
        );

        // HEADPHONES
        public const string NO_HEADPHONES_ITEM_ID = "equippable_good_headphones_no_headphones";
        /// <summary>
        /// Every headphone good reuses HEADPHONES_CATEGORY_NAME as its display name; the
        /// descriptions carry the colour or style.
        /// </summary>
        public const string NO_HEADPHONES_NAME = HEADPHONES_CATEGORY_NAME;
        public const string NO_HEADPHONES_DESC = "No headphones";
        public const int NO_HEADPHONES_COST = 1;
        public static VirtualGood NO_HEADPHONES = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY,
            NO_HEADPHONES_NAME,
            NO_HEADPHONES_DESC,
            NO_HEADPHONES_ITEM_ID,
            new PurchaseWithVirtualItem(COIN_CURRENCY_ITEM_ID, NO_HEADPHONES_COST)
        );

        public const string GOLD_HEADPHONES_ITEM_ID = "equippable_good_headphones_gold";
        public const string GOLD_HEADPHONES_NAME = HEADPHONES_CATEGORY_NAME;
        public const string GOLD_HEADPHONES_DESC = "Gold headphones";
        /// <summary>
        /// 2000 coins, the same price as MASK_SHADES.
        /// </summary>
        public const int GOLD_HEADPHONES_COST = 2000;
        public static VirtualGood GOLD_HEADPHONES = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY,
            GOLD_HEADPHONES_NAME,
            GOLD_HEADPHONES_DESC,
            GOLD_HEADPHONES_ITEM_ID,
            new PurchaseWithVirtualItem(COIN_CURRENCY_ITEM_ID, GOLD_HEADPHONES_COST)
        );

        public const string BLACK_HEADPHONES_ITEM_ID = "equippable_good_headphones_black";
        public const string BLACK_HEADPHONES_NAME = HEADPHONES_CATEGORY_NAME;
        public const string BLACK_HEADPHONES_DESC = "Black headphones";
        /// <summary>
        /// The cheapest headphones that cost coins, at 1100, and the first of them in
        /// HEADPHONES_CATEGORY.
        /// </summary>
        public const int BLACK_HEADPHONES_COST = 1100;
        public static VirtualGood BLACK_HEADPHONES = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY,
            BLACK_HEADPHONES_NAME,
            BLACK_HEADPHONES_DESC,
            BLACK_HEADPHONES_ITEM_ID,
            new PurchaseWithVirtualItem(COIN_CURRENCY_ITEM_ID, BLACK_HEADPHONES_COST)
        );

        public const string STAR_HEADPHONES_ITEM_ID = "equippable_good_headphones_star";
        public const string STAR_HEADPHONES_NAME = HEADPHONES_CATEGORY_NAME;
        public const string STAR_HEADPHONES_DESC = "Star headphones";
        /// <summary>
        /// 2500 coins, which one pack B covers exactly.
        /// </summary>
        public const int STAR_HEADPHONES_COST = 2500;
        public static VirtualGood STAR_HEADPHONES = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY,
            STAR_HEADPHONES_NAME,
            STAR_HEADPHONES_DESC,
            STAR_HEADPHONES_ITEM_ID,
            new PurchaseWithVirtualItem(COIN_CURRENCY_ITEM_ID, STAR_HEADPHONES_COST)
        );

        public const string BUNNY_HEADPHONES_ITEM_ID = "equippable_good_headphones_bunny";
        public const string BUNNY_HEADPHONES_NAME = HEADPHONES_CATEGORY_NAME;
        public const string BUNNY_HEADPHONES_DESC = "Bunny headphones";
        /// <summary>
        /// At 3000 coins, the most expensive good outside the hoverboards.
        /// </summary>
        public const int BUNNY_HEADPHONES_COST = 3000;
        public static VirtualGood BUNNY_HEADPHONES = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY,
            BUNNY_HEADPHONES_NAME,
            BUNNY_HEADPHONES_DESC,
            BUNNY_HEADPHONES_ITEM_ID,
            new PurchaseWithVirtualItem(COIN_CURRENCY_ITEM_ID, BUNNY_HEADPHONES_COST)
        );

        // BACKPACK
        public const string NO_BACKPACK_ITEM_ID = "equippable_good_backpacks_no_backpack";
        /// <summary>
        /// The name is "Backpack" while BACKPACKS_CATEGORY_NAME is "Backpacks". The two are
        /// separate literals, and nothing in the class requires them to match.
        /// </summary>
        public const string NO_BACKPACK_NAME = "Backpack";
        public const string NO_BACKPACK_DESC = "No backpack";
        public const int NO_BACKPACK_COST = 1;
        public static VirtualGood NO_BACKPACK = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY,
            NO_BACKPACK_NAME,
            NO_BACKPACK_DESC,
            NO_BACKPACK_ITEM_ID,
            new PurchaseWithVirtualItem(COIN_CURRENCY_ITEM_ID, NO_BACKPACK_COST)
        );

        public const string BROWN_BACKPACK_ITEM_ID = "equippable_good_backpacks_brown";
        public const string BROWN_BACKPACK_NAME = "Backpack";
        public const string BROWN_BACKPACK_DESC = "Brown backpack";
        /// <summary>
        /// The only backpack that costs coins; with NO_BACKPACK it makes up the whole two-item
        /// BACKPACKS_CATEGORY.
        /// </summary>
        public const int BROWN_BACKPACK_COST = 1000;
        public static VirtualGood BROWN_BACKPACK = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY,
            BROWN_BACKPACK_NAME,
            BROWN_BACKPACK_DESC,
            BROWN_BACKPACK_ITEM_ID,
            new PurchaseWithVirtualItem(COIN_CURRENCY_ITEM_ID, BROWN_BACKPACK_COST)
        );

        // TOPS
        public const string GRAY_HOODIE_ITEM_ID = "equippable_good_tops_hoodie_gray";
        /// <summary>
        /// All five hoodies share the name "Hoodie" and a 1000-coin price; only the description and
        /// item ID differ.
        /// </summary>
        public const string GRAY_HOODIE_NAME = "Hoodie";
        public const string GRAY_HOODIE_DESC = "Gray Hoodie";
        /// <summary>
        /// A 1000-coin pack A covers exactly one hoodie.
        /// </summary>
        public const int GRAY_HOODIE_COST = 1000;
        public static VirtualGood GRAY_HOODIE = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY,
            GRAY_HOODIE_NAME,
            GRAY_HOODIE_DESC,
            GRAY_HOODIE_ITEM_ID,
            new PurchaseWithVirtualItem(COIN_CURRENCY_ITEM_ID, GRAY_HOODIE_COST)
        );

        public const string BLUE_HOODIE_ITEM_ID = "equippable_good_tops_hoodie_blue";
        public const string BLUE_HOODIE_NAME = "Hoodie";
        public const string BLUE_HOODIE_DESC = "Blue Hoodie";
        public const int BLUE_HOODIE_COST = 1000;
        public static VirtualGood BLUE_HOODIE = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY,
            BLUE_HOODIE_NAME,
            BLUE_HOODIE_DESC,
            BLUE_HOODIE_ITEM_ID,
            new PurchaseWithVirtualItem(COIN_CURRENCY_ITEM_ID, BLUE_HOODIE_COST)
        );

        public const string GREEN_HOODIE_ITEM_ID = "equippable_good_tops_hoodie_green";
        public const string GREEN_HOODIE_NAME = "Hoodie";
        public const string GREEN_HOODIE_DESC = "Green Hoodie";
        public const int GREEN_HOODIE_COST = 1000;
        public static VirtualGood GREEN_HOODIE = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY,
            GREEN_HOODIE_NAME,
            GREEN_HOODIE_DESC,
            GREEN_HOODIE_ITEM_ID,
            new PurchaseWithVirtualItem(COIN_CURRENCY_ITEM_ID, GREEN_HOODIE_COST)
        );

        public const string RED_HOODIE_ITEM_ID = "equippable_good_tops_hoodie_red";
        public const string RED_HOODIE_NAME = "Hoodie";
        public const string RED_HOODIE_DESC = "Red Hoodie";
        public const int RED_HOODIE_COST = 1000;
        public static VirtualGood RED_HOODIE = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY,
            RED_HOODIE_NAME,
            RED_HOODIE_DESC,
            RED_HOODIE_ITEM_ID,
            new PurchaseWithVirtualItem(COIN_CURRENCY_ITEM_ID, RED_HOODIE_COST)
        );

        public const string BLACK_HOODIE_ITEM_ID = "equippable_good_tops_hoodie_black";
        public const string BLACK_HOODIE_NAME = "Hoodie";
        public const string BLACK_HOODIE_DESC = "Black Hoodie";
        public const int BLACK_HOODIE_COST = 1000;
        public static VirtualGood BLACK_HOODIE = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY,
            BLACK_HOODIE_NAME,
            BLACK_HOODIE_DESC,
            BLACK_HOODIE_ITEM_ID,
            new PurchaseWithVirtualItem(COIN_CURRENCY_ITEM_ID, BLACK_HOODIE_COST)
        );

        // BOTTOMS
        public const string GRAY_JEANS_ITEM_ID = "equippable_good_bottoms_jeans_gray";
        /// <summary>
        /// All five pairs of jeans share the name "Jeans" and a 1500-coin price, differing only in
        /// description and item ID.
        /// </summary>
        public const string GRAY_JEANS_NAME = "Jeans";
        public const string GRAY_JEANS_DESC = "Gray Skinny Jeans";
        /// <summary>
        /// Two pairs cost 3000 coins, more than pack B's 2500.
        /// </summary>
        public const int GRAY_JEANS_COST = 1500;
        public static VirtualGood GRAY_JEANS = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY,
            GRAY_JEANS_NAME,
            GRAY_JEANS_DESC,
            GRAY_JEANS_ITEM_ID,
            new PurchaseWithVirtualItem(COIN_CURRENCY_ITEM_ID, GRAY_JEANS_COST)
        );

        public const string BLUE_JEANS_ITEM_ID = "equippable_good_bottoms_jeans_blue";
        public const string BLUE_JEANS_NAME = "Jeans";
        public const string BLUE_JEANS_DESC = "Blue Skinny Jeans";
        public const int BLUE_JEANS_COST = 1500;
        public static VirtualGood BLUE_JEANS = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY,
            BLUE_JEANS_NAME,
            BLUE_JEANS_DESC,
            BLUE_JEANS_ITEM_ID,
            new PurchaseWithVirtualItem(COIN_CURRENCY_ITEM_ID, BLUE_JEANS_COST)
        );

        public const string GREEN_JEANS_ITEM_ID = "equippable_good_bottoms_jeans_green";
        public const string GREEN_JEANS_NAME = "Jeans";
        public const string GREEN_JEANS_DESC = "Green Skinny Jeans";
        public const int GREEN_JEANS_COST = 1500;
        public static VirtualGood GREEN_JEANS = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY,
            GREEN_JEANS_NAME,
            GREEN_JEANS_DESC,
            GREEN_JEANS_ITEM_ID,
            new PurchaseWithVirtualItem(COIN_CURRENCY_ITEM_ID, GREEN_JEANS_COST)
        );

        public const string RED_JEANS_ITEM_ID = "equippable_good_bottoms_jeans_red";
        public const string RED_JEANS_NAME = "Jeans";
        public const string RED_JEANS_DESC = "Red Skinny Jeans";
        public const int RED_JEANS_COST = 1500;
        public static VirtualGood RED_JEANS = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY,
            RED_JEANS_NAME,
            RED_JEANS_DESC,
            RED_JEANS_ITEM_ID,
            new PurchaseWithVirtualItem(COIN_CURRENCY_ITEM_ID, RED_JEANS_COST)
        );

        public const string BLACK_JEANS_ITEM_ID = "equippable_good_bottoms_jeans_black";
        public const string BLACK_JEANS_NAME = "Jeans";
        public const string BLACK_JEANS_DESC = "Black Skinny Jeans";
        public const int BLACK_JEANS_COST = 1500;
        public static VirtualGood BLACK_JEANS = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY,
            BLACK_JEANS_NAME,
            BLACK_JEANS_DESC,
            BLACK_JEANS_ITEM_ID,
            new PurchaseWithVirtualItem(COIN_CURRENCY_ITEM_ID, BLACK_JEANS_COST)
        );

        // SHOES
        public const string WHITE_SHOES_ITEM_ID = "equippable_good_shoes_white";
        /// <summary>
        /// All five shoe goods share the name "Shoes", the same text as SHOES_CATEGORY_NAME but
        /// written as its own literal, and a 1000-coin price.
        /// </summary>
        public const string WHITE_SHOES_NAME = "Shoes";
        public const string WHITE_SHOES_DESC = "White Shoes";
        public const int WHITE_SHOES_COST = 1000;
        public static VirtualGood WHITE_SHOES = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY,
            WHITE_SHOES_NAME,
            WHITE_SHOES_DESC,
            WHITE_SHOES_ITEM_ID,
            new PurchaseWithVirtualItem(COIN_CURRENCY_ITEM_ID, WHITE_SHOES_COST)
        );

        public const string BLUE_SHOES_ITEM_ID = "equippable_good_shoes_blue";
        public const string BLUE_SHOES_NAME = "Shoes";
        public const string BLUE_SHOES_DESC = "Blue Shoes";
        public const int BLUE_SHOES_COST = 1000;
        public static VirtualGood BLUE_SHOES = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY,
            BLUE_SHOES_NAME,
            BLUE_SHOES_DESC,
            BLUE_SHOES_ITEM_ID,
            new PurchaseWithVirtualItem(COIN_CURRENCY_ITEM_ID, BLUE_SHOES_COST)
        );

        public const string GREEN_SHOES_ITEM_ID = "equippable_good_shoes_green";
        public const string GREEN_SHOES_NAME = "Shoes";
        public const string GREEN_SHOES_DESC = "Green Shoes";
        public const int GREEN_SHOES_COST = 1000;
        public static VirtualGood GREEN_SHOES = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY,
            GREEN_SHOES_NAME,
            GREEN_SHOES_DESC,
            GREEN_SHOES_ITEM_ID,
            new PurchaseWithVirtualItem(COIN_CURRENCY_ITEM_ID, GREEN_SHOES_COST)
        );

        public const string RED_SHOES_ITEM_ID = "equippable_good_shoes_red";
        public const string RED_SHOES_NAME = "Shoes";
        public const string RED_SHOES_DESC = "Red Shoes";
        public const int RED_SHOES_COST = 1000;
        public static VirtualGood RED_SHOES = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY,
            RED_SHOES_NAME,
            RED_SHOES_DESC,
            RED_SHOES_ITEM_ID,
            new PurchaseWithVirtualItem(COIN_CURRENCY_ITEM_ID, RED_SHOES_COST)
        );

        public const string BLACK_SHOES_ITEM_ID = "equippable_good_shoes_black";
        public const string BLACK_SHOES_NAME = "Shoes";
        public const string BLACK_SHOES_DESC = "Black Shoes";
        public const int BLACK_SHOES_COST = 1000;
        public static VirtualGood BLACK_SHOES = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY,
            BLACK_SHOES_NAME,
            BLACK_SHOES_DESC,
            BLACK_SHOES_ITEM_ID,
            new PurchaseWithVirtualItem(COIN_CURRENCY_ITEM_ID, BLACK_SHOES_COST)
        );

        // BOOSTS
        public const string HOVERBOARD_A_ITEM_ID = "equippable_good_boost_hoverboard_A";
        /// <summary>
        /// The first entry in BOOSTS_CATEGORY and in the hoverboard part of GetGoods.
        /// </summary>
        public const string HOVERBOARD_A_NAME = "Free Hoverboard!";
        public const string HOVERBOARD_A_DESC = "";
        /// <summary>
        /// At 100 coins, the cheapest hoverboard, and 50 times the price of a NO_* placeholder.
        /// </summary>
        public const int HOVERBOARD_A_COST = 100;
        public static VirtualGood HOVERBOARD_A = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY,
            HOVERBOARD_A_NAME,
            HOVERBOARD_A_DESC,
            HOVERBOARD_A_ITEM_ID,
            new PurchaseWithVirtualItem(COIN_CURRENCY_ITEM_ID, HOVERBOARD_A_COST)
        );

        public const string HOVERBOARD_B_ITEM_ID = "equippable_good_boost_hoverboard_B";
        public const string HOVERBOARD_B_NAME = "Hoverboard";
        public const string HOVERBOARD_B_DESC = "Red Hoverboard";
        /// <summary>
        /// HOVERBOARD_B and HOVERBOARD_C share the name "Hoverboard" and a price of 5000 coins; the
        /// descriptions tell them apart.
        /// </summary>
        public const int HOVERBOARD_B_COST = 5000;
        public static VirtualGood HOVERBOARD_B = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY,
            HOVERBOARD_B_NAME,
            HOVERBOARD_B_DESC,
            HOVERBOARD_B_ITEM_ID,
            new PurchaseWithVirtualItem(COIN_CURRENCY_ITEM_ID, HOVERBOARD_B_COST)
        );

        public const string HOVERBOARD_C_ITEM_ID = "equippable_good_boost_hoverboard_C";
        public const string HOVERBOARD_C_NAME = "Hoverboard";
        public const string HOVERBOARD_C_DESC = "White Hoverboard";
        public const int HOVERBOARD_C_COST = 5000;
        public static VirtualGood HOVERBOARD_C = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY,
            HOVERBOARD_C_NAME,
            HOVERBOARD_C_DESC,
            HOVERBOARD_C_ITEM_ID,
            new PurchaseWithVirtualItem(COIN_CURRENCY_ITEM_ID, HOVERBOARD_C_COST)
        );

        public const string HOVERBOARD_D_ITEM_ID = "equippable_good_boost_hoverboard_D";
        public const string HOVERBOARD_D_NAME = "Shredderboard";
        public const string HOVERBOARD_D_DESC = "Eats up the coins";
        /// <summary>
        /// 50000 coins, the same as HOVERBOARD_E and equal to COIN_PACK_E_VALUE, so one pack E
        /// covers either board.
        /// </summary>
        public const int HOVERBOARD_D_COST = 50000;
        public static VirtualGood HOVERBOARD_D = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY,
            HOVERBOARD_D_NAME,
            HOVERBOARD_D_DESC,
            HOVERBOARD_D_ITEM_ID,
            new PurchaseWithVirtualItem(COIN_CURRENCY_ITEM_ID, HOVERBOARD_D_COST)
        );

        public const string HOVERBOARD_E_ITEM_ID = "equippable_good_boost_hoverboard_E";
        public const string HOVERBOARD_E_NAME = "SkullRyder";
        public const string HOVERBOARD_E_DESC = "";
        /// <summary>
        /// Ties with HOVERBOARD_D for the highest price in the catalog.
        /// </summary>
        public const int HOVERBOARD_E_COST = 50000;
        public static VirtualGood HOVERBOARD_E = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY,
            HOVERBOARD_E_NAME,
            HOVERBOARD_E_DESC,
            HOVERBOARD_E_ITEM_ID,
            new PurchaseWithVirtualItem(COIN_CURRENCY_ITEM_ID, HOVERBOARD_E_COST)
        );

        // BOOST UPGRADE STUFF
        public const string COIN_MULTIPLIER_NAME_2X = "2x Coin Multiplier";
        /// <summary>
        /// For each multiplier tier, the name and description hold the same text.
        /// </summary>
        public const string COIN_MULTIPLIER_NAME_5X = "5x Coin Multiplier";
        public const string COIN_MULTIPLIER_NAME_10X = "10x Coin Multiplier";
        public const string COIN_MULTIPLIER_DESC_2X = "2x Coin Multiplier";
        public const string COIN_MULTIPLIER_DESC_5X = "5x Coin Multiplier";
        public const string COIN_MULTIPLIER_DESC_10X = "10x Coin Multiplier";

        // Hoverboard 1 upgrade names
        public const string HOVERBOARD_A_UPGRADE_A_ITEM_ID = "upgrade_A_good_hoverboard_A";
        /// <summary>
        /// Upgrade item IDs follow the pattern upgrade_{tier}_good_hoverboard_{board}. Each board's
        /// tier A reuses the shared 2x name and description.
        /// </summary>
        public const string HOVERBOARD_A_UPGRADE_A_NAME = COIN_MULTIPLIER_NAME_2X;
        public const string HOVERBOARD_A_UPGRADE_A_DESC = COIN_MULTIPLIER_DESC_2X;
        /// <summary>
        /// Tier A costs 1500 coins for every hoverboard, A through E.
        /// </summary>
        public const int HOVERBOARD_A_UPGRADE_A_COST = 1500;

        public const string HOVERBOARD_A_UPGRADE_B_ITEM_ID = "upgrade_B_good_hoverboard_A";
        public const string HOVERBOARD_A_UPGRADE_B_NAME = COIN_MULTIPLIER_NAME_5X;
        public const string HOVERBOARD_A_UPGRADE_B_DESC = COIN_MULTIPLIER_DESC_5X;
        /// <summary>
        /// Tier B, the 5x multiplier, costs 5000 coins for every board.
        /// </summary>
        public const int HOVERBOARD_A_UPGRADE_B_COST = 5000;

        public const string HOVERBOARD_A_UPGRADE_C_ITEM_ID = "upgrade_C_good_hoverboard_A";
        public const string HOVERBOARD_A_UPGRADE_C_NAME = COIN_MULTIPLIER_NAME_10X;
        public const string HOVERBOARD_A_UPGRADE_C_DESC = COIN_MULTIPLIER_DESC_10X;
        /// <summary>
        /// Tier C, the 10x multiplier, costs 15000 coins; the three tiers of one board sum to 1500
        /// + 5000 + 15000 = 21500 coins.
        /// </summary>
        public const int HOVERBOARD_A_UPGRADE_C_COST = 15000;

        // Hoverboard 2 upgrade names
        public const string HOVERBOARD_B_UPGRADE_A_ITEM_ID = "upgrade_A_good_hoverboard_B";
        /// <summary>
        /// The same three tiers and prices as hoverboard A; only the board letter in the IDs
        /// changes.
        /// </summary>
        public const string HOVERBOARD_B_UPGRADE_A_NAME = COIN_MULTIPLIER_NAME_2X;
        public const string HOVERBOARD_B_UPGRADE_A_DESC = COIN_MULTIPLIER_DESC_2X;
        public const int HOVERBOARD_B_UPGRADE_A_COST = 1500;

        public const string HOVERBOARD_B_UPGRADE_B_ITEM_ID = "upgrade_B_good_hoverboard_B";
        public const string HOVERBOARD_B_UPGRADE_B_NAME = COIN_MULTIPLIER_NAME_5X;
        public const string HOVERBOARD_B_UPGRADE_B_DESC = COIN_MULTIPLIER_DESC_5X;
        public const int HOVERBOARD_B_UPGRADE_B_COST = 5000;

        public const string HOVERBOARD_B_UPGRADE_C_ITEM_ID = "upgrade_C_good_hoverboard_B";
        public const string HOVERBOARD_B_UPGRADE_C_NAME = COIN_MULTIPLIER_NAME_10X;
        public const string HOVERBOARD_B_UPGRADE_C_DESC = COIN_MULTIPLIER_DESC_10X;
        public const int HOVERBOARD_B_UPGRADE_C_COST = 15000;

        // Hoverboard 3 upgrade names
        public const string HOVERBOARD_C_UPGRADE_A_ITEM_ID = "upgrade_A_good_hoverboard_C";
        /// <summary>
        /// The same tier layout, with IDs ending in hoverboard_C.
        /// </summary>
        public const string HOVERBOARD_C_UPGRADE_A_NAME = COIN_MULTIPLIER_NAME_2X;
        public const string HOVERBOARD_C_UPGRADE_A_DESC = COIN_MULTIPLIER_DESC_2X;
        public const int HOVERBOARD_C_UPGRADE_A_COST = 1500;

        public const string HOVERBOARD_C_UPGRADE_B_ITEM_ID = "upgrade_B_good_hoverboard_C";
        public const string HOVERBOARD_C_UPGRADE_B_NAME = COIN_MULTIPLIER_NAME_5X;
        public const string HOVERBOARD_C_UPGRADE_B_DESC = COIN_MULTIPLIER_DESC_5X;
        public const int HOVERBOARD_C_UPGRADE_B_COST = 5000;

        public const string HOVERBOARD_C_UPGRADE_C_ITEM_ID = "upgrade_C_good_hoverboard_C";
        public const string HOVERBOARD_C_UPGRADE_C_NAME = COIN_MULTIPLIER_NAME_10X;
        public const string HOVERBOARD_C_UPGRADE_C_DESC = COIN_MULTIPLIER_DESC_10X;
        public const int HOVERBOARD_C_UPGRADE_C_COST = 15000;

        // Hoverboard 4 upgrade names
        public const string HOVERBOARD_D_UPGRADE_A_ITEM_ID = "upgrade_A_good_hoverboard_D";
        /// <summary>
        /// The same tier layout, with IDs ending in hoverboard_D.
        /// </summary>
        public const string HOVERBOARD_D_UPGRADE_A_NAME = COIN_MULTIPLIER_NAME_2X;
        public const string HOVERBOARD_D_UPGRADE_A_DESC = COIN_MULTIPLIER_DESC_2X;
        public const int HOVERBOARD_D_UPGRADE_A_COST = 1500;

        public const string HOVERBOARD_D_UPGRADE_B_ITEM_ID = "upgrade_B_good_hoverboard_D";
        public const string HOVERBOARD_D_UPGRADE_B_NAME = COIN_MULTIPLIER_NAME_5X;
        public const string HOVERBOARD_D_UPGRADE_B_DESC = COIN_MULTIPLIER_DESC_5X;
        public const int HOVERBOARD_D_UPGRADE_B_COST = 5000;

        public const string HOVERBOARD_D_UPGRADE_C_ITEM_ID = "upgrade_C_good_hoverboard_D";
        public const string HOVERBOARD_D_UPGRADE_C_NAME = COIN_MULTIPLIER_NAME_10X;
        public const string HOVERBOARD_D_UPGRADE_C_DESC = COIN_MULTIPLIER_DESC_10X;
        public const int HOVERBOARD_D_UPGRADE_C_COST = 15000;

        // Hoverboard 5 upgrade names
        public const string HOVERBOARD_E_UPGRADE_A_ITEM_ID = "upgrade_A_good_hoverboard_E";
        /// <summary>
        /// The same tier layout, with IDs ending in hoverboard_E.
        /// </summary>
        public const string HOVERBOARD_E_UPGRADE_A_NAME = COIN_MULTIPLIER_NAME_2X;
        public const string HOVERBOARD_E_UPGRADE_A_DESC = COIN_MULTIPLIER_DESC_2X;
        public const int HOVERBOARD_E_UPGRADE_A_COST = 1500;

        public const string HOVERBOARD_E_UPGRADE_B_ITEM_ID = "upgrade_B_good_hoverboard_E";
        public const string HOVERBOARD_E_UPGRADE_B_NAME = COIN_MULTIPLIER_NAME_5X;
        public const string HOVERBOARD_E_UPGRADE_B_DESC = COIN_MULTIPLIER_DESC_5X;
        public const int HOVERBOARD_E_UPGRADE_B_COST = 5000;

        public const string HOVERBOARD_E_UPGRADE_C_ITEM_ID = "upgrade_C_good_hoverboard_E";
        public const string HOVERBOARD_E_UPGRADE_C_NAME = COIN_MULTIPLIER_NAME_10X;
        public const string HOVERBOARD_E_UPGRADE_C_DESC = COIN_MULTIPLIER_DESC_10X;
        public const int HOVERBOARD_E_UPGRADE_C_COST = 15000;




        /// <summary>
        /// The categories are built from item ID strings rather than good objects, so they depend
        /// only on the const IDs. The NO_HAT placeholder comes first, followed by the same order as
        /// the hat declarations.
        /// </summary>
        public static VirtualCategory HATS_CATEGORY = new VirtualCategory(
            HATS_CATEGORY_NAME,
            new List<string>() {
                NO_HAT_ITEM_ID,
                BASEBALL_CAP_ITEM_ID,
                BEANIE_ITEM_ID,
                COWBOY_HAT_ITEM_ID
            }
        );

        /// <summary>
        /// Five IDs in declaration order, starting with the NO_GLASSES placeholder. Sunglasses and
        /// nerd glasses share this one category whatever their names say.
        /// </summary>
        public static VirtualCategory GLASSES_CATEGORY = new VirtualCategory(
            GLASSES_CATEGORY_NAME,
            new List<string>() {
                NO_GLASSES_ITEM_ID,
                STUNNER_SHADES_ITEM_ID,
                GLASSES_ITEM_ID,
                VISOR_SHADES_ITEM_ID,
                MASK_SHADES_ITEM_ID
            }
        );

        /// <summary>
        /// The order here (black, gold, bunny, star) differs both from the declaration order and
        /// from GetGoods (black, gold, star, bunny). Code that pairs categories with goods should
        /// match by ID, not by position.
        /// </summary>
        public static VirtualCategory HEADPHONES_CATEGORY = new VirtualCategory(
            HEADPHONES_CATEGORY_NAME,
            new List<string>() {
                NO_HEADPHONES_ITEM_ID,
                BLACK_HEADPHONES_ITEM_ID, 
                GOLD_HEADPHONES_ITEM_ID, 
                BUNNY_HEADPHONES_ITEM_ID, 
                STAR_HEADPHONES_ITEM_ID
            }
        );

        /// <summary>
        /// The smallest category, with only the placeholder and the brown backpack.
        /// </summary>
        public static VirtualCategory BACKPACKS_CATEGORY = new VirtualCategory(
            BACKPACKS_CATEGORY_NAME,
            new List<string>() {
                NO_BACKPACK_ITEM_ID,
                BROWN_BACKPACK_ITEM_ID
            }
        );

        /// <summary>
        /// Unlike the hat, glasses, headphone and backpack categories, this one has no NO_*
        /// placeholder; every entry costs 1000 coins.
        /// </summary>
        public static VirtualCategory TOPS_CATEGORY = new VirtualCategory(
            TOPS_CATEGORY_NAME,
            new List<string>() {
                GRAY_HOODIE_ITEM_ID,
                BLUE_HOODIE_ITEM_ID,
                GREEN_HOODIE_ITEM_ID,
                RED_HOODIE_ITEM_ID,
                BLACK_HOODIE_ITEM_ID
            }
        );

        /// <summary>
        /// No placeholder either; all five IDs are jeans at 1500 coins each.
        /// </summary>
        public static VirtualCategory BOTTOMS_CATEGORY = new VirtualCategory(
            BOTTOMS_CATEGORY_NAME,
            new List<string>() {
                GRAY_JEANS_ITEM_ID,
                BLUE_JEANS_ITEM_ID,
                GREEN_JEANS_ITEM_ID,
                RED_JEANS_ITEM_ID,
                BLACK_JEANS_ITEM_ID
            }
        );

        /// <summary>
        /// No placeholder; five shoe IDs at 1000 coins each, in declaration order.
        /// </summary>
        public static VirtualCategory SHOES_CATEGORY = new VirtualCategory(
            SHOES_CATEGORY_NAME,
            new List<string>() {
                WHITE_SHOES_ITEM_ID,
                BLUE_SHOES_ITEM_ID,
                GREEN_SHOES_ITEM_ID,
                RED_SHOES_ITEM_ID,
                BLACK_SHOES_ITEM_ID
            }
        );



        /// <summary>
        /// Holds the five hoverboards. None of the upgrade tier IDs above appears in this list or
        /// in any other category.
        /// </summary>
        public static VirtualCategory BOOSTS_CATEGORY = new VirtualCategory(
            BOOSTS_CATEGORY_NAME,
            new List<string>() {
                HOVERBOARD_A_ITEM_ID,
                HOVERBOARD_B_ITEM_ID,
                HOVERBOARD_C_ITEM_ID,
                HOVERBOARD_D_ITEM_ID,
                HOVERBOARD_E_ITEM_ID
            }
        );

        /// <summary>
        /// A single-entry category holding CHARACTER_A.
        /// </summary>
        public static VirtualCategory CHARACTERS_CATEGORY = new VirtualCategory(
            CHARACTERS_CATEGORY_NAME,
            new List<string>() {
                CHARACTER_A_ITEM_ID
            }
        );



        /** IStoreAssets **/
        public int GetVersion()
        {
            // Returns VERSION unchanged.
            return VERSION;
        }

        public VirtualCurrency[] GetCurrencies()
        {

            // A new array on each call, holding the same shared static COIN_CURRENCY instance, so
            // any change made to that object is seen by later calls.
            return new VirtualCurrency[]{ 
                COIN_CURRENCY 
            };
        }

        public VirtualGood[] GetGoods()
        {
            // These 37 goods are grouped the same way as the category lists: one character, four
            // hats, five glasses, five headphones, two backpacks and five each of hoodies, jeans,
            // shoes and hoverboards. Each ID listed here appears in exactly one VirtualCategory,
            // and any new good needs both an entry here and an ID in one category.
            return new VirtualGood[] {
                CHARACTER_A,
                NO_HAT,
                BASEBALL_CAP,
                BEANIE,
                COWBOY_HAT,
                NO_GLASSES, 
                STUNNER_SHADES, 
                GLASSES, 
                VISOR_SHADES, 
                MASK_SHADES,
                NO_HEADPHONES,
                BLACK_HEADPHONES,
                GOLD_HEADPHONES,
                STAR_HEADPHONES,
                BUNNY_HEADPHONES,
                NO_BACKPACK,
                BROWN_BACKPACK,
                GRAY_HOODIE,
                BLUE_HOODIE,
                GREEN_HOODIE,
                RED_HOODIE,
                BLACK_HOODIE,
                GRAY_JEANS,
                BLUE_JEANS,
                GREEN_JEANS,
                RED_JEANS,
                BLACK_JEANS,
                WHITE_SHOES,
                BLUE_SHOES,
                GREEN_SHOES,
                RED_SHOES,
                BLACK_SHOES,

                HOVERBOARD_A,
                HOVERBOARD_B,
                HOVERBOARD_C,
                HOVERBOARD_D,
                HOVERBOARD_E
            };
        }

        public VirtualCurrencyPack[] GetCurrencyPacks()
        {
            // The packs run A to F in ascending order of both price and coin amount; the array is
            // new on each call, but the pack objects are the shared static instances.
            return new VirtualCurrencyPack[]{
                COIN_PACK_A,
                COIN_PACK_B,
                COIN_PACK_C,
                COIN_PACK_D,
                COIN_PACK_E,
                COIN_PACK_F
            };
        }

        public VirtualCategory[] GetCategories()
        {
            // CHARACTERS_CATEGORY comes first here, although the field declarations begin with
            // HATS_CATEGORY. All nine categories are returned, one for each category name
            // constant.
            return new VirtualCategory[]{ 
                CHARACTERS_CATEGORY,
                HATS_CATEGORY,
                GLASSES_CATEGORY,
                HEADPHONES_CATEGORY,
                BACKPACKS_CATEGORY,
                TOPS_CATEGORY,
                BOTTOMS_CATEGORY,
                SHOES_CATEGORY,
                BOOSTS_CATEGORY
            };
        }


    }
}
