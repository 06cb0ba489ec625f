/*
 * Checks the small NGUI-based widgets by stepping the host clock and reading scales, sprite names,
 * alphas and positions. Components are added to fresh game objects and wired by hand where a scene
 * would wire them. They are then driven by direct calls or by TestHost.Run, whose fixed frames
 * make timings land on exact values.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class UiTests
{
	public UiTests()
	{
		TestHost.Reset();
		// Application.LoadLevel(1) in the last test needs a scene under index 1, and an empty
		// action loads nothing.
		Host.Scenes[1] = () => { };
	}

	static UISprite Sprite(string name, Transform parent = null)
	{
		UISprite sprite = new GameObject(name).AddComponent<UISprite>();
		sprite.transform.parent = parent;
		return sprite;
	}

	static void AssertScale(float x, float y, GameObject go)
	{
		// Three decimal places are used because the pulse is computed in floats.
		Assert.Equal(x, go.transform.localScale.x, 3);
		Assert.Equal(y, go.transform.localScale.y, 3);
	}

	static AniBut NewAniBut()
	{
		AniBut but = new GameObject("But").AddComponent<AniBut>();
		but.UnSprite = Sprite("Un", but.transform);
		but.SeSprite = Sprite("Se", but.transform);
		return but;
	}

	/// <summary>
	/// With 0.125 s frames, half a second is exactly four frames. The shown button swings between
	/// (1.05, 1.01) and (0.95, 0.99) on a one-second cycle and is back at 1.05 after 1.5 s.
	/// butUnAni brings it back to scale 1 within a second.
	/// </summary>
	[Fact]
	public void AniButPulsesUntilStoppedThenReturnsToScaleOne()
	{
		AniBut but = NewAniBut();

		but.butShow();
		Assert.True(but.SeSprite.gameObject.activeSelf);
		Assert.False(but.UnSprite.gameObject.activeSelf);
		TestHost.Run(0.5f, 0.125f);
		AssertScale(1.05f, 1.01f, but.gameObject);
		TestHost.Run(0.5f, 0.125f);
		AssertScale(0.95f, 0.99f, but.gameObject);
		TestHost.Run(0.5f, 0.125f);
		AssertScale(1.05f, 1.01f, but.gameObject);

		but.butUnAni();
		TestHost.Run(1.0f, 0.125f);
		AssertScale(1f, 1f, but.gameObject);
	}

	/// <summary>
	/// Each show/hide call sets the two sprites opposite to each other, except butHide, which hides
	/// both. Colours and sprite names are always set on both sprites together.
	/// </summary>
	[Fact]
	public void AniButSwitchesItsSprites()
	{
		AniBut but = NewAniBut();

		but.butHide();
		Assert.False(but.SeSprite.gameObject.activeSelf || but.UnSprite.gameObject.activeSelf);
		but.butShowOnly();
		Assert.True(but.SeSprite.gameObject.activeSelf && !but.UnSprite.gameObject.activeSelf);
		but.butHideOnly();
		Assert.True(!but.SeSprite.gameObject.activeSelf && but.UnSprite.gameObject.activeSelf);
		but.butActive();
		Assert.True(but.SeSprite.gameObject.activeSelf && !but.UnSprite.gameObject.activeSelf);
		but.butUnActive();
		Assert.True(!but.SeSprite.gameObject.activeSelf && but.UnSprite.gameObject.activeSelf);

		but.butGray();
		Assert.Equal(new[] { Color.gray, Color.gray }, new[] { but.SeSprite.color, but.UnSprite.color });
		but.butShowWhite();
		Assert.Equal(new[] { Color.white, Color.white }, new[] { but.SeSprite.color, but.UnSprite.color });
		but.setOn();
		Assert.Equal(new[] { "on", "on" }, new[] { but.SeSprite.spriteName, but.UnSprite.spriteName });
		but.setOff();
		Assert.Equal(new[] { "off", "off" }, new[] { but.SeSprite.spriteName, but.UnSprite.spriteName });
	}

	/// <summary>
	/// The pulse matches AniBut's but is equal in x and y: 1.05 at half a second and 0.95 at one
	/// second.
	/// </summary>
	[Fact]
	public void ScaleAniButPulsesEvenly()
	{
		ScaleAniBut but = new GameObject("But").AddComponent<ScaleAniBut>();

		but.butActive();
		TestHost.Run(0.5f, 0.125f);
		AssertScale(1.05f, 1.05f, but.gameObject);
		TestHost.Run(0.5f, 0.125f);
		AssertScale(0.95f, 0.95f, but.gameObject);

		but.butUnActive();
		TestHost.Run(1.0f, 0.125f);
		AssertScale(1f, 1f, but.gameObject);
	}

	static CountDown NewCountDown()
	{
		CountDown countDown = new GameObject("CountDown").AddComponent<CountDown>();
		countDown.HourShiWeiLable = new GameObject("h1").AddComponent<UILabel>();
		countDown.HourGeWeiLable = new GameObject("h2").AddComponent<UILabel>();
		countDown.MinShiWeiLabel = new GameObject("m1").AddComponent<UILabel>();
		countDown.MinGeWeiLable = new GameObject("m2").AddComponent<UILabel>();
		countDown.SecShiWeiLabel = new GameObject("s1").AddComponent<UILabel>();
		countDown.SecGeWeiLabel = new GameObject("s2").AddComponent<UILabel>();
		return countDown;
	}

	static string Shown(CountDown c)
	{
		return c.HourShiWeiLable.text + c.HourGeWeiLable.text + ":" + c.MinShiWeiLabel.text + c.MinGeWeiLable.text + ":" + c.SecShiWeiLabel.text + c.SecGeWeiLabel.text;
	}

	/// <summary>
	/// 3725 s is 1 h 2 min 5 s. Half a second in, the seconds digits already read 04; a second
	/// later they read 03, with 3723 stored. After a stop and a restart at 2, two 1 s frames show
	/// 00:00:00 while the object is still visible. The next frame hides the object, and the time
	/// never goes below zero.
	/// </summary>
	[Fact]
	public void CountDownShowsTheDigitsEachSecondAndHidesAtZero()
	{
		CountDown countDown = NewCountDown();

		countDown.startCountDown(3725);
		Host.Step(0.5f);
		Assert.Equal("01:02:04", Shown(countDown));
		Host.Step(1.0f);
		Assert.Equal("01:02:03", Shown(countDown));
		Assert.Equal(3723f, countDown.GetCountCurTime());

		countDown.startCountDown(2);
		countDown.timeStop();
		countDown.startCountDown(2);
		TestHost.Run(2.0f, 1.0f);
		Assert.Equal("00:00:00", Shown(countDown));
		Assert.True(countDown.gameObject.activeSelf);
		Host.Step(1.0f);
		Assert.False(countDown.gameObject.activeSelf);
		TestHost.Run(3.0f, 1.0f);
		Assert.Equal(0f, countDown.GetCountCurTime());
	}

	/// <summary>
	/// A count of zero hides the object at once. timeStop after the first frame freezes a count of
	/// 10 at 9.
	/// </summary>
	[Fact]
	public void CountDownOfZeroHidesAtOnceAndTimeStopHalts()
	{
		CountDown countDown = NewCountDown();

		countDown.startCountDown(0);
		Assert.False(countDown.gameObject.activeSelf);

		countDown.startCountDown(10);
		Host.Step(0.5f);
		countDown.timeStop();
		TestHost.Run(3.0f, 1.0f);
		Assert.Equal(9f, countDown.GetCountCurTime());
	}

	static UIAtlas Atlas(params string[] names)
	{
		// Only sprite names are filled in, and the animation moves through them in list order.
		UIAtlas atlas = new UIAtlas();
		foreach (string name in names)
			atlas.spriteList.Add(new UISpriteData { name = name });
		return atlas;
	}

	/// <summary>
	/// The first frame shows the first atlas name. Playing loops f1, f2 and back to f0 at the
	/// checked moments. Stopping hides the object and resets it to f0, and a single play ends on
	/// the last frame. Two plays followed by one stop leave nothing running once the object is
	/// shown again.
	/// </summary>
	[Fact]
	public void FireAnimationPlaysLoopsAndStops()
	{
		FireAnimation fire = new GameObject("Fire").AddComponent<FireAnimation>();
		fire.fireAnSprite = Sprite("Flame", fire.transform);
		fire.fireAnSprite.atlas = Atlas("f0", "f1", "f2");
		Host.Step(0.05f);
		Assert.Equal("f0", fire.fireAnSprite.spriteName);

		fire.PlayAnimation();
		List<string> seen = new List<string>();
		foreach (float wait in new[] { 0.3f, 0.2f, 0.2f })
		{
			TestHost.Run(wait, 0.05f);
			seen.Add(fire.fireAnSprite.spriteName);
		}
		Assert.Equal(new[] { "f1", "f2", "f0" }, seen);

		fire.StopAnimation();
		Assert.False(fire.gameObject.activeSelf);
		Assert.Equal("f0", fire.fireAnSprite.spriteName);

		fire.PlayAnimationOnce();
		TestHost.Run(1.0f, 0.05f);
		Assert.Equal("f2", fire.fireAnSprite.spriteName);

		fire.PlayAnimation();
		fire.PlayAnimation();
		fire.StopAnimation();
		fire.gameObject.SetActive(true);
		TestHost.Run(1.0f, 0.05f);
		Assert.Equal("f0", fire.fireAnSprite.spriteName);
	}

	[Fact]
	public void RotateAnimationTurnsFiftyDegreesASecond()
	{
		RotateAnimation rotate = new GameObject("Rotate").AddComponent<RotateAnimation>();
		rotate.RotateObject = Sprite("Wheel");

		// 16 frames of 0.125 s give 100° on z, which is 50° a second, with x untouched.
		TestHost.Run(2.0f, 0.125f);

		Assert.Equal(100f, rotate.RotateObject.transform.eulerAngles.z, 3);
		Assert.Equal(0f, rotate.RotateObject.transform.eulerAngles.x);
	}

	/// <summary>
	/// The first dot lights at 0.75 s and one more lights each second after that. At 3.75 s all
	/// three are fading, at 4.25 s all are clear, and at 4.75 s the first is lit again, which makes
	/// a four-second cycle.
	/// </summary>
	[Fact]
	public void LoadingDotsAppearOneASecondFadeAndStartAgain()
	{
		UILoadingPage page = new GameObject("Loading").AddComponent<UILoadingPage>();
		page.DianArray = new[] { Sprite("d0"), Sprite("d1"), Sprite("d2") };
		System.Func<float[]> alphas = () => new[] { page.DianArray[0].alpha, page.DianArray[1].alpha, page.DianArray[2].alpha };

		TestHost.Run(0.5f, 0.125f);
		Assert.Equal(new[] { 0f, 0f, 0f }, alphas());
		TestHost.Run(0.25f, 0.125f);
		Assert.Equal(new[] { 1f, 0f, 0f }, alphas());
		TestHost.Run(1.0f, 0.125f);
		Assert.Equal(new[] { 1f, 1f, 0f }, alphas());
		TestHost.Run(1.0f, 0.125f);
		Assert.Equal(new[] { 1f, 1f, 1f }, alphas());
		TestHost.Run(1.0f, 0.125f);
		Assert.All(alphas(), a => Assert.InRange(a, 0.1f, 0.99f));
		TestHost.Run(0.5f, 0.125f);
		Assert.Equal(new[] { 0f, 0f, 0f }, alphas());
		TestHost.Run(0.5f, 0.125f);
		Assert.Equal(new[] { 1f, 0f, 0f }, alphas());
	}

	static Transform[] Anchors()
	{
		// Three anchors at x 0, 10 and 20, all at y 5.
		Transform[] anchors = new Transform[3];
		for (int i = 0; i < anchors.Length; i++)
		{
			anchors[i] = new GameObject("Pos" + i).transform;
			anchors[i].position = new Vector3(10 * i, 5, 0);
		}
		return anchors;
	}

	/// <summary>
	/// Icons take anchor slots in the order they are added: icon 2 goes to x 0 and icon 0 to x 10.
	/// Adding icon 2 again takes no new slot, and icon 1 stays hidden. Removing icon 2 hides it and
	/// moves icon 0 down to slot 0.
	/// </summary>
	[Fact]
	public void MultiDisPlacesIconsInSlotOrder()
	{
		UIMultiDis dis = new GameObject("Dis").AddComponent<UIMultiDis>();
		dis.posConstArray = Anchors();
		dis.prayConstArray = new[] { Sprite("p0"), Sprite("p1"), Sprite("p2") };
		foreach (UISprite icon in dis.prayConstArray)
			icon.gameObject.SetActive(false);

		dis.AddPrayIcon(2);
		dis.AddPrayIcon(0);
		dis.AddPrayIcon(2);
		Assert.True(dis.prayConstArray[2].gameObject.activeSelf);
		Assert.Equal(0f, dis.prayConstArray[2].transform.position.x);
		Assert.Equal(10f, dis.prayConstArray[0].transform.position.x);
		Assert.False(dis.prayConstArray[1].gameObject.activeSelf);

		dis.RemovePrayIcon(2);
		Assert.False(dis.prayConstArray[2].gameObject.activeSelf);
		Assert.Equal(0f, dis.prayConstArray[0].transform.position.x);
	}

	/// <summary>
	/// InitData moves every role under roleGameOB and hides it, including role 1, which started in
	/// the grid. The grid sits on the anchor for the role count less one: x 20 for three roles, and
	/// x 10 for two after DisPos. Added roles become active grid children playing Move_LEFT, spaced
	/// by cellWidth. AddRoleAnimation shows a role playing Move_RIGHT, and AddRoleMoveLeft switches
	/// it to Move_LEFT.
	/// </summary>
	[Fact]
	public void MultiImageViewQueuesRolesIntoTheGrid()
	{
		UIMultiImageView view = new GameObject("View").AddComponent<UIMultiImageView>();
		view.roleGameOB = new GameObject("Roles");
		view.posConstArray = Anchors();
		view.gridManagerTool = new GameObject("Grid").AddComponent<UIGrid>();
		view.roleConstArray = new tk2dSpriteAnimator[3];
		for (int i = 0; i < 3; i++)
			view.roleConstArray[i] = new GameObject("Role" + i).AddComponent<tk2dSpriteAnimator>();
		view.roleConstArray[1].transform.parent = view.gridManagerTool.transform;

		view.InitData();
		Assert.Same(view.roleGameOB.transform, view.roleConstArray[1].transform.parent);
		Assert.All(view.roleConstArray, r => Assert.False(r.gameObject.activeSelf));
		view.DisplayRoleNum(3);
		Assert.Equal(20f, view.gridManagerTool.transform.position.x);

		view.AddRoleAni(0);
		view.AddRoleAni(2);
		view.DisPos();
		Assert.Equal(10f, view.gridManagerTool.transform.position.x);
		foreach (int i in new[] { 0, 2 })
		{
			Assert.True(view.roleConstArray[i].gameObject.activeSelf);
			Assert.Same(view.gridManagerTool.transform, view.roleConstArray[i].transform.parent);
			Assert.Equal("Move_LEFT", view.roleConstArray[i].CurrentClipName);
		}
		Assert.Equal(10f, view.roleConstArray[0].transform.position.x);
		Assert.Equal(10f + view.gridManagerTool.cellWidth, view.roleConstArray[2].transform.position.x);

		view.AddRoleAnimation(1);
		Assert.Equal("Move_RIGHT", view.roleConstArray[1].CurrentClipName);
		Assert.True(view.roleConstArray[1].gameObject.activeSelf);
		view.AddRoleMoveLeft(1);
		Assert.Equal("Move_LEFT", view.roleConstArray[1].CurrentClipName);
	}

	/// <summary>
	/// HaveDonator shows frame2 with the icon, and NoDonator shows frame1 without it. The first
	/// click comes before any target is set. After that, each click sets the target's active state
	/// to state.
	/// </summary>
	[Fact]
	public void SmallPartsSwitchWhatTheyShow()
	{
		RoleLock roleLock = new GameObject("Role").AddComponent<RoleLock>();
		roleLock.lockTag = new GameObject("Lock");
		roleLock.HideLock();
		Assert.False(roleLock.lockTag.activeSelf);
		roleLock.ShowLock();
		Assert.True(roleLock.lockTag.activeSelf);

		GERechargeItem item = new GameObject("Item").AddComponent<GERechargeItem>();
		item.ItemBG = Sprite("BG");
		item.DonatorIcon = Sprite("Donator");
		item.HaveDonator();
		Assert.Equal("frame2", item.ItemBG.spriteName);
		Assert.True(item.DonatorIcon.gameObject.activeSelf);
		item.NoDonator();
		Assert.Equal("frame1", item.ItemBG.spriteName);
		Assert.False(item.DonatorIcon.gameObject.activeSelf);

		UIButtonActivate button = new GameObject("Button").AddComponent<UIButtonActivate>();
		button.gameObject.SendMessage("OnClick");
		button.target = new GameObject("Panel");
		button.state = false;
		button.gameObject.SendMessage("OnClick");
		Assert.False(button.target.activeSelf);
		button.state = true;
		button.gameObject.SendMessage("OnClick");
		Assert.True(button.target.activeSelf);
	}

	/// <summary>
	/// The popup gets the known languages as its items and the current language as its value, and
	/// picking a value sets the language. With no known languages, the items set beforehand stay.
	/// </summary>
	[Fact]
	public void LanguageSelectionFillsThePopupAndAChoiceSetsTheLanguage()
	{
		Localization.knownLanguages = new[] { "English", "中文" };
		Localization.language = "中文";
		GameObject selection = new GameObject("Popup");
		selection.AddComponent<LanguageSelection>();
		UIPopupList popup = selection.GetComponent<UIPopupList>();

		Host.Step(0.1f);
		Assert.Equal(new[] { "English", "中文" }, popup.items);
		Assert.Equal("中文", popup.value);
		popup.value = "English";
		Assert.Equal("English", Localization.language);

		Localization.knownLanguages = null;
		UIPopupList kept = new GameObject("Popup2").AddComponent<UIPopupList>();
		kept.items.Add("Inspector");
		kept.gameObject.AddComponent<LanguageSelection>();
		Host.Step(0.1f);
		Assert.Equal(new[] { "Inspector" }, kept.items);
	}

	/// <summary>
	/// With no target, the camera stays where it is. With one, it copies the target's x and y and
	/// keeps its own z of -10.
	/// </summary>
	[Fact]
	public void CameraTargetFollowsXAndY()
	{
		GSCameraTarget follow = new GameObject("Camera").AddComponent<GSCameraTarget>();
		follow.transform.position = new Vector3(1, 1, -10);
		Host.Step(0.1f);
		Assert.Equal(1f, follow.transform.position.x);

		follow.HandTransform = new GameObject("Hero").transform;
		follow.HandTransform.position = new Vector3(5, 6, 7);
		Host.Step(0.1f);
		Assert.Equal(new[] { 5f, 6f, -10f }, new[] { follow.transform.position.x, follow.transform.position.y, follow.transform.position.z });
	}

	/// <summary>
	/// Centre (10, 20) and size (4, 2) give half-extents of 2 and 1, so the corners sit at x 8 and
	/// 12 and y 19 and 21. The four lines run top, right, bottom and left, closing back at the
	/// start.
	/// </summary>
	[Fact]
	public void CameraBoxDrawsItsClosedOutline()
	{
		GEShowCameraBox box = new GameObject("Box").AddComponent<GEShowCameraBox>();
		box.transform.position = new Vector3(10, 20, 0);
		box._cameraSize = new Vector2(4, 2);
		iTween.drawnLines.Clear();

		box.gameObject.SendMessage("OnDrawGizmos");

		Assert.Equal(4, iTween.drawnLines.Count);
		string[] corners = System.Array.ConvertAll(iTween.drawnLines.ToArray(), s => s[0].x + "," + s[0].y + ">" + s[1].x + "," + s[1].y);
		Assert.Equal(new[] { "8,21>12,21", "12,21>12,19", "12,19>8,19", "8,19>8,21" }, corners);
	}

	[Fact]
	public void DontDestroyOnLoadKeepsItsObjectThroughLoadLevel()
	{
		GameObject kept = new GameObject("Kept");
		kept.AddComponent<DontDestroyOnLoad>();
		GameObject gone = new GameObject("Gone");

		// The step lets the load run. Unity's overloaded == makes a destroyed object compare equal
		// to null.
		Application.LoadLevel(1);
		Host.Step(0.1f);

		Assert.True(kept != null);
		Assert.True(gone == null);
	}
}
