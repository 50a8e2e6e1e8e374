/*
 * Builds the level map scene in code: a canvas, a scroll area whose content is a 92-unit-tall map,
 * one icon per level up to GameConstants.TOTAL_LEVELS, the bookworm avatar with each costume's big
 * and small sprites, animated decorations, the back button and a paid version popup. Each level
 * icon gets its number, its star and locked sprites, and a click routed to
 * LevelIconController.OnClick. LevelMapController receives the scroll objects, the librarian
 * label, the overlay and the popup.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Kit;

public static partial class Scenes
{
	/// <summary>
	/// The level map: 50 icons on a map taller than the view (level 1 at the bottom), the bookworm
	/// avatar, decorations that animate in view, the back button and the paid version popup.
	/// </summary>
	static void LevelMapScene()
	{
		Singletons();
		GameObject cam = MainCamera();
		GameObject canvasObj = Obj("Canvas");
		((RectTransform)canvasObj.transform).sizeDelta = new Vector2(15.36f, 20.48f);
		// The camera script gets the Canvas component, which sits on an object sized 15.36 by
		// 20.48, the same as the scroll area.
		Add<CameraScript>(cam).canvas = Add<Canvas>(canvasObj);

		LevelMapController map = Add<LevelMapController>(Obj("LevelMap"));
		map.scrollableArea = Obj("ScrollArea", canvasObj.transform);
		((RectTransform)map.scrollableArea.transform).sizeDelta = new Vector2(15.36f, 20.48f);
		float height = 92;
		// 92 / 2 - 10.24 = 35.76. A 92-tall map centered there spans -10.24 to 81.76, so its lower
		// edge meets the lower edge of the 20.48-tall scroll area.
		map.scrollableObject = Obj("Map", map.scrollableArea.transform, 0, height / 2 - 10.24f);
		((RectTransform)map.scrollableObject.transform).sizeDelta = new Vector2(15.36f, height);
		Add<ScrollRect>(map.scrollableArea).content = (RectTransform)map.scrollableObject.transform;
		Transform content = map.scrollableObject.transform;

		Sprite zero = Art("level_icon_0", 150, 150), one = Art("level_icon_1", 150, 150), two = Art("level_icon_2", 150, 150);
		Sprite three = Art("level_icon_3", 150, 150), locked = Art("level_icon_locked", 150, 150);
		// x positions repeat every eight levels, so level 9 is back at x 0 and level 11 at x 4.
		float[] path = { 0, 2.5f, 4, 2.5f, 0, -2.5f, -4, -2.5f };
		for (int n = 1; n <= GameConstants.TOTAL_LEVELS; n++) {
			// Levels climb 1.8 apart from y -44: level 1 sits at -44 and level 50 at 44.2, inside
			// the map's half height of 46.
			GameObject icon = Obj("Level" + n, content, path[(n - 1) % path.Length], -44 + (n - 1) * 1.8f);
			// Every icon starts on the zero-star sprite; the controller holds the star and locked
			// sprites to swap in.
			Add<Image>(icon).sprite = zero;
			Add<BoxCollider2D>(icon).size = new Vector2(1.5f, 1.5f);
			Label(icon.transform, "LevelNumber", "");
			LevelIconController level = Add<LevelIconController>(icon);
			level.levelNumber = n;
			level.oneStar = one;
			level.twoStar = two;
			level.threeStar = three;
			level.disabled = locked;
			Add<Button>(icon).onClick.AddListener(level.OnClick);
		}

		// Starts at (0, -44), level 1's spot, at z -1.
		BookwormAnimationScript worm = Add<BookwormAnimationScript>(Obj("Bookworm", content, 0, -44, -1));
		// The avatar shows the default bookworm until the script sets the selected one's sprites.
		worm.bookwormBig = Add<Image>(worm.gameObject).sprite = Art("map_bookworm_big", 120, 120);
		worm.bookwormSmall = Art("map_bookworm_small", 100, 100);
		worm.invisibleBig = Art("map_invisible_big", 120, 120); worm.invisibleSmall = Art("map_invisible_small", 100, 100);
		worm.frankensteinBig = Art("map_frankenstein_big", 120, 120); worm.frankensteinSmall = Art("map_frankenstein_small", 100, 100);
		worm.draculaBig = Art("map_dracula_big", 120, 120); worm.draculaSmall = Art("map_dracula_small", 100, 100);
		worm.pirateBig = Art("map_pirate_big", 120, 120); worm.pirateSmall = Art("map_pirate_small", 100, 100);
		worm.merlinBig = Art("map_merlin_big", 120, 120); worm.merlinSmall = Art("map_merlin_small", 100, 100);
		worm.mermaidBig = Art("map_mermaid_big", 120, 120); worm.mermaidSmall = Art("map_mermaid_small", 100, 100);
		worm.redRidingHoodBig = Art("map_red_riding_hood_big", 120, 120); worm.redRidingHoodSmall = Art("map_red_riding_hood_small", 100, 100);
		worm.repunzelBig = Art("map_rapunzel_big", 120, 120); worm.repunzelSmall = Art("map_rapunzel_small", 100, 100);

		// Decorations along the map: one alone, and a flock that starts and stops together.
		Add<AnimObjectsController>(Decoration(content, "Butterfly", -5, -40));
		Add<AnimObjectsController>(Decoration(content, "Windmill", 5, 10));
		DistributedAnimObject birds = Add<DistributedAnimObject>(Decoration(content, "Birds", -5, -30));
		birds.Objects = new List<GameObject> { Decoration(birds.transform, "Bird1", 1, 0.5f), Decoration(birds.transform, "Bird2", 2, 0) };

		map.librarianModeIcon = Label(canvasObj.transform, "LibrarianModeIcon", "Librarian Mode", 4, 9.5f).gameObject;
		// Hidden until the controller shows it.
		map.librarianModeIcon.SetActive(false);
		Add<BackButtonController>(Btn(canvasObj.transform, "Back", "Back", map.DisplayTitleScreen).gameObject);

		// The overlay sits at z -6, and the popup at -6.5, parked at y -30 below the view.
		map.overlay = Sprite(null, "Overlay", 0, 0, -6).gameObject;
		map.overlay.SetActive(false);
		GameObject overlayPrefab = Prefab("PopupOverlay");
		Add<SpriteRenderer>(overlayPrefab);
		GameObject popup = Obj("PaidVersionPopup", null, 0, -30, -6.5f);
		Add<SpriteRenderer>(popup).sprite = Art("paid_version_popup", 1200, 1200);
		UIPaidVersionPopup paid = Add<UIPaidVersionPopup>(popup);
		paid.overlayPrefab = overlayPrefab;
		GameObject buy = Btn(popup.transform, "Buy", "Buy", paid.openFullVersionUrl, 0, -2).gameObject;
		// The order is message, Buy, Close. Close goes through the map controller's hidePopup
		// rather than the popup's own.
		paid.allChildren = new[] { Label(popup.transform, "Message", PaidVersionMessage, 0, 1.5f).gameObject, buy, Btn(popup.transform, "Close", "Close", map.hidePopup, 3.5f, 3.5f).gameObject };
		map.paidVersionPopup = popup;
	}

	/// <summary>A decoration whose Animator plays while it is in view.</summary>
	static GameObject Decoration(Transform parent, string name, float x, float y)
	{
		GameObject go = Sprite(parent, name, x, y).gameObject;
		Anim(go, "Idle", new string[0], "Start", "Play", "Stop", "Idle");
		return go;
	}
}
