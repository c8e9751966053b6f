/*
 * Checks the barrack showroom: which tank model is cloned and saved as selected, buying and
 * repairing against saved gold, the stats panel text and the upgrade bars. Results are read back
 * through shown objects, UI text and PlayerPrefs. Every saved value comes from the pref string
 * passed to Menu.Start, so each case's numbers are set there.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShowroomTests {

	[Fact]
	public void SavedTankIsShownAndOnlyOwnedTanksAreSelected() {
		// Tanks 0 to 2 are owned and tank 2 is saved as selected, so only its model is cloned and
		// it can be repaired.
		Menu.Start("SelectedTankCount 2;tankLocekd 1,1,1,0,0,0,0,0");
		Assert.Equal(new[] { "Model2(Clone)" }, Menu.Clones());
		Assert.True(Menu.Shown("RepairButton"));

		// Tank 4 is not owned. Its model replaces the shown one and the buy button appears, but
		// the saved selection stays 2.
		Menu.Run("Barrack tankSelected 4");
		Assert.Equal(new[] { "Model4(Clone)" }, Menu.Clones());
		Assert.Equal(2, PlayerPrefs.GetInt("SelectedTankCount"));
		Assert.True(Menu.Shown("BuyButton") && Menu.Shown("Hold4") && Menu.Shown("Selected4"));
		Assert.False(Menu.Shown("RepairButton") || Menu.Shown("Hold2") || Menu.Shown("Selected2"));

		// Selecting an owned tank does save it.
		Menu.Run("Barrack tankSelected 1");
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedTankCount"));
	}

	[Theory]
	[InlineData(80000, true)]
	[InlineData(75000, false)]
	public void TankIsBoughtOnlyWithMoreGoldThanItsPrice(int gold, bool bought) {
		// Tank 3 costs 75000. With 80000 gold it is bought and 5000 is left. Exactly 75000 is not
		// more than the price, so nothing changes and the selection stays at tank 0.
		Menu.Start("goldCount " + gold);
		Menu.Run("Barrack tankSelected 3", "Barrack buyTank");
		Assert.Equal(bought ? gold - 75000 : gold, PlayerPrefs.GetInt("goldCount"));
		Assert.Equal(bought, PlayerPrefsX.GetBoolArray("tankLocekd", false, 8) [3]);
		Assert.Equal(bought ? 3 : 0, PlayerPrefs.GetInt("SelectedTankCount"));
		Assert.Equal(bought, Menu.Shown("RepairButton"));
	}

	[Fact]
	public void StatsPanelAddsUpgradePointsAndShowsRepairCostOrPrice() {
		// Saved armor 300, ratio 0.5 and upgrade values 1,2,0,3 give the expected stat texts. Tank
		// 0 is owned, so it shows a repair cost instead of a price.
		Menu.Start("Tank0Name Tiger;Tank0Armor 300;TankArmor0Ratio 0.5;Tank0AttbValue 1,2,0,3");
		Assert.Equal("Tiger", Menu.Text("TankName"));
		Assert.Equal(": 245", Menu.Text("ArmorValue"));
		Assert.Equal(": 240", Menu.Text("HealthValue"));
		Assert.Equal(": 150", Menu.Text("DamageValue"));
		Assert.Equal(": 159 km/h", Menu.Text("SpeedValue"));
		Assert.Equal("repair", Menu.Text("Coin"));
		Assert.Equal(": 200", Menu.Text("Price"));
		Assert.Equal("5000", Menu.Text("Gold"));
		Assert.True(Menu.Find("Armor/Button_artir").GetComponent<Button>().interactable);

		// Unowned tank 5 shows its 75000 price as a coin cost, and its speed decrease button is
		// disabled.
		Menu.Run("Barrack tankSelected 5");
		Assert.Equal("coin", Menu.Text("Coin"));
		Assert.Equal(": 75000", Menu.Text("Price"));
		Assert.False(Menu.Find("Speed/Button_azalt").GetComponent<Button>().interactable);
	}

	[Theory]
	[InlineData(2000, true)]
	[InlineData(1050, false)]
	public void RepairIsPaidOnlyWithMoreGoldThanItsCost(int gold, bool repaired) {
		// Tank 1 at half health and half armor costs 1050 to repair. With 2000 gold the repair is
		// paid and 950 is left. With 1050 gold, which is not more than the cost, health stays 0.5
		// and two flames stay lit.
		Menu.Start("SelectedTankCount 1;TankHealth1Ratio 0.5;TankArmor1Ratio 0.5;goldCount " + gold);
		Assert.Equal(": 1050", Menu.Text("Price"));
		Menu.Run("Barrack ServiceButton");
		Assert.Equal(repaired ? gold - 1050 : gold, PlayerPrefs.GetInt("goldCount"));
		Assert.Equal(repaired ? 0f : 0.5f, PlayerPrefs.GetFloat("TankHealth1Ratio"));
		Assert.Equal(repaired ? 0 : 2, Menu.Find("Model1(Clone)").GetComponent<MenuTankHealth>().flamesCount);
		Assert.Equal(!repaired, Menu.Shown("Model1(Clone)/flame_1"));
	}

	[Fact]
	public void UpgradePointLightsNextBarWithinTheGrantedPoints() {
		// Upgrade values 1,0,0,2 leave one point to spend, shown as "1".
		Menu.Start("Tank0AttbValue 1,0,0,2");
		Assert.Equal("1", Menu.Text("Points"));
		// Spending it raises the first value to 2, lighting bar_2 but not bar_3, and leaves 0
		// points.
		Menu.Run("Barrack currentTankAttbDuplicates 0");
		Assert.True(Menu.Shown("Armor/bar/bar_2"));
		Assert.False(Menu.Shown("Armor/bar/bar_3"));
		Assert.Equal("0", Menu.Text("Points"));

		// With no points left, the second value stays 0.
		Menu.Run("Barrack currentTankAttbDuplicates 1");
		Assert.Equal("2,0,0,2", PlayerPrefs.GetString("Tank0AttbValue"));
		// Reduce 3 lowers the last value from 2 to 1 and gives a point back. Reduce 1 finds 0, and
		// reduce 4 is past the four values, so neither changes anything.
		Menu.Run("Barrack currentTankAttbReduce 3", "Barrack currentTankAttbReduce 1", "Barrack currentTankAttbReduce 4");
		Assert.Equal("2,0,0,1", PlayerPrefs.GetString("Tank0AttbValue"));
		Assert.Equal("1", Menu.Text("Points"));
	}

	[Fact]
	public void UpgradeValueStaysWithinFiveBars() {
		// Even with 9 points granted, a value already at 5 is not raised.
		Menu.Start("Tank0AttbCount 9;Tank0AttbValue 5,0,0,0");
		Menu.Run("Barrack currentTankAttbDuplicates 0");
		Assert.Equal("5,0,0,0", PlayerPrefs.GetString("Tank0AttbValue"));
		Assert.True(Menu.Shown("Armor/bar/bar_5"));
	}

	[Fact]
	public void StoredUpgradesOfWrongLengthAreReset() {
		// Two saved values instead of four are replaced by four zeros.
		Menu.Start("Tank0AttbValue 1,2");
		Assert.Equal("0,0,0,0", PlayerPrefs.GetString("Tank0AttbValue"));
	}

	[Theory]
	[InlineData("", 1)]
	[InlineData("0.1", 0)]
	[InlineData("0.4", 2)]
	[InlineData("0.8", 3)]
	[InlineData("0.85", 4)]
	[InlineData("0.9", 5)]
	public void ModelLightsFlamesByItsSavedHealthRatio(string ratio, int flames) {
		// With no saved ratio, one flame is lit. The other cases map ratios from 0.1 to 0.9 onto 0
		// to 5 lit flames.
		Menu.Start(ratio == "" ? "" : "TankHealth0Ratio " + ratio);
		GameObject[] flamesItem = Menu.Find("Model0(Clone)").GetComponent<MenuTankHealth>().flamesItem;
		Assert.Equal(flames, System.Array.FindAll(flamesItem, f => f.activeSelf).Length);
		// The flames sit directly under the cloned model.
		Assert.Equal("Model0(Clone)", flamesItem [0].transform.parent.gameObject.name);
	}
}
