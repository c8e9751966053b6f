/*
 * Drives the menu scene through command lines and checks the ad behaviour: the back-key path, the
 * delayed interstitial, each ExtendedButtons type and mode, the AdColony badge, More Games and
 * Vote. Each test first calls Menu.Start.
 */
using UnityEngine;
using Xunit;
using ButtonsType = ExtendedButtonControls.ExtendedButtonType;
using ButtonsMode = ExtendedButtonControls.ExtendedButtonsMode;

public class AdsTests {

	[Fact]
	public void BackPressQuitsOnlyWhenStartAppShowedNothing() {
		Menu.Start();
		Menu.Printed();
		Menu.Run("Ads setImpression");
		Assert.Equal("StartApp: ad shown", Menu.Printed().Trim());
		Menu.Run("Ads setImpression");
		Assert.Equal("quit", Menu.Printed().Trim());
	}

	[Fact]
	public void InterstitialIsShownOnce1Point5SecondsAfterAMission() {
		Menu.Start();
		// 1.4 s is 70 frames of 0.02 s, short of 1.5 s: the flag is expected to be cleared already
		// while no ad has shown yet.
		Menu.Run("pref showImpression 1", "wait 1.4");
		Assert.False(PlayerPrefsX.GetBool("showImpression"));
		Assert.DoesNotContain("StartApp: ad shown", Menu.Printed());
		// 0.2 s more reaches 1.6 s, past 1.5; the extra 2 s checks the ad is not repeated.
		Menu.Run("wait 0.2", "wait 2");
		Assert.Single(Menu.Printed().Split('\n'), line => line == "StartApp: ad shown");
	}

	[Fact]
	public void ShowModeShowsMoreGamesButtonAgainEvery40Seconds() {
		Menu.Start();
		Assert.True(Menu.Shown("BtnMoreGames") && Menu.Shown("BtnNotificationCount"));
		Assert.False(Menu.Shown("BtnVoteGame"));
		Assert.Contains(Menu.Text("BtnNotificationCount"), new[] { "1", "2" });
		Menu.Find("BtnMoreGames").SetActive(false);
		Menu.Printed();
		// 39.9 s rounds to 1995 frames, just under 40 s; the next 0.2 s crosses it.
		Menu.Run("wait 39.9");
		Assert.False(Menu.Shown("BtnMoreGames"));
		Menu.Run("wait 0.2");
		Assert.True(Menu.Shown("BtnMoreGames"));
		Assert.Equal("sound: notification", Menu.Printed().Trim());
	}

	[Fact]
	public void PeriodicShowHides65SecondsThenShows15() {
		Menu.Start("", ButtonsType.PeriodicShow, ButtonsMode.AllButtons);
		// 64.9 s stays under 65; after 0.2 s more, at 65.1 s, the buttons show, and 15 s later, at
		// 80.1 s, they are expected hidden again.
		Menu.Run("wait 64.9");
		Assert.False(Menu.Shown("BtnMoreGames") || Menu.Shown("BtnVoteGame"));
		Menu.Run("wait 0.2");
		Assert.True(Menu.Shown("BtnMoreGames") && Menu.Shown("BtnVoteGame") && Menu.Shown("BtnNotificationCount"));
		Menu.Run("wait 15");
		Assert.False(Menu.Shown("BtnMoreGames") || Menu.Shown("BtnVoteGame"));
	}

	[Fact]
	public void DontShowNeverShowsTheButtons() {
		Menu.Start("", ButtonsType.DontShow, ButtonsMode.AllButtons);
		// 81 s covers a full 65 s hidden and 15 s shown cycle.
		Menu.Run("wait 81");
		Assert.False(Menu.Shown("BtnMoreGames") || Menu.Shown("BtnVoteGame") || Menu.Shown("BtnNotificationCount"));
	}

	[Fact]
	public void OnlyVoteButtonModeShowsTheVoteButtonAlone() {
		Menu.Start("", ButtonsType.Show, ButtonsMode.OnlyVoteButton);
		Assert.True(Menu.Shown("BtnVoteGame"));
		Assert.False(Menu.Shown("BtnMoreGames") || Menu.Shown("BtnNotificationCount"));
	}

	[Fact]
	public void AdColonyAvailabilityOfItsZoneShowsOrHidesTheBadge() {
		Menu.Start();
		Menu.Find("BtnNotificationCount").SetActive(false);
		// Calls the availability callback directly; only the first zone id is expected to show the
		// badge.
		AdColony.OnAdAvailabilityChange(true, "YOUR_ADCOLONY_ZONE_ID");
		Assert.True(Menu.Shown("BtnNotificationCount"));
		AdColony.OnAdAvailabilityChange(true, "another zone");
		Assert.False(Menu.Shown("BtnNotificationCount"));
	}

	[Fact]
	public void MoreGamesPlaysAdColonyVideoElseStartAppInterstitial() {
		Menu.Start();
		Menu.Printed();
		Menu.Run("ExtendedButtons btnMoreGames");
		Assert.Contains("AdColony: video ad played", Menu.Printed());
		Assert.False(Menu.Shown("PnlLoading"));
		Menu.Run("ExtendedButtons btnMoreGames", "wait 0.1");
		Assert.Contains("StartApp: ad shown", Menu.Printed());
	}

	[Fact]
	public void VoteOpensStorePageAndHidesTitleVoteButtonAfterwards() {
		Menu.Start();
		Menu.Printed();
		Menu.Run("ExtendedButtons btnVoteGame");
		Assert.Contains("open URL: https://play.google.com/store/apps/details?id=", Menu.Printed());
		Assert.False(Menu.Shown("PnlLoading"));
		Assert.True(Menu.Shown("BtnVoteFor"));
		// Reloading destroys the root objects and builds the scene anew.
		Menu.Run("load Menu");
		Assert.False(Menu.Shown("BtnVoteFor"));
	}
}
