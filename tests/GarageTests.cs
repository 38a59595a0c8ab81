/*
 * Tests for the vehicle selection scene: browsing the four cars, buying one with saved cash, and
 * leaving for gameplay or the main menu. Garage resets saved state and opens the scene fresh, so
 * every test starts with 5000 cash and all four cars locked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GarageTests
{
    static VehicleSelection Garage()
    {
        Game.Reset();
        return Game.Open<VehicleSelection>("vehicleSelection");
    }

    /// <summary>
    /// A car counts as locked only when the lock image and buy button both show and the play
    /// button's Button is disabled.
    /// </summary>
    static bool Locked(VehicleSelection garage) =>
        garage.lockImage.activeSelf && garage.buyButton.activeSelf && !garage.playButton.GetComponent<Button>().enabled;

    [Fact]
    public void BrowsingShowsOneCarAtATimeWithItsPrice()
    {
        var garage = Garage();
        Assert.Equal("5000", garage.cashText.text);
        foreach (var car in new[] { "saloon", "coupe", "muscle", "classic" })
            Assert.Equal(0, PlayerPrefs.GetInt(car));
        string[] prices = { "5000", "8000", "10000", "12000" };
        // The first car is the one shown on opening. Each later step calls nextVehicle and runs a
        // frame, then checks that only car i and its info show, priced at 5000, 8000, 10000 and
        // 12000 in turn.
        for (int i = 0; i < 4; i++)
        {
            if (i > 0)
                garage.nextVehicle();
            Engine.RunFrame(0.02f);
            Assert.Equal(new[] { garage.Cars[i] }, Game.Active(garage.Cars));
            Assert.Equal(new[] { garage.carsInfo[i] }, Game.Active(garage.carsInfo));
            Assert.Equal(prices[i], garage.cashPriceText.text);
            Assert.True(Locked(garage));
        }
        // On the last car the next button is disabled, and calling nextVehicle anyway should keep
        // car 3 showing rather than wrap around.
        Assert.False(garage.nextButton.GetComponent<Button>().enabled);
        garage.nextVehicle();
        Assert.True(garage.Cars[3].activeSelf);

        // Four previous steps from car 3 should stop at car 0, which disables previous and enables
        // next again.
        for (int i = 0; i < 4; i++)
            garage.previousVehicle();
        Assert.Equal(new[] { garage.Cars[0] }, Game.Active(garage.Cars));
        Assert.False(garage.previousButton.GetComponent<Button>().enabled);
        Assert.True(garage.nextButton.GetComponent<Button>().enabled);

        // One frame should change the shown car's rotation, so the displayed car is expected to
        // turn while shown.
        var rotation = garage.Cars[0].transform.rotation;
        Engine.RunFrame(0.02f);
        Assert.NotEqual(rotation, garage.Cars[0].transform.rotation);
    }

    [Fact]
    public void BuyingTakesThePriceOrRefusesWithTooLittleCash()
    {
        var garage = Garage();
        // The coupe costs 8000, which is more than the 5000 cash, so buying it should open the
        // fail menu instead of the success menu.
        garage.nextVehicle();
        garage.buycar();
        Assert.True(garage.buyFailMenu.activeSelf);
        Assert.False(garage.butSuccesMenu.activeSelf);
        garage.BuyFailMenu();
        Assert.False(garage.buyFailMenu.activeSelf);

        // The saloon costs 5000, which the cash covers. Answering No closes the menu and leaves
        // the cash untouched.
        garage.previousVehicle();
        garage.buycar();
        Assert.True(garage.butSuccesMenu.activeSelf);
        garage.buyNoButton();
        Assert.False(garage.butSuccesMenu.activeSelf);
        Assert.Equal(5000, PlayerPrefs.GetInt("cash"));

        // Confirming takes 5000 − 5000 = 0 cash, saves saloon as 1 and unlocks play for that car.
        garage.buycar();
        garage.BuyConfirmed();
        Engine.RunFrame(0.02f);
        Assert.Equal(0, PlayerPrefs.GetInt("cash"));
        Assert.Equal(1, PlayerPrefs.GetInt("saloon"));
        Assert.Equal("0", garage.cashText.text);
        Assert.False(garage.butSuccesMenu.activeSelf);
        Assert.False(garage.lockImage.activeSelf || garage.buyButton.activeSelf);
        Assert.True(garage.playButton.GetComponent<Button>().enabled && garage.playButton.GetComponent<Animator>().enabled);
    }

    [Fact]
    public void LeavingSavesTheShownCarAndLoadsTheScene()
    {
        var garage = Garage();
        // unlockAll should start the garage's audio, yet after a frame the shown car is still
        // expected to be locked.
        garage.unlockAll();
        Assert.True(garage.GetComponent<AudioSource>().isPlaying);
        Engine.RunFrame(0.02f);
        Assert.True(Locked(garage));
        garage.nextVehicle();
        // The coupe is the second car, so leaving saves carNumber 2, shows the loading screen and
        // loads GamePlay.
        garage.playSelected();
        Assert.Equal(2, PlayerPrefs.GetInt("carNumber"));
        Assert.True(garage.loadingScreen.activeSelf);
        Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);

        Game.Open<VehicleSelection>("vehicleSelection").mainMenu();
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }
}
