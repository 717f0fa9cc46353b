/*
 * Builds the menu scene in code. The Services object carries ads, purchases and native dialogs,
 * and the dialogs get their unlock texts here. The camera gets glide targets, a final rotation and
 * the MenuCamIn entry path. MenuManager gets every page, button, label and model through its
 * fields. Pages are given their buttons in the shared grid, so each page's buttons take the next
 * grid places in the order the pages are built. Every page and popup starts inactive, apart from
 * the video panel, so what becomes visible is left to the menu scripts.
 */
using UnityEngine;

public static partial class Host
{
	// The services the menu creates and keeps across loads: ads, purchases, native dialogs and sharing.
	// A start in another scene has them too, as the game always has them from the menu.
	static void Services()
	{
		// Build calls this only while AdsManager.myScript is null, so a later load does not add a
		// second set of services.
		GameObject s = Make("Services");
		s.AddComponent<AdsManager>();
		s.AddComponent<BtnAct_AdsRelated>();
		s.AddComponent<InAppPurchaseManager>();
		NativePopUp n = s.AddComponent<NativePopUp>();
		n.UnlockLevelsTitle = "Unlock all levels";
		n.UnlockLevelsContent = "Unlock every shark and island?";
		n.UnlockGunsTitle = "Unlock all sharks";
		n.UnlockGunsContent = "Unlock every shark?";
	}

	static UIparent MenuPage(MenuManager m, string name, bool active, params string[] buttons)
	{
		UIparent page = Page(name, active);
		foreach (string b in buttons) Button(b, page.transform);
		// Only objects made by Button carry MoveUIBase, so ButtonAnims gets exactly this page's
		// grid buttons; a page built with no button names gets an empty array.
		page.gameObject.AddComponent<ButtonAnims>()._buttons = page.GetComponentsInChildren<MoveUIBase>();
		return page;
	}

	static void Menu()
	{
		// The camera starts on InitialPosi at (0, 2, -10). The store target is 8 to the right and
		// the theme target 8 to the left; the glide test checks that the camera returns within 1
		// of InitialPosi.
		Camera cam = MainCamera(0, 2, -10);
		CameraEffect glide = cam.gameObject.AddComponent<CameraEffect>();
		glide._initialPosi = Make("InitialPosi", null, 0, 2, -10).transform;
		glide._storePosi = Make("StorePosi", null, 8, 2, -10).transform;
		glide._themePosi = Make("ThemePosi", null, -8, 2, -10).transform;
		Transform end = Make("EndCameraRotation").transform;
		end.eulerAngles = new Vector3(10, 5, 0);
		cam.gameObject.AddComponent<CameraMenu>()._endCameraRotation = end;
		// The entry path comes down from (0, 12, -30) and ends on the camera's starting point.
		iTweenPath path = Make("MenuCamIn").AddComponent<iTweenPath>();
		path.pathName = "MenuCamIn";
		path.nodes.AddRange(new[] { new Vector3(0, 12, -30), new Vector3(4, 6, -20), new Vector3(0, 2, -10) });
		Picture("Background", null, 0, 0, 1280, 800).gameObject.AddComponent<FullScreenGui>();

		MenuManager m = Make("MenuManager").AddComponent<MenuManager>();
		m._mainCamera = cam.gameObject;
		m._menuPage = MenuPage(m, "MenuPage", false, "Btn_Play", "Btn_Store", "Btn_Settings");
		m._settingsPage = MenuPage(m, "SettingsPage", false, "Btn_HomeMenu", "Btn_fb", "Btn_fbmsg", "Btn_Twt", "Btn_WhatsApp", "Btn_Promo", "Btn_MoreGames");
		// Rate and Share are UI Buttons, so Tap invokes their listeners, which call
		// NativePopUp.myScript directly, instead of simulating a touch.
		UIButton("Btn_Rate", m._settingsPage.transform, () => NativePopUp.myScript.Show_Rate1());
		UIButton("Btn_Share", m._settingsPage.transform, () => NativePopUp.myScript.Show_Share());
		m._storePage = MenuPage(m, "StorePage", false, "Btn_HomeMenu", "Btn_Ads", "Btn_BuyAll");
		// The store test expects Btn_BuyAll to be inactive once every shark is bought and five
		// islands are unlocked.
		m._storePage.transform.Find("Btn_BuyAll").gameObject.AddComponent<HideWhenUnlocked>();
		UIButton("Btn_UnlockSharks", m._storePage.transform, () => NativePopUp.myScript.UnLockAllGuns());
		UIButton("Btn_UnlockLevels", m._storePage.transform, () => NativePopUp.myScript.UnLockAllLevels());
		m.Btn_VideoInStore = UIButton("Btn_VideoInStore", null, () => m.WatchVideo(0)).gameObject;
		m._playGame = MenuPage(m, "ThemePage", false, "Btn_Surface", "Btn_UnderWater", "Btn_BackMenuTheme");
		m._sharkSelection = MenuPage(m, "SharkSelectionPage", false, "Btn_BackTheme", "Btn_PrevShark", "Btn_NextShark", "Btn_SelectShark");
		m._prevBtn = m._sharkSelection.transform.Find("Btn_PrevShark").gameObject;
		m._nextBtn = m._sharkSelection.transform.Find("Btn_NextShark").gameObject;
		m._sharkDisplay = MenuPage(m, "SharkDisplayPage", false);
		m._shark1 = MenuPage(m, "Shark1Page", false);
		m._shark2 = MenuPage(m, "Shark2Page", false, "Btn_buy2");
		m._shark3 = MenuPage(m, "Shark3Page", false, "Btn_buy3");
		m._shark4 = MenuPage(m, "Shark4Page", false, "Btn_buy4");
		m._shark5 = MenuPage(m, "Shark5Page", false, "Btn_buy5");
		// Index i covers sharks 2 to 5, and prices are 5000 × (i + 1): shark 2 costs 5000 and
		// shark 3 costs 10000. With 6000 cash, buying shark 2 leaves the 1000 the buying test
		// expects.
		UIparent[] sharkPages = { m._shark2, m._shark3, m._shark4, m._shark5 };
		GUITexture[] buys = new GUITexture[4], bubbles = new GUITexture[4];
		GUIText[] prices = new GUIText[4];
		for (int i = 0; i < 4; i++)
		{
			buys[i] = sharkPages[i].transform.Find("Btn_buy" + (i + 2)).GetComponent<GUITexture>();
			prices[i] = Label("Shark" + (i + 2) + "Price", sharkPages[i].transform, (5000 * (i + 1)).ToString());
			bubbles[i] = Picture("Shark" + (i + 2) + "Bubble", sharkPages[i].transform, 0.7f, 0.6f);
		}
		m.buy1 = buys[0]; m.buy2 = buys[1]; m.buy3 = buys[2]; m.buy4 = buys[3];
		m._shark2Price = prices[0]; m._shark3Price = prices[1]; m._shark4Price = prices[2]; m._shark5Price = prices[3];
		m._shark2Bubble = bubbles[0]; m._shark3Bubble = bubbles[1]; m._shark4Bubble = bubbles[2]; m._shark5Bubble = bubbles[3];

		m._cashText = Label("CashText", null);
		m._lock = Picture("Lock", null, 0.5f, 0.5f);
		// The lock starts hidden; choosing a locked shark is expected to enable it.
		m._lock.enabled = false;
		m._sharkBougt = Picture("SharkBought", null, 0.5f, 0.7f);
		m._notEnoughMoney = Picture("NotEnoughMoney", null, 0.5f, 0.7f);
		m._menuTitle = Picture("MenuTitle", null, 0.2f, 0.9f);
		m._menuBubble = Picture("MenuBubble", null, 0.5f, 0.5f);
		m._bubblePanel = Make("BubblePanel", null, 0, 2, 0);
		m._bubblePanel.AddComponent<Renderer>();
		m._underWaterShark = Make("UnderWaterShark", null, -63, 0, 5);
		// All five shark models stand at the same point, each with a Teeth child, and
		// _sharkVisible holds the same array, not a copy.
		m._skarkPlayer = new GameObject[5];
		m._sharkTeeth = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			m._skarkPlayer[i] = Make("Shark" + (i + 1), null, -63, 0, 5);
			m._skarkPlayer[i].AddComponent<Renderer>();
			m._sharkTeeth[i] = Make("Shark" + (i + 1) + "Teeth", m._skarkPlayer[i].transform);
		}
		m._sharkVisible = m._skarkPlayer;

		// Both popups start inactive; the offer's buy button hides itself once everything is
		// unlocked.
		m.mg_showSharkBuy = Make("SharkOfferPopUp", active: false);
		m.mscript_checkSharks = Button("Btn_BuyShark", m.mg_showSharkBuy.transform).gameObject.AddComponent<HideWhenUnlocked>();
		Button("Btn_noShark", m.mg_showSharkBuy.transform);
		m.mg_showRateMe = Make("RateMenuPopUp", active: false);
		Button("Btn_RateYesMenu", m.mg_showRateMe.transform);
		Button("Btn_RateNoMenu", m.mg_showRateMe.transform);
		m.Panel_BuyShark2 = Make("Panel_BuyShark2", null, 1500);
		m.Text_5Video = Make("Text_5Video", m.Panel_BuyShark2.transform).AddComponent<UnityEngine.UI.Text>();
		// The video button starts inactive, and Tap ignores an inactive Button, so tapping it does
		// nothing until something activates it.
		m.Btn_Video = UIButton("Btn_Video", m.Panel_BuyShark2.transform, () => m.WatchVideo(0)).gameObject;
		m.Btn_Video.SetActive(false);
	}
}
