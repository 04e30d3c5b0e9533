/*
 * Drives the running app through App.Run commands and checks how badges are earned. Opening,
 * adding, wishlisting, sharing, video and push checks set bCompleted on entries of
 * BadgeManager.BM.badges. Each new badge appears in the notification banner, which then slides
 * away. An earned badge survives a restart into the badge list and its details window. Every test
 * begins with Game.Start, so state carries over only where a saved persistent path is passed back
 * in.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Xunit;

public class BadgeTests
{
	/// <summary>
	/// Looks a badge up by its Name; if two badges shared a name, Array.Find would return the
	/// first.
	/// </summary>
	static Badge Badge(string name)
	{
		return Array.Find(BadgeManager.BM.badges, b => b.Name == name);
	}

	static Vector2 BannerAt
	{
		get { return BadgeManager.BM.notificationBanner.myRect.anchoredPosition; }
	}

	static string BannerName
	{
		get { return BadgeManager.BM.notificationBanner.badgeName.text; }
	}

	/// <summary>
	/// Sets pack type 1 and opens the list with state 10, then opens the Box clone with the given
	/// #n suffix through state 11. The first test shows that this lands on MenuState.Packs.
	/// </summary>
	static void OpenPack(int box)
	{
		App.Run("PackNavigation SetPackType 1");
		App.Run("MenuStates ChangeState 10");
		App.Run("Box(Clone)#" + box + " ChangeState 11");
	}

	[Fact]
	public void OpeningAPackEarnsABadgeThatTheListAndDetailsShow()
	{
		// The path is kept so that the second Game.Start reloads the badge saved during this run.
		string path = Game.Start();
		OpenPack(1);

		Assert.Equal(MenuState.Packs, Game.State);
		Assert.Equal("Explorer", BannerName);
		Assert.Equal("Explorer", BadgeManager.BM.notificationBanner.badgeImage.sprite.name);
		// The banner is at the origin on arrival and has moved to (0, 300) after 2.5 seconds.
		Assert.Equal(Vector2.zero, BannerAt);
		App.Run("wait 2.5");
		Assert.Equal(new Vector2(0f, 300f), BannerAt);

		Game.Start(persistentPath: path);
		App.Run("MenuStates ChangeState 1");
		// After the restart only the one badge earned before it counts, so the list reads 1/10.
		Assert.Contains("Text: \"1/10\"", Game.Screen);
		// Tile #1 is still locked, while the earned badge is tile #9 on the next page.
		BadgeObject locked = App.Find("BadgeObject(Clone)#1").GetComponent<BadgeObject>();
		Assert.Equal(ColorManager.CM.badgeLockedColor, locked.myImage.color);
		Assert.True(locked.lockImage.enabled);
		App.Run("PageScroll NextPage");
		BadgeObject earned = App.Find("BadgeObject(Clone)#9").GetComponent<BadgeObject>();
		Assert.Equal("Explorer", earned.myImage.sprite.name);
		Assert.Equal(Color.white, earned.myImage.color);
		Assert.False(earned.lockImage.enabled);

		// Opening the earned tile shows its details, and closing them returns to Badges.
		App.Run("BadgeObject(Clone)#9 ChangeState");
		Assert.Equal(MenuState.BadgeDetails, Game.State);
		Assert.Contains("Name: \"Explorer\"", Game.Screen);
		Assert.Contains("Requirements: \"View a pack\"", Game.Screen);
		App.Run("BadgeRequirements CloseWindow");
		Assert.Equal(MenuState.Badges, Game.State);
	}

	[Fact]
	public void PacksAddedEarnTheCollectionAndFanBadgesAndTheUnlockBannerFollows()
	{
		Game.Start();
		OpenPack(2);
		GameObject unlock = App.Find("UnlockBanner").transform.GetChild(0).gameObject;
		Assert.Equal("Add a Ninjago pack to unlock", unlock.GetComponent<TextMeshProUGUI>().text);

		// One added pack is not enough for Collector or GhostFan, so the unlock banner stays
		// visible.
		App.Run("PackPage AddToCollection");
		Assert.False(Badge("Collector").bCompleted);
		Assert.False(Badge("GhostFan").bCompleted);
		Assert.True(unlock.activeSelf);

		App.Run("MenuStates ChangeState 10");
		App.Run("Box(Clone)#1 ChangeState 11");
		// The second pack's banner names the other brand, and adding that pack completes both
		// badges and hides the banner.
		Assert.Equal("Add a Ghostbusters pack to unlock", unlock.GetComponent<TextMeshProUGUI>().text);
		App.Run("PackPage AddToCollection");
		Assert.True(Badge("Collector").bCompleted);
		Assert.True(Badge("GhostFan").bCompleted);
		Assert.False(unlock.activeSelf);

		Assert.False(Badge("Dreamer").bCompleted);
		// Wishlisting completes Dreamer on its own, without the collection.
		App.Run("PackPage AddToWishlist");
		Assert.True(Badge("Dreamer").bCompleted);
	}

	[Fact]
	public void ShareVideoAndPushBadgesFollowTheirRules()
	{
		Game.Start();
		App.Run("MenuStates ChangeState 19");
		App.Run("ShareTitle set_text MY WISH LIST");
		// Sharer depends on the share title text: the wish list title leaves it incomplete, while
		// the collection title completes it.
		App.Run("BadgeManager BadgeShareCheck");
		Assert.False(Badge("Sharer").bCompleted);
		App.Run("ShareTitle set_text MY COLLECTION");
		App.Run("BadgeManager BadgeShareCheck");
		Assert.True(Badge("Sharer").bCompleted);
		Assert.False(Badge("PackSharer").bCompleted);
		App.Run("BadgeManager BadgeSharePackCheck");
		Assert.True(Badge("PackSharer").bCompleted);

		App.Run("BadgeManager BadgePushNotificationCheck");
		Assert.True(Badge("Listener").bCompleted);

		// A video name other than the one VideoObject plays does not count toward MovieBuff.
		BadgeManager.BM.BadgeWatchVideoCheck("Other");
		Assert.False(Badge("MovieBuff").bCompleted);
		App.Run("MenuStates ChangeState 15");
		App.Run("VideoObject(Clone) PlayVideo");
		Assert.True(Badge("MovieBuff").bCompleted);
	}

	[Fact]
	public void TheCompleteBadgeFollowsTheLastOtherBadge()
	{
		Game.Start();
		// Every badge except Listener and the Complete-type one is pushed through the banner. The
		// 0.8 shows these count as completed: with ten badges, eight done gives 0.8.
		foreach (Badge badge in BadgeManager.BM.badges)
			if (badge.Name != "Listener" && badge.badgeType != BadgeType.Complete)
				BadgeManager.BM.ShowNotificationBanner(badge);
		Assert.False(Badge("Champion").bCompleted);
		Assert.Equal(0.8f, BadgeManager.BM.GetCollectionPercentage(), 3);

		// Completing Listener, the last other badge, makes Champion follow by itself, which brings
		// the share to 1.
		App.Run("BadgeManager BadgePushNotificationCheck");
		Assert.True(Badge("Champion").bCompleted);
		Assert.Equal(1f, BadgeManager.BM.GetCollectionPercentage(), 3);
	}

	[Fact]
	public void ABadgeEarnedWhileTheBannerShowsComesAfterIt()
	{
		Game.Start();
		OpenPack(1);
		// Dreamer is earned while the Explorer banner is still showing. It waits its turn,
		// replaces Explorer by 1.1 seconds, and later slides to (0, 300) just like the first
		// banner.
		App.Run("PackPage AddToWishlist");
		Assert.Equal("Explorer", BannerName);
		Assert.Equal(Vector2.zero, BannerAt);

		App.Run("wait 1.1");
		Assert.Equal("Dreamer", BannerName);
		App.Run("wait 3.5");
		Assert.Equal("Dreamer", BannerName);
		Assert.Equal(new Vector2(0f, 300f), BannerAt);
	}
}
