/*
 * Tests the Bus Selection garage run by MoveBus. Each tap drives the next or previous bus in with
 * the drive button pressed, then presses the handbrake about 4 s later. A contact with the garage
 * trigger ends the move, but only once the trigger's collider is back on. Purchases take the price
 * from "Cash" and add the bus's digit to "Unlocked Buses". Selecting a bus fades out to Level
 * Selection.
 */
using UnityEngine;
using Xunit;

public class GarageTests : Play
{
	/// <summary>
	/// The bus rolls on until it meets the garage trigger, whose collider is back on 4 s after a
	/// move began.
	/// </summary>
	static void Arrive()
	{
		// 4.1 s is just past the 4 s before the collider is back on, so the contact counts.
		Run(4.1f);
		Engine.Contact(Obj("Bus 1"), Obj("Garage Trigger"));
	}

	[Fact]
	public void LookingThroughTheBusesWrapsBothWaysAndShowsLockAndPrice()
	{
		Open("Bus Selection");
		MoveBus garage = Find<MoveBus>();
		// From bus 0, the index goes to 1. That bus is locked and priced at 2000, the drive button
		// is pressed and its rigidbody is released.
		garage.MoveBus2();
		Assert.Equal(1, garage.busIndex);
		Assert.True(garage.lockPopAnimator.GetBool("Pop Lock"));
		Assert.Same(garage.price2000, garage.PriceStrip.sprite);
		Assert.True(garage.move.GetComponent<RCC_UIController>().pressing);
		Assert.False(garage.rb2.isKinematic);
		Run(0.1f);
		Assert.True(garage.purchaseBtnAnimator.GetBool("Show Button"));
		Assert.False(garage.selectBtnAnimator.GetBool("Show Button"));
		Run(3.9f);
		Assert.True(garage.handBrake.GetComponent<RCC_UIController>().pressing);
		// A tap while the bus is still moving changes nothing, so the index stays 1.
		garage.MoveBus2();
		Assert.Equal(1, garage.busIndex);
		Engine.Contact(Obj("Bus 2"), Obj("Garage Trigger"));
		Assert.True(garage.rb2.isKinematic);
		garage.MoveBus2();
		Assert.Equal(2, garage.busIndex);
		Assert.Same(garage.price3000, garage.PriceStrip.sprite);
		Arrive();
		// Going forward from bus 2 wraps round to 0, which is owned, so the lock hides. Going back
		// from 0 wraps to 2.
		garage.MoveBus2();
		Assert.Equal(0, garage.busIndex);
		Assert.True(garage.lockPopAnimator.GetBool("Hide Lock"));
		Arrive();
		garage.MoveBackBus();
		Assert.Equal(2, garage.busIndex);
		Assert.True(garage.lockPopAnimator.GetBool("Pop Lock"));
		Arrive();
		garage.MoveBackBus();
		Assert.Equal(1, garage.busIndex);
		Arrive();
		garage.MoveBackBus();
		Assert.Equal(0, garage.busIndex);
	}

	[Fact]
	public void ATriggerContactBeforeTheColliderIsBackIsIgnored()
	{
		Open("Bus Selection");
		MoveBus garage = Find<MoveBus>();
		garage.MoveBus2();
		// Each contact comes straight after a tap, before the collider is back on.
		Engine.Contact(Obj("Bus 2"), Obj("Garage Trigger"));
		garage.MoveBus2();
		Engine.Contact(Obj("Bus 3"), Obj("Garage Trigger"));
		garage.MoveBus2();
		Assert.Equal(2, garage.busIndex);
	}

	[Theory]
	[InlineData("MoveBus2")]
	[InlineData("MoveBackBus")]
	public void ATapSoonAfterAnArrivalIsNotStoppedByTheLastDrivesBrake(string move)
	{
		Open("Bus Selection");
		MoveBus garage = Find<MoveBus>();
		Call("MoveBus." + move);
		// After an arrival at 2 s and a second tap, the first drive's brake, due around 4 s, must
		// not fire. The new brake comes about 4 s after the second tap.
		Run(2);
		Engine.Contact(Obj("Bus 1"), Obj("Garage Trigger"));
		Call("MoveBus." + move);
		Run(2.5f);
		Assert.True(garage.move.GetComponent<RCC_UIController>().pressing);
		Assert.False(garage.handBrake.GetComponent<RCC_UIController>().pressing);
		Run(1.6f);
		Assert.True(garage.handBrake.GetComponent<RCC_UIController>().pressing);
	}

	[Fact]
	public void BuyingBusesStoresThemAndTakesTheirPrice()
	{
		PlayerPrefs.SetInt("Cash", 5500);
		Open("Bus Selection");
		MoveBus garage = Find<MoveBus>();
		garage.MoveBus2();
		garage.PurchaseBus();
		// Bus 1 costs 2000, so 5500 becomes 3500. Owned buses are kept as a string of digits,
		// "01".
		Assert.Equal(3500, PlayerPrefs.GetInt("Cash"));
		Assert.Equal("01", PlayerPrefs.GetString("Unlocked Buses"));
		Assert.True(garage.lockPopAnimator.GetBool("Hide Lock"));
		Arrive();
		garage.MoveBus2();
		garage.PurchaseBus();
		Assert.Equal(500, PlayerPrefs.GetInt("Cash"));
		// Bus 2 costs 3000, leaving 500, which the cash text pads to four digits.
		Assert.Equal("0500", garage.cashText.text);
		Assert.Equal("012", PlayerPrefs.GetString("Unlocked Buses"));
		Arrive();
		garage.MoveBus2();
		Arrive();
		garage.MoveBus2();
		// Two more moves wrap round to bus 1, which is now owned, so its lock stays hidden.
		Assert.True(garage.lockPopAnimator.GetBool("Hide Lock"));
	}

	[Theory]
	[InlineData(1999, 1, "0")]
	[InlineData(2999, 2, "0")]
	[InlineData(9000, 1, "01")]
	[InlineData(9000, 2, "02")]
	[InlineData(9000, 0, "0")]
	public void BuyingRefusesTooLittleCashAndOwnedBuses(int cash, int moves, string unlocked)
	{
		PlayerPrefs.SetInt("Cash", cash);
		PlayerPrefs.SetString("Unlocked Buses", unlocked);
		Open("Bus Selection");
		MoveBus garage = Find<MoveBus>();
		for (int i = 0; i < moves; i++)
		{
			Arrive();
			garage.MoveBus2();
		}
		garage.PurchaseBus();
		Assert.Equal(cash, PlayerPrefs.GetInt("Cash"));
		Assert.Equal(unlocked, PlayerPrefs.GetString("Unlocked Buses"));
		Assert.True(garage.blackStripAnimator.GetBool("Not Enough Cash"));
		Assert.True(SoundManager.instance.error.isPlaying);
	}

	[Fact]
	public void SelectBusGoesToLevelSelectionWithTheChosenBus()
	{
		Open("Bus Selection");
		Find<MoveBus>().MoveBus2();
		Find<MoveBus>().SelectBus();
		Assert.True(Obj("Fade Outgoing").GetComponent<Animator>().GetBool("Fade Outgoing"));
		// The fade runs, then Level Selection loads by 0.82 s with bus 1 chosen.
		Run(0.82f);
		Assert.Equal("Level Selection", Scene);
		Assert.Equal(1, GameManager.instance.selectedBus);
	}

	[Fact]
	public void EscapeGoesBackToTheMenu()
	{
		Open("Bus Selection");
		Escape();
		Run(0.82f);
		Assert.Equal("Menu", Scene);
	}
}
