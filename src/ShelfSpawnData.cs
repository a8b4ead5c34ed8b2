/*
 * Holds a fixed table of shelf placements for shop room modules, one ShelfSpawnConfig per
 * placement. Each entry names a module clone, a parent path inside it, and an anchor found either
 * by a path or by a FindAnchor callback. It also gives a target position, an Euler rotation, and
 * the props to hide or move. Entries with a CanSpawn callback check the module's layout before
 * agreeing. AfterSpawn callbacks, which receive the module, the parent, the anchor and the spawned
 * object, tidy nearby props. Several entries target the same module, and some callbacks read or
 * change transforms that other entries also check.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MoreShopItems;

/// <summary>
/// Has no behaviour of its own; it only carries the static list below.
/// </summary>
internal static class ShelfSpawnData
{
    /// <summary>
    /// The field is readonly, but the List it points to can still be changed at runtime. Module
    /// names end in "(Clone)" because Unity adds that suffix to instantiated objects. Paths are
    /// slash-separated Transform.Find paths, so each segment must name a direct child.
    /// </summary>
    public static readonly List<ShelfSpawnConfig> SpawnConfigs = new List<ShelfSpawnConfig>
    {
        new ShelfSpawnConfig
        {
            // This entry and the Middle Stands fridge entry share a parent, an anchor and an
            // offset. The Middle Stands list also hides the slush, ketchup, mustard and hotdog
            // machine props.
            Name = "Corner Stands Fridge",
            ModuleName = "Module - Shop - N - Corner Stands (Clone)",
            ParentPath = "WALLS/RIGHT/Not Connected",
            AnchorPath = "Shop prop fridge",
            TargetLocalPos = new Vector3(-1.0964f, 0f, 1.9264f),
            TargetRotEuler = Vector3.zero,
            PropsToDisable = new string[] { "Shop prop fridge", "Paper3", "Broken Pile 2", "Shop Magazine Holder", "Museum café bottle 2", "Museum café bottle 5", "Museum café bottle 5 (1)", "Museum café bottle 6", "Shop Owner", "Shop Radio", "Candy Shelf", "Candy Shelf 2", "Shop prop tissues", "Shop prop coffee machine", "Shop prop cashiers shelf", "Shop Chair", "Trashcan Trash", "Trashcan Trash (1)" }
        },
        new ShelfSpawnConfig
        {
            Name = "Middle Stands Fridge",
            ModuleName = "Module - Shop - N - Middle Stands (Clone)",
            ParentPath = "WALLS/RIGHT/Not Connected",
            AnchorPath = "Shop prop fridge",
            TargetLocalPos = new Vector3(-1.0964f, 0f, 1.9264f),
            TargetRotEuler = Vector3.zero,
            PropsToDisable = new string[] { "Shop prop fridge", "Paper3", "Broken Pile 2", "Shop Magazine Holder", "Museum café bottle 2", "Museum café bottle 5", "Museum café bottle 5 (1)", "Museum café bottle 6", "Shop Owner", "Shop Radio", "Candy Shelf", "Candy Shelf 2", "Shop prop tissues", "Shop prop coffee machine", "Shop prop cashiers shelf", "Shop Chair", "Shop prop slush", "Shop prop ketchup", "Shop prop mustard", "Shop prop hotdog machine", "Trashcan Trash", "Trashcan Trash (1)" }
        },
        new ShelfSpawnConfig
        {
            Name = "Attic Freezers",
            ModuleName = "Module - Shop - DE - Attic above diner (Clone)",
            ParentPath = "",
            FindAnchor = (mod, parent) => {
                // The "(1)" freezer is preferred only when it exists and its own activeSelf flag
                // is set; an inactive ancestor does not stop it being chosen.
                if (parent.Find("Shop Ice Cream Freezer (1)")?.gameObject.activeSelf == true) {
                    // Find is called a second time here instead of reusing the result from the
                    // check above.
                    return parent.Find("Shop Ice Cream Freezer (1)");
                }
                // This is the fallback when the "(1)" freezer is missing or switched off. It
                // returns null if the plain freezer is also absent.
                return parent.Find("Shop Ice Cream Freezer");
            },
            TargetLocalPos = new Vector3(-0.2f, 0f, -1.2f),
            TargetRotEuler = new Vector3(0f, 180f, 0f),
            OffsetRelativeToParent = false,
            RotateRelativeToParent = false,
            PropsToDisable = new string[] { "Shop Ice Cream Freezer", "Shop Ice Cream Freezer (1)" }
        },
        new ShelfSpawnConfig
        {
            Name = "Dead End Valuable Shelf",
            ModuleName = "Module - Shop - N - Dead End (Clone)",
            ParentPath = "PROPS/ITEM STANDS",
            AnchorPath = "valuable shelf",
            TargetLocalPos = new Vector3(-1.4745f, 0f, -0.6385f),
            TargetRotEuler = Vector3.zero,
            OffsetRelativeToParent = false,
            RotateRelativeToParent = false,
            NetworkPlaceholderOverride = ""
        },
        new ShelfSpawnConfig
        {
            Name = "Corner Extract Cashier",
            ModuleName = "Module - Shop - N - Corner Extract (Clone)",
            ParentPath = "WALLS/LEFT/Not Connected",
            AnchorPath = "Shop prop cashiers shelf (1)",
            TargetLocalPos = new Vector3(-1.3f, 0f, -0.4f),
            TargetRotEuler = new Vector3(0f, 180f, 0f),
            OffsetRelativeToParent = false,
            RotateRelativeToParent = false,
            PropsToDisable = new string[] { "Shop prop cashiers shelf (1)", "Shop cash register (2)", "Shop chair (1)", "Shop owner (1)", "Shop Magazine Holder - Empty (2)", "Cashiers desk (1)" }
        },
        new ShelfSpawnConfig
        {
            Name = "Middle Stands Mag Top",
            ModuleName = "Module - Shop - N - Middle Stands (Clone)",
            ParentPath = "WALLS/TOP/Not Connected",
            AnchorPath = "Shop Magazine Stand (1)",
            TargetLocalPos = new Vector3(-3.5511f, 0f, -1.0483f),
            TargetRotEuler = new Vector3(0f, 270f, 0f),
            PropsToDisable = new string[] { "Shop Magazine Stand (1)" }
        },
        new ShelfSpawnConfig
        {
            Name = "Middle Stands Mag Right",
            ModuleName = "Module - Shop - N - Middle Stands (Clone)",
            ParentPath = "WALLS/RIGHT/Not Connected",
            AnchorPath = "Shop Magazine Stand (1)",
            TargetLocalPos = Vector3.zero,
            TargetRotEuler = Vector3.zero,
            OffsetRelativeToParent = false,
            RotateRelativeToParent = false,
            PropsToDisable = new string[] { "Shop Magazine Stand (1)" }
        },
        new ShelfSpawnConfig
        {
            Name = "Center Extract Cashier",
            ModuleName = "Module - Shop - N - Center Extract (Clone)",
            ParentPath = "WALLS/LEFT/Not Connected",
            AnchorPath = "Shop prop cashiers shelf (1)",
            TargetLocalPos = new Vector3(-1.3f, 0f, -0.4f),
            TargetRotEuler = Vector3.zero,
            OffsetRelativeToParent = false,
            RotateRelativeToParent = false,
            PropsToDisable = new string[] { "Shop prop cashiers shelf (1)", "Shop cash register (2)", "Shop chair (1)", "Shop owner (1)", "Shop Magazine Holder - Empty (2)", "Cashiers desk (1)" }
        },
        new ShelfSpawnConfig
        {
            Name = "Corner Stands Freezer Candy",
            ModuleName = "Module - Shop - N - Corner Stands (Clone)",
            ParentPath = "WALLS/BOT/Not Connected",
            AnchorPath = "Shop Ice Cream Freezer",
            TargetLocalPos = new Vector3(0f, 0f, -1f),
            TargetRotEuler = new Vector3(0f, 90f, 0f),
            OffsetRelativeToParent = false,
            RotateRelativeToParent = false,
            PropsToDisable = new string[] { "Shop Ice Cream Freezer", "Candy Shelf 2", "Trashcan Trash" }
        },
        new ShelfSpawnConfig
        {
            Name = "Middle Stands Candy CCTV",
            ModuleName = "Module - Shop - N - Middle Stands (Clone)",
            ParentPath = "PROPS",
            CanSpawn = (mod) => mod.transform.Find("WALLS/LEFT/Not Connected")?.gameObject.activeInHierarchy == true,
            FindAnchor = (mod, parent) => {
                // Iterating a Transform yields only its direct children, not deeper descendants.
                foreach (Transform child in parent)
                {
                    // A name match alone is not enough, because several children can be called
                    // "Candy Shelf". Only the one within 0.1 units of the fixed local point is
                    // taken. For example, a shelf at (-6.96, 0, -4.35) is about 0.012 away and
                    // matches.
                    if (child.name == "Candy Shelf" && Vector3.Distance(child.localPosition, new Vector3(-6.954f, 0f, -4.356f)) < 0.1f) return child;
                }
                // A null result means no shelf sat at the expected spot.
                return null;
            },
            TargetLocalPos = new Vector3(-6.854f, 0f, -2.456f),
            TargetRotEuler = new Vector3(0f, 180f, 0f),
            RotateRelativeToParent = false,
            AfterSpawn = (mod, parent, anchor, spawned) => {
                // This entry has no PropsToDisable, so the anchor shelf is hidden here by hand.
                anchor.gameObject.SetActive(false);
                // Both checks run on each child, since they are separate ifs and not an else-if
                // chain.
                foreach (Transform child in parent)
                {
                    // The CCTV test uses world positions and a wide 5 unit radius around the
                    // anchor. The trash test on the next line uses local positions with a 0.1
                    // tolerance.
                    if (child.name == "cctv" && Vector3.Distance(anchor.position, child.position) < 5f) { child.gameObject.SetActive(false); }
                    // These are the same trash coordinates that the Middle Stands Soda entry
                    // checks, though that entry uses a 0.05 tolerance.
                    if (child.name == "Trashcan Trash" && Vector3.Distance(child.localPosition, new Vector3(-7.02f, 1.059f, -4.91f)) < 0.1f) { child.gameObject.SetActive(false); }
                }
            }
        },
        new ShelfSpawnConfig
        {
            Name = "Corner Stands Lamp Stand",
            ModuleName = "Module - Shop - N - Corner Stands (Clone)",
            ParentPath = "WALLS/TOP/Not Connected",
            FindAnchor = (mod, parent) => mod.transform.Find("LIGHTS/shop prop lamp2"),
            CanSpawn = (mod) => {
                // This CanSpawn has a side effect: it moves the button object before deciding, so
                // the move happens even when the result is false.
                var buttonTest = mod.transform.Find("Shop Shopkeeper WIP/buttontest");
                // The move is skipped when the object is missing.
                if (buttonTest != null) buttonTest.localPosition = new Vector3(2.6378f, -4.759f, -1.2556f);
                
                // This path starts at the module root under "ITEM STANDS", not under "PROPS".
                var valuableShelf = mod.transform.Find("ITEM STANDS/valuable shelf");
                // Spawning is allowed only when the valuable shelf exists within 0.1 units of this
                // local point. A missing shelf or one in another spot gives false.
                return valuableShelf != null && Vector3.Distance(valuableShelf.localPosition, new Vector3(-4.453f, 0f, 7.317f)) < 0.1f;
            },
            TargetLocalPos = new Vector3(0.906f, 0f, -1.166f),
            TargetRotEuler = new Vector3(0f, 270f, 0f),
            AfterSpawn = (mod, parent, anchor, spawned) => {
                // Props are looked up from the module root, not from the parent passed in.
                var propsDir = mod.transform.Find("PROPS");
                // Without a PROPS child, none of the clean-up or moves below happen.
                if (propsDir == null) return;
                
                // The chain is an else-if, so each child hits at most one branch. The hide
                // branches need both a name and a position match.
                foreach (Transform child in propsDir)
                {
                    // This box and the plain "Cardboard box" below share x and z and differ only
                    // in height (0.736 vs 0.274), so both are matched by their own y.
                    if (child.name == "Cardboard box (1)" && Vector3.Distance(child.localPosition, new Vector3(4.398f, 0.736f, 6.909f)) < 0.1f)
                    {
                        // Hides the upper box found at the matched position.
                        child.gameObject.SetActive(false);
                    }
                    else if (child.name == "Magazine Single" && Vector3.Distance(child.localPosition, new Vector3(3.9729f, 1.466f, 2.3937f)) < 0.1f)
                    {
                        // Hides only the magazine at this spot; other "Magazine Single" children
                        // stay visible.
                        child.gameObject.SetActive(false);
                    }
                    else if (child.name == "shop sign megaball" && Vector3.Distance(child.localPosition, new Vector3(4.294f, 0.862f, 2.186f)) < 0.1f)
                    {
                        // Hides only the sign at this spot.
                        child.gameObject.SetActive(false);
                    }
                    else if (child.name == "Cardboard box" && Vector3.Distance(child.localPosition, new Vector3(4.398f, 0.274f, 6.909f)) < 0.1f)
                    {
                        // Hides the lower box at the matched position.
                        child.gameObject.SetActive(false);
                    }
                    else if (child.name == "shop sign app" && Vector3.Distance(child.localPosition, new Vector3(3.938f, 0.864f, 5.259f)) < 0.1f)
                    {
                        // Hides only the app sign at this spot.
                        child.gameObject.SetActive(false);
                    }
                    else if (child.name == "Shop Cash register")
                    {
                        // There is no position check here, so every direct child with this name is
                        // moved to the same point.
                        child.localPosition = new Vector3(4.697f, 1.465f, 5.174f);
                    }
                    else if (child.name == "cashiers desk")
                    {
                        // As with the cash register, every "cashiers desk" child is moved
                        // regardless of where it started.
                        child.localPosition = new Vector3(5.0666f, 0f, 4.79f);
                    }
                }
            }
        },
        new ShelfSpawnConfig
        {
            Name = "Center Extract Soda Shelf",
            ModuleName = "Module - Shop - N - Center Extract (Clone)",
            ParentPath = "WALLS/BOT/Not Connected",
            AnchorPath = "Soda Shelf",
            TargetLocalPos = new Vector3(-3.882f, 0.045f, -6.7374f),
            TargetRotEuler = Vector3.zero,
            RotateRelativeToParent = false,
            PropsToDisable = new string[] { "Soda Shelf" },
            AfterSpawn = (mod, parent, anchor, spawned) => {
                // The name is looked up as a direct child of the module root; if it is absent, the
                // null-conditional skips the call.
                mod.transform.Find("Shop Magazine Stand")?.gameObject.SetActive(false);
            }
        },
        new ShelfSpawnConfig
        {
            Name = "Center Extract Valuable Upgrade",
            ModuleName = "Module - Shop - N - Center Extract (Clone)",
            ParentPath = "ITEM STANDS",
            AnchorPath = "valuable shelf",
            CanSpawn = (mod) => {
                // GameObject.Find searches the whole scene for an active object with this name, so
                // a Bunker module anywhere blocks this entry.
                if (GameObject.Find("Module - Shop - DE - Bunker (Clone)") != null) return false;
                // This group is looked up by name under the module root.
                var windowShop = mod.transform.Find("WALLS/TOP/Not Connected");
                // The TOP "Not Connected" group must exist, be active in the hierarchy, and hold a
                // direct child "Window Shop (1)".
                if (windowShop == null || !windowShop.gameObject.activeInHierarchy || windowShop.Find("Window Shop (1)") == null) return false;
                
                // The stand is looked up under the module root's "ITEM STANDS".
                var upgradeStand = mod.transform.Find("ITEM STANDS/Upgrade Stand");
                // Allows spawning when there is no stand, or when the stand is at least 0.01 from
                // the point this entry's AfterSpawn moves it to. Once moved, this check returns
                // false.
                return upgradeStand == null || Vector3.Distance(upgradeStand.localPosition, new Vector3(-3.386f, 0.026f, 6.199f)) >= 0.01f;
            },
            TargetLocalPos = Vector3.zero,
            TargetRotEuler = Vector3.zero,
            OffsetRelativeToParent = false,
            RotateRelativeToParent = false,
            PropsToDisable = new string[] { "valuable shelf" },
            AfterSpawn = (mod, parent, anchor, spawned) => {
                // Hides the desk under the module root's PROPS, if present.
                mod.transform.Find("PROPS/cashiers desk")?.gameObject.SetActive(false);
                // This looks under the parent passed in, while CanSpawn looked under "ITEM STANDS"
                // from the module root.
                var upgradeStand = parent.Find("Upgrade Stand");
                // Nothing is moved when the parent has no such child.
                if (upgradeStand != null) {
                    // This is the exact point both Center Extract CanSpawn checks compare against.
                    // After this assignment, those checks see the stand as already placed.
                    upgradeStand.localPosition = new Vector3(-3.386f, 0.026f, 6.199f);
                    // CanSpawn compares only position, so this rotation plays no part in the later
                    // checks.
                    upgradeStand.localRotation = Quaternion.Euler(0f, 135f, 0f);
                }
            }
        },
        new ShelfSpawnConfig
        {
            Name = "Center Extract Item Volume Cleanup",
            ModuleName = "Module - Shop - N - Center Extract (Clone)",
            ParentPath = "ITEM STANDS",
            AnchorPath = "valuable shelf (1)",
            CanSpawn = (mod) => {
                // Mirrors the Valuable Upgrade check, but looks at the LEFT wall group and "Window
                // Shop (2)".
                var windowShop = mod.transform.Find("WALLS/LEFT/Not Connected");
                // The group must exist, be active in the hierarchy, and hold a direct child
                // "Window Shop (2)".
                if (windowShop == null || !windowShop.gameObject.activeInHierarchy || windowShop.Find("Window Shop (2)") == null) return false;
                
                // The stand is looked up under the module root's "ITEM STANDS".
                var upgradeStand = mod.transform.Find("ITEM STANDS/Upgrade Stand");
                // Uses the same stand position test as the Valuable Upgrade entry. If that entry
                // has already moved the stand, this one reports false.
                return upgradeStand == null || Vector3.Distance(upgradeStand.localPosition, new Vector3(-3.386f, 0.026f, 6.199f)) >= 0.01f;
            },
            TargetLocalPos = new Vector3(-4.677f, 0f, -4.766f),
            TargetRotEuler = new Vector3(0f, 135f, 0f),
            PropsToDisable = new string[] { "valuable shelf (1)", "valuable shelf short (1)" },
            AfterSpawn = (mod, parent, anchor, spawned) => {
                // The short shelf may be null; both distance tests below check for that before
                // using it.
                var shortShelf = parent.Find("valuable shelf short (1)");
                // The result is an array that includes inactive objects, every descendant depth
                // and the parent itself. Destroying items does not change the collection being
                // looped over.
                foreach (var item in parent.GetComponentsInChildren<Transform>(true))
                {
                    // This is a case-sensitive substring match, so any name holding "Item Volume"
                    // qualifies.
                    if (item.name.Contains("Item Volume"))
                    {
                        // Distance is measured on the horizontal x/z plane in world space,
                        // ignoring height. For example, with the item at x=1.0, z=3.0 and the
                        // anchor at x=1.3, z=3.4, the distance is sqrt(0.09+0.16) = 0.5, which is
                        // not below 0.5, so the item is kept.
                        bool matchAnchor = anchor != null && Vector2.Distance(new Vector2(item.position.x, item.position.z), new Vector2(anchor.position.x, anchor.position.z)) < 0.5f;
                        // Uses the same horizontal test against the short shelf.
                        bool matchShortShelf = shortShelf != null && Vector2.Distance(new Vector2(item.position.x, item.position.z), new Vector2(shortShelf.position.x, shortShelf.position.z)) < 0.5f;
                        // Only volumes at or above the parent's world height are removed.
                        if ((matchAnchor || matchShortShelf) && item.position.y >= parent.position.y)
                        {
                            // DestroyImmediate removes the object at once, instead of at the end
                            // of the frame as Destroy does.
                            UnityEngine.Object.DestroyImmediate(item.gameObject);
                        }
                    }
                }
            }
        },
        new ShelfSpawnConfig
        {
            Name = "Car Service Fuel",
            ModuleName = "Module - Shop - DE - Car Service (Clone)",
            ParentPath = "",
            FindAnchor = (mod, parent) => {
                // Searches every descendant of the module, including inactive ones, and ignores
                // the parent argument.
                foreach (var t in mod.GetComponentsInChildren<Transform>(true))
                {
                    // Substring matching means longer names that contain this text also qualify.
                    // The first match in the array wins.
                    if (t.name.Contains("shop product fuel can (1)")) return t;
                }
                // Null means no fuel can was found anywhere in the module.
                return null;
            },
            GetSpawnPos = (parent, anchor) => parent.TransformPoint(new Vector3(anchor.localPosition.x, 0f, anchor.localPosition.z)),
            TargetRotEuler = new Vector3(0f, 270f, 0f),
            PartialPropsToDisable = new string[] { "Museum Storage Shelf", "Museum Storage Wall Machine", "Barrel (", "Gas Container", "shop product C red", "shop product car fluid", "shop product fuel can", "shop product wiper fluid" }
        },
        new ShelfSpawnConfig
        {
            Name = "Corner Stands Freezer 1",
            ModuleName = "Module - Shop - N - Corner Stands (Clone)",
            ParentPath = "WALLS/LEFT/Not Connected",
            AnchorPath = "Shop Ice Cream Freezer (1)",
            TargetLocalPos = new Vector3(-0.3f, 0f, 0.1f),
            TargetRotEuler = new Vector3(0f, 180f, 0f),
            OffsetRelativeToParent = false,
            RotateRelativeToParent = false,
            PropsToDisable = new string[] { "Shop Ice Cream Freezer (1)" },
            AfterSpawn = (mod, parent, anchor, spawned) => {
                // Lamps live under the module root's LIGHTS, not under the parent passed in.
                var lights = mod.transform.Find("LIGHTS");
                // Without LIGHTS, the lamp step is skipped, but the PROPS step still runs.
                if (lights != null) {
                    // Only direct children of LIGHTS are checked.
                    foreach (Transform child in lights) {
                        // Only the lamp within 0.1 units of this local point is hidden.
                        if (child.name == "shop prop lamp2 (1)" && Vector3.Distance(child.localPosition, new Vector3(-5.111f, 4f, 1.475f)) < 0.1f) child.gameObject.SetActive(false);
                    }
                }
                // PROPS is also taken from the module root.
                var props = mod.transform.Find("PROPS");
                // Without PROPS, the cable step is skipped.
                if (props != null) {
                    // Only direct children of PROPS are checked.
                    foreach (Transform child in props) {
                        // Only the cable within 0.1 units of this local point is hidden.
                        if (child.name == "shop prop cable thin" && Vector3.Distance(child.localPosition, new Vector3(-5.318f, 3.99f, -0.044f)) < 0.1f) child.gameObject.SetActive(false);
                    }
                }
            }
        },
        new ShelfSpawnConfig
        {
            Name = "Diner Counter",
            ModuleName = "Module - Shop - DE - Diner (Clone)",
            ParentPath = "",
            AnchorPath = "",
            NetworkPlaceholderOverride = "Diner Counter Shelf",
            TargetLocalPos = new Vector3(-1.86f, 0f, 2.435f),
            TargetRotEuler = new Vector3(0f, 180f, 0f),
            PropsToMove = new Dictionary<string, Vector3>
            {
                { "cashiers desk (2)", new Vector3(-0.82f, 0f, -3.764f) },
                { "Shop Chair (3)", new Vector3(0.537f, 0f, -5.176f) },
                { "Shop Chair (2)", new Vector3(0.546f, 0f, -3.802f) },
                { "Shop Chair (1)", new Vector3(0.623f, 0f, -2.446f) }
            },
            PartialPropsToDisable = new string[] { "Plate", "Ceramic Cup", "Cardboard box", "Shop prop hotdog machine", "Coffee Maker", "Shop prop coffee machine", "Beer Bottle", "Short Metal Cup", "Tall Metal Cup", "cashiers desk (1)" }
        },
        new ShelfSpawnConfig
        {
            Name = "Bunker Soda",
            ModuleName = "Module - Shop - DE - Bunker (Clone)",
            ParentPath = "",
            AnchorPath = "Soda Shelf",
            TargetLocalPos = new Vector3(0.11f, 0f, 1.421f),
            TargetRotEuler = Vector3.zero,
            OffsetRelativeToParent = false,
            RotateRelativeToParent = false,
            PropsToDisable = new string[] { "Soda Shelf" }
        },
        new ShelfSpawnConfig
        {
            Name = "Corner Extract Fridge",
            ModuleName = "Module - Shop - N - Corner Extract (Clone)",
            ParentPath = "WALLS/BOT/Not Connected",
            AnchorPath = "Shop prop fridge",
            TargetLocalPos = Vector3.zero,
            TargetRotEuler = new Vector3(0f, 180f, 0f),
            OffsetRelativeToParent = false,
            RotateRelativeToParent = false,
            PropsToDisable = new string[] { "Shop prop fridge" }
        },
        new ShelfSpawnConfig
        {
            Name = "Middle Stands Soda",
            ModuleName = "Module - Shop - N - Middle Stands (Clone)",
            ParentPath = "WALLS/BOT/Not Connected",
            AnchorPath = "",
            NetworkPlaceholderOverride = "",
            TargetLocalPos = new Vector3(-3.882f, 0.045f, -6.7374f),
            TargetRotEuler = new Vector3(0f, 90f, 0f),
            RotateRelativeToParent = false,
            PropsToDisable = new string[] { "Soda Shelf" },
            AfterSpawn = (mod, parent, anchor, spawned) => {
                // The clean-up is done under the module root's PROPS.
                var propsDir = mod.transform.Find("PROPS");
                // Without PROPS, nothing is hidden.
                if (propsDir == null) return;
                // Only direct children are checked, and each child hits at most one branch.
                foreach (Transform child in propsDir)
                {
                    // Same candy shelf and trash spots as the Candy CCTV entry, but the tolerance
                    // here is 0.05 instead of 0.1.
                    if (child.name == "Candy Shelf" && Vector3.Distance(child.localPosition, new Vector3(-6.954f, 0f, -4.356f)) < 0.05f) child.gameObject.SetActive(false);
                    else if (child.name == "Trashcan Trash" && Vector3.Distance(child.localPosition, new Vector3(-7.02f, 1.059f, -4.91f)) < 0.05f) child.gameObject.SetActive(false);
                }
            }
        },
        new ShelfSpawnConfig
        {
            Name = "Center Extract Plant",
            ModuleName = "Module - Shop - N - Center Extract (Clone)",
            ParentPath = "WALLS/RIGHT/Not Connected",
            FindAnchor = (mod, parent) => mod.transform.Find("WALLS/BOT/Connected/Plant 01"),
            TargetLocalPos = new Vector3(-1.0064f, 0f, -0.66f),
            TargetRotEuler = Vector3.zero,
            PropsToDisable = new string[] { "Shop prop mustard", "Shop prop ketchup", "Shop prop slush", "Shop prop tissues", "Paper3", "Broken Pile 2", "Shop prop hotdog machine", "Museum café bottle 2" },
            AfterSpawn = (mod, parent, anchor, spawned) => {
                // These lookups use the parent passed in, so they find only its direct children;
                // missing ones are skipped.
                parent.Find("Shop prop cashiers shelf (1)")?.gameObject.SetActive(false);
                // Also hidden, if the parent holds it.
                parent.Find("cashiers desk (1)")?.gameObject.SetActive(false);
                // Also hidden, if the parent holds it.
                parent.Find("Shop Magazine Holder")?.gameObject.SetActive(false);
            }
        }
    };
}
