/*
 * Plays the game through Host commands and checks scenes, GameManager fields, object placement and
 * printed output. The constructor points the console at a StringWriter, resets consent and
 * restarts the game at MainMenu. Play feeds commands to Host.Do and returns what was printed in
 * between. The route constants chain the taps a player makes, so a test can reach a later scene.
 * GameManager, InAppController and AppStore are static and keep their values across tests, so the
 * store test restores its changes in a finally block.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is shared, so the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job of the game played from the main menu through the host, as a player would.
/// </summary>
public class JobTests
{
	/// <summary>
	/// The loading screen waits one second, so 1.2 s leaves room for that and for the frame that
	/// ends the load.
	/// </summary>
	const string ToChooser = "tap play; wait 1.2";
	const string ToCandyColor = ToChooser + "; tap meloncandy; wait 1.2";
	/// <summary>
	/// Each route extends the one before with that scene's taps; the 2.8 s waits cover going
	/// through the loading screen to the next recipe scene.
	/// </summary>
	const string ToCandyStick = ToCandyColor + "; tap shap_cg 1-Round; tap Gcolor g; tap redcolor r; tap whitecolor w; tap freez f; tap next; wait 2.8";
	const string ToCandyFreezn = ToCandyStick + "; tap stick_cg 2; tap next; wait 2.8";
	const string ToCandyPaint = ToCandyFreezn + "; tap next; wait 2.8";
	const string ToCandyEat = ToCandyPaint + "; tap eat; wait 1.6";
	const string ToCupcake = ToChooser + "; tap meloncake; wait 1.2";
	const string ToCupEat = ToCupcake + "; tap next; wait 2.8; tap cup_cg c5; tap eat5; wait 1.6";
	const string ToMixing = ToChooser + "; tap melonslice; wait 1.2";
	const string ToSliceShape = ToMixing + "; tap next; wait 2.8";
	const string ToSlice = ToSliceShape + "; tap next1; wait 2.8";

	/// <summary>
	/// Collects all console output, Debug.Log included.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public JobTests()
	{
		// xUnit builds a new instance for each test, so every test starts with an empty writer and
		// a freshly started game.
		Console.SetOut(output);
		// The status is static, and an earlier test may have granted or revoked it; resetting it
		// makes MainMenu ask again.
		MoPubAndroid.CurrentConsentStatus = MoPubBase.Consent.Status.Unknown;
		// Clears objects, tweens and coroutines and builds MainMenu; GameManager and the purchase
		// state keep their values.
		Host.Start();
	}

	// Plays the commands, split by "; ", and gives back what the game printed since the last call.
	string Play(string commands)
	{
		// The separator is "; " because single commands hold spaces.
		foreach (string command in commands.Split("; ", StringSplitOptions.RemoveEmptyEntries))
			Host.Do(command);
		string printed = output.ToString();
		// Emptying the builder makes the next call return only what is printed after this one.
		output.GetStringBuilder().Clear();
		return printed;
	}

	/// <summary>
	/// Lookup finds inactive objects too, so a null result means the object is gone, not just
	/// hidden.
	/// </summary>
	static GameObject Find(string name) => Engine.Lookup(name);

	/// <summary>
	/// Throws NullReferenceException when the object or its tk2dSprite is missing.
	/// </summary>
	static string Sprite(string name) => Find(name).GetComponent<tk2dSprite>().CurrentSprite.name;

	static void At(float x, float y, string name)
	{
		Vector3 p = Find(name).transform.position;
		// Compared to three decimal places, so -5.5 and -5.4996 count as equal.
		Assert.Equal(x, p.x, 3);
		Assert.Equal(y, p.y, 3);
	}

	/// <summary>
	/// Hidden objects are built at scale 0; 1 on x means a script has shown it.
	/// </summary>
	static void Shown(string name) => Assert.Equal(1, Find(name).transform.localScale.x);

	[Fact]
	public void MainMenuAsksConsentShowsTheBannerAndKeepsTheMusic()
	{
		// A tenth of a second of frames is enough for MainMenu's Start to ask for consent and the
		// banner.
		string printed = Play("wait 0.1");
		Assert.Contains("consent dialog shown", printed);
		Assert.Contains("banner requested", printed);
		Assert.Contains("banner shown", printed);
		var sound = Find("sound");
		Assert.True(sound.GetComponent<AudioSource>().isPlaying);
		// Two scene loads later the same music object is found, so it survives loads.
		Play(ToCandyColor);
		Assert.Same(sound, GameObject.Find("sound"));
	}

	[Fact]
	public void RevokeButtonShowsOnlyWhileConsentIsGiven()
	{
		Play("wait 0.1");
		// The revoke button is inactive while consent is Unknown.
		Assert.False(Find("revokeConsent").activeSelf);
		Play("consent");
		Assert.True(Find("revokeConsent").activeSelf);
		Play("tap gdpr; wait 0.1");
		Assert.Equal(MoPubBase.Consent.Status.Denied, MoPubAndroid.CurrentConsentStatus);
		Assert.False(Find("revokeConsent").activeSelf);
	}

	[Fact]
	public void StoreAnswersUnpaidSoAdsStayUntilTheRemovalIsPaid()
	{
		// With nothing in Paid, neither the purchase nor the restore grants anything.
		Play("tap _remove; tap _restore");
		Assert.False(InAppController.Instance.adsRemoved);
		// Paid is static, so the finally block empties it and resets adsRemoved for later tests.
		AppStore.Paid.Add("remove_ads");
		try
		{
			Assert.Contains("banner hidden", Play("tap _restore"));
			// Clearing the flag lets the purchase path be checked apart from the restore.
			InAppController.Instance.adsRemoved = false;
			Assert.Contains("banner hidden", Play("tap _remove"));
			// Back on MainMenu with ads removed, no banner is requested or shown.
			string printed = Play(ToChooser + "; escape; wait 0.1");
			Assert.Equal("MainMenu", Host.Scene);
			Assert.DoesNotContain("banner requested", printed);
			Assert.DoesNotContain("banner shown", printed);
		}
		finally
		{
			AppStore.Paid.Clear();
			InAppController.Instance.adsRemoved = false;
		}
	}

	[Fact]
	public void LinksOpenTheirAddresses()
	{
		// moregames and privacy are MainMenu buttons; ratebtn is on LastScene1, loaded directly
		// after the slice route.
		string printed = Play("tap moregames; tap privacy; " + ToSlice + "; load LastScene1; tap ratebtn");
		Assert.Contains("OpenURL https://play.google.com/store/apps/dev?id=", printed);
		Assert.Contains("OpenURL http://mimetra.com/PRIVACY%20POLICY-kiddy-kitchens.html", printed);
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", printed);
	}

	[Fact]
	public void PlayGoesThroughTheLoadingScreenToTheChooser()
	{
		// One tap sets level 1, and the frame after it ends on the loading screen.
		Play("tap play");
		Assert.Equal(1, GameManager.Instance.level);
		Assert.Equal("LoadingScreen 1", Host.Scene);
		Play("wait 1.2");
		Assert.Equal("Scene1", Host.Scene);
	}

	[Fact]
	public void LoadingScreenOpensTheSceneOfEachLevel()
	{
		// Same table as LoadingScreen's; null levels are skipped.
		string[] scenes = { null, "Scene1", "cupcake1", "candy_color", "watermelon_slice mixing", "candy_stick", null, "candy_freezn", "candypaint", null, "cuptoping", null, null, "watermelon_slice", "slice" };
		for (int level = 1; level < scenes.Length; level++)
		{
			if (scenes[level] == null)
				continue;
			GameManager.Instance.level = level;
			// 0.5 s is 30 frames, short of the loading screen's second, so it has not moved yet;
			// the further 0.6 s makes 1.1 s in all.
			Play("load LoadingScreen 1; wait 0.5");
			Assert.Equal("LoadingScreen 1", Host.Scene);
			Play("wait 0.6");
			Assert.Equal(scenes[level], Host.Scene);
		}
	}

	[Fact]
	public void ChooserClearsEarlierChoicesAndOpensEachRecipe()
	{
		GameManager.Instance.candy = "old";
		GameManager.Instance.stick = "old";
		Play(ToChooser);
		// Opening the chooser clears the names carried from an earlier game.
		Assert.Null(GameManager.Instance.candy);
		Assert.Null(GameManager.Instance.stick);
		foreach (var (button, level, scene) in new[] { ("meloncake", 2, "cupcake1"), ("meloncandy", 3, "candy_color"), ("melonslice", 4, "watermelon_slice mixing") })
		{
			Play("tap " + button);
			Assert.Equal(level, GameManager.Instance.level);
			Play("wait 1.2");
			Assert.Equal(scene, Host.Scene);
			// Escape from each recipe scene returns to Scene1 for the next button.
			Play("escape");
		}
	}

	[Fact]
	public void ArrowsPageTheStripOnlyFromARestSpot()
	{
		Play(ToChooser);
		// The strip starts at 0.5 as built; left at that end, and right at -11.6, leave it where
		// it is.
		foreach (var (arrow, x) in new[] { ("left", 0.5f), ("right", -5.5f), ("right", -11.6f), ("right", -11.6f), ("left", -5.5f), ("left", 0.5f) })
		{
			Play("tap " + arrow + "arrow; wait 0.3");
			At(x, 0, "move");
		}
		// The second tap, 0.1 s into the first slide, starts no further step, so the strip stops
		// at -5.5.
		Play("tap rightarrow; wait 0.1; tap rightarrow; wait 0.3");
		At(-5.5f, 0, "move");
	}

	[Fact]
	public void EscapeGoesBackFromEveryScene()
	{
		foreach (var (from, to) in new[] { ("Scene1", "MainMenu"), ("candy_color", "Scene1"), ("candy_stick", "candy_color"), ("candy_freezn", "candy_stick"), ("candypaint", "candy_freezn"), ("candyeat", "candypaint"), ("cupcake1", "Scene1"), ("cuptoping", "cupcake1"), ("cupeat", "cuptoping"), ("watermelon_slice mixing", "Scene1"), ("watermelon_slice", "watermelon_slice mixing"), ("slice", "watermelon_slice"), ("LastScene1", "slice") })
		{
			// The 0.1 s lets the loaded scene's Start run before Escape is pressed.
			Play("load " + from + "; wait 0.1; escape");
			Assert.Equal(to, Host.Scene);
			// Held across the load, the key still goes back one scene only.
			Play("load " + from + "; wait 0.1; escape 3");
			Assert.Equal(to, Host.Scene);
		}
	}

	[Fact]
	public void CandyDesignStoresTheShapeAndLayers()
	{
		Play(ToCandyColor + "; tap shap_cg 1-Round; tap Gcolor g; tap redcolor r; tap whitecolor w; tap freez f");
		// sh is built hidden; the shape tap shows it and sets its sprite.
		Shown("sh");
		Assert.Equal("1-Round", Sprite("sh"));
		Assert.True(Find("sp2").GetComponent<ParticleSystem>().isPlaying);
		var gm = GameManager.Instance;
		Assert.Equal(new[] { "1-Round", "g", "r", "w", "f" }, new[] { gm.candy, gm.candygreen, gm.candyred, gm.candywhite, gm.candyfreez });
		// With the round shape the white layer stays at the origin; the heart test shows it moved.
		At(0, 0, "swhite");
		Play("tap next; wait 1.6");
		// Level 5 is candy_stick in the loading screen's table.
		Assert.Equal(5, gm.level);
	}

	[Fact]
	public void CandyStickRebuildsTheCandyAndStoresTheStick()
	{
		Play(ToCandyStick);
		Assert.Equal("candy_stick", Host.Scene);
		// The new scene's sprites come from the names the earlier scene stored in GameManager.
		Assert.Equal(new[] { "1-Round", "g", "r", "w", "f" }, new[] { "sh", "sgreen", "redcolor", "swhite", "freez" }.Select(Sprite));
		Play("tap stick_cg 2");
		Shown("s");
		At(-0.06772147f, -1.33f, "s");
		Assert.Equal("2", GameManager.Instance.stick);
		Play("tap next; wait 2.8");
		Assert.Equal("candy_freezn", Host.Scene);
	}

	[Fact]
	public void CandyFreezingRebuildsCandyAndStick()
	{
		Play(ToCandyFreezn);
		Assert.Equal("2", Sprite("s"));
		Assert.Equal("f", Sprite("freez"));
		// After frd and cdf, the frost objects f3 and f4 are shown; stick 4 moves the stick and
		// replaces the stored name.
		Play("tap stick_cg 4; tap frd; tap cdf");
		At(-0.08f, -1.63f, "s");
		Assert.Equal("4", GameManager.Instance.stick);
		Shown("f3");
		Shown("f4");
		Play("tap down");
		// After down, f3 is destroyed.
		Assert.Null(Find("f3"));
		Play("tap next; wait 1.6");
		// Level 8 is candypaint.
		Assert.Equal(8, GameManager.Instance.level);
	}

	[Fact]
	public void CandyToppingSlidesItsPanelsAndGoesOn()
	{
		Play(ToCandyPaint);
		Assert.Equal("candypaint", Host.Scene);
		Assert.Equal("2", Sprite("s"));
		Play("tap paint; tap icon; tap pin; wait 0.6");
		// After 0.6 s the paint panel has slid to x 7 and the icons panel to x 6.
		At(7, 0, "paint");
		At(6, 0, "icons");
		Shown("p1");
		Play("tap next; wait 1.6");
		Assert.Equal("watermelon_slice", Host.Scene);
	}

	[Fact]
	public void CandyFinishRaisesTheCarriedCandyAndEachExitDropsIt()
	{
		// Each exit is played from a fresh start; replay stays on candyeat.
		foreach (var (exit, scene) in new[] { ("tap replay", "candyeat"), ("tap next; wait 0.4", "Scene1"), ("tap next1; wait 1.6", "Scene1"), ("tap hbtn", "MainMenu"), ("escape", "candypaint") })
		{
			Host.Start();
			string printed = Play(ToCandyEat + "; wait 0.1; tap ratebtn");
			Assert.Equal("candyeat", Host.Scene);
			// The candy kept from candypaint has its freez layer raised to sorting order 7.
			Assert.Equal(7, Find("freez").GetComponent<tk2dSprite>().SortingOrder);
			Assert.True(GameManager.Instance.b_isRateCall);
			Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", printed);
			var candy = Find("sh");
			var freez = Find("freez");
			Play(exit + "; wait 0.1");
			Assert.Equal(scene, Host.Scene);
			// Only replay keeps the same candy objects; every other exit, escape back to
			// candypaint included, leaves other objects or none under those names.
			Assert.Equal(scene == "candyeat", Find("sh") == candy && Find("freez") == freez);
		}
	}

	[Fact]
	public void CupcakeBatterSwapsBowlAndBlenderAndMakesIngredientsDraggable()
	{
		Play(ToCupcake + "; tap bowl_bar bf1; tap bowl_cg b1; wait 4");
		Assert.Equal(("b1", "bf1"), (GameManager.Instance.bowl_color, GameManager.Instance.bowl_front));
		Assert.Equal(("b1", "bf1"), (Sprite("bowl"), Sprite("bowl_front")));
		Assert.False(Find("bowl_bar").activeSelf);
		// egg_rect stops at x 2.57 here, against 2.4 in the slice mixing scene.
		At(2.57f, -1.82f, "egg_rect");
		Shown("finger");
		var drag = Find("blender1").GetComponent<cakeDrag>();
		Play("tap blender_btn; tap blender_cg bl2; wait 2");
		Assert.Equal("bl2", Sprite("blender1"));
		At(1.69f, 0, "blender1");
		// A new blender sprite brings a new cakeDrag component, not the one read before.
		Assert.NotSame(drag, Find("blender1").GetComponent<cakeDrag>());
		// After flour_drage, dragging flour_rect moves it to (3, 3); after eg and 4.1 s the egg
		// animator plays and egg_layer is shown.
		Play("tap flour_drage; drag flour_rect 3 3; tap eg; wait 4.1");
		At(3, 3, "flour_rect");
		Assert.True(Find("egg0").GetComponent<tk2dSpriteAnimator>().Playing);
		Shown("egg_layer");
		Play("tap next; wait 2.8");
		Assert.Equal("cuptoping", Host.Scene);
	}

	[Fact]
	public void CupcakeToppingShowsAndStoresTheChoices()
	{
		// Sprinkless is sent the int 2, which ends as sprinkle; after AutoScroll and 2.6 s, panel
		// P has scrolled to its end.
		Play(ToCupcake + "; tap next; wait 2.8; tap cup_cg c5; tap cup_bar k; tap iccream_cg cr; tap sprinkle_cg sp1; tap Sprinkless 2; tap sf; tap AutoScroll; wait 2.6");
		Assert.Equal(("c5", "k", "cr", "sp1"), (Sprite("cup"), Sprite("cup1"), Sprite("cream"), Sprite("sp")));
		Shown("cup");
		Assert.Equal(0, Find("c1").transform.localScale.x);
		Assert.Equal(2, GameManager.Instance.sprinkle);
		Shown("f2");
		Assert.Equal(1, Find("P").GetComponent<UnityEngine.UI.ScrollRect>().horizontalNormalizedPosition);
		// After nof and creff, f2 is hidden again and the cream is shown.
		Play("tap nof; tap creff; wait 0.6");
		Assert.Equal(0, Find("f2").transform.localScale.x);
		Shown("cream");
		Play("tap eat5; wait 1.6");
		Assert.Equal("cupeat", Host.Scene);
	}

	[Fact]
	public void CupcakeFinishRaisesTheCarriedCupAndEachExitDropsIt()
	{
		// Same pattern as the candy finish, with the cup at sorting order 3.
		foreach (var (exit, scene) in new[] { ("tap replay", "cupeat"), ("tap next; wait 1.6", "Scene1"), ("tap next1; wait 0.4", "Scene1"), ("tap hbtn", "MainMenu"), ("escape", "cuptoping") })
		{
			Host.Start();
			Play(ToCupEat + "; wait 0.1");
			Assert.Equal(3, Find("cup").GetComponent<tk2dSprite>().SortingOrder);
			Assert.True(GameManager.Instance.b_isRateCall);
			var cup = Find("cup");
			Play(exit + "; wait 0.1");
			Assert.Equal(scene, Host.Scene);
			Assert.Equal(scene == "cupeat", Find("cup") == cup);
		}
	}

	[Fact]
	public void SliceMixingSwapsTheBlenderAndDragsIngredients()
	{
		Play(ToMixing + "; tap bowl_bar bf1; tap bowl_cg b1; wait 4");
		At(2.4f, -1.82f, "egg_rect");
		Shown("finger1");
		var drag = Find("blender").GetComponent<Drag>();
		Play("tap blender_cg bl2; wait 2; tap egg_drage; drag egg0 1 1");
		// The new blender sprite brings a new Drag component here too.
		Assert.NotSame(drag, Find("blender").GetComponent<Drag>());
		Assert.Equal("bl2", Sprite("blender"));
		At(1, 1, "egg0");
		Play("tap next; wait 1.6");
		// Level 13 is watermelon_slice in the loading screen's table.
		Assert.Equal(13, GameManager.Instance.level);
		Play("wait 1.2");
		Assert.Equal("watermelon_slice", Host.Scene);
	}

	[Fact]
	public void SliceShapeGoesOnToTheSlice()
	{
		Play(ToSliceShape + "; tap t_shap; tap next1; wait 1.6");
		// Level 14 is slice.
		Assert.Equal(14, GameManager.Instance.level);
		Play("wait 1.2");
		Assert.Equal("slice", Host.Scene);
	}

	[Fact]
	public void SliceFinishKeepsTheBreadUntilHome()
	{
		Play(ToSlice + "; load LastScene1; wait 0.1; tap replay; wait 0.1");
		Assert.True(GameManager.Instance.b_isRateCall);
		// The bread is kept through replay; going home destroys it.
		Assert.NotNull(Find("bred"));
		Play("tap hbtn; wait 0.1");
		Assert.Equal("MainMenu", Host.Scene);
		Assert.Null(Find("bred"));
	}

	[Fact]
	public void DraggedObjectsFollowThePointerAndOthersStay()
	{
		Play(ToMixing + "; drag blender 2 3; drag bowl 2 3");
		// blender carries Drag and follows the pointer to (2, 3); bowl has no drag component and
		// stays at the origin.
		At(2, 3, "blender");
		At(0, 0, "bowl");
	}

	[Fact]
	public void HeartShapeAndStickThreeTakeTheirOwnPlaces()
	{
		// The heart shape gives the white and green layers their own offsets.
		Play(ToCandyColor + "; tap shap_cg 6-Heart; wait 0.1");
		At(-0.08292189f, -0.63f, "swhite");
		At(-0.08359721f, -0.77f, "sgreen");
		Play("tap next; wait 2.8; wait 0.1");
		// In candy_stick the heart candy is rebuilt lower, at y -1.
		At(-0.07070241f, -1f, "sh");
		At(-0.08068771f, -1.56f, "swhite");
		Play("tap stick_cg 3; wait 0.1");
		// Stick 3 lands at a different point in each scene: here, then in candy_freezn, and again
		// in candypaint.
		At(0.0570982f, -2.179063f, "s");
		Play("tap next; wait 2.8; wait 0.1");
		At(5.631f, -2.614f, "s");
		At(5.361034f, -2.486656f, "swhite");
		Play("tap stick_cg 2; wait 0.1");
		// Stick 2 chosen in candy_freezn goes to the same point that stick 4 gets in the freezing
		// test.
		At(-0.08f, -1.63f, "s");
		Play("tap stick_cg 3; tap next; wait 2.8; wait 0.1");
		// Stick 3, chosen again in candy_freezn, carries into candypaint, where the stick and the
		// white layer sit at these points.
		At(0.1649338f, -1.979736f, "s");
		At(0.02511122f, -0.3615323f, "swhite");
	}
}
