/*
 * Tests for the gameplay city that Game.City builds. They cover which saved car stands in the
 * scene, getting into and out of the car and onto either bike, and which spawn point the player
 * lands on. They also cover the panels that close with a click sound, the bike reset positions,
 * bike crashes, and bystanders and traffic reacting to the player. Each test builds its own city,
 * because Game.City clears the saved prefs and static counters and then runs one 0.02-second
 * frame, so no test sees what another left behind.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CityTests
{
    [Fact]
    public void OnlyTheSavedCarStandsWithItsWheels()
    {
        // Car numbers count from 1 in the order saloon, coupe, muscle, classic. So a saved
        // carNumber of 3 should leave only muscleCar active, and all four wheels should wear the
        // muscle car's two materials in that order.
        var cars = Game.City(carNumber: 3).vehicles;
        Assert.Equal(new[] { cars.muscleCar }, Game.Active(new[] { cars.saloonCar, cars.coupeCar, cars.muscleCar, cars.classicCar }));
        Assert.True(cars.muscleCar.activeInHierarchy);
        foreach (var wheel in new[] { cars.wheel1, cars.wheel2, cars.wheel3, cars.wheel4 })
            Assert.Equal(new[] { "muscleRef", "muscleWheel" }, wheel.GetComponent<Renderer>().materials.Select(m => m.name));
        // While the player is on foot, no car camera may be active, even the one belonging to the
        // car that stands in the scene.
        Assert.Empty(Game.Active(new[] { cars.saloonCarCamera, cars.coupeCarCamera, cars.muscleCarCamera, cars.classicCarCamera }));
        Assert.True(cars.blueBike.activeSelf && cars.redBike.activeSelf);

        // A carNumber of 0 matches none of the four cars. This check uses activeInHierarchy, so a
        // car under an inactive parent also counts as hidden.
        cars = Game.City(carNumber: 0).vehicles;
        Assert.DoesNotContain(new[] { cars.saloonCar, cars.coupeCar, cars.muscleCar, cars.classicCar }, car => car.activeInHierarchy);
    }

    [Fact]
    public void GettingInAndOutOfTheCar()
    {
        var city = Game.City();
        var cars = city.vehicles;
        // Touch sends OnTriggerEnter, carrying the player's Collider, to the car trigger, which
        // should show the get-in button; the OnTriggerExit that follows should hide it again.
        Game.Touch(city.carTrigger, cars.thirdPerson);
        Assert.True(city.carTrigger.getInButton.activeSelf);
        Game.Touch(city.carTrigger, cars.thirdPerson, "OnTriggerExit");
        Assert.False(city.carTrigger.getInButton.activeSelf);

        // With the default carNumber of 1 the car is the saloon. Getting in swaps the on-foot set
        // (player, camera, input) for the saloon camera and the car input canvas, and it records
        // lastVehicle as 1; the bikes record 2.
        cars.getInCar();
        Assert.False(cars.thirdPerson.activeSelf || cars.thirdPersonCamera.activeSelf || cars.thirdPersonInput.activeSelf);
        Assert.True(cars.saloonCarCamera.activeSelf && cars.carInputCanvas.activeSelf);
        Assert.Equal(1, CarChange.lastVehicle);

        // Getting out reverses the swap and puts the player at carPoint1, because nothing blocks
        // that point here.
        cars.outOfCar();
        Assert.True(cars.thirdPerson.activeSelf && cars.thirdPersonCamera.activeSelf && cars.thirdPersonInput.activeSelf);
        Assert.False(cars.saloonCarCamera.activeSelf || cars.carInputCanvas.activeSelf);
        Assert.Equal(cars.GetComponent<playerSpawnPoints>().carPoint1.transform.position, cars.thirdPerson.transform.position);
    }

    [Fact]
    public void ASpawnPointBlockedAheadPassesToTheNext()
    {
        var city = Game.City();
        var spawn = city.vehicles.GetComponent<playerSpawnPoints>();
        var points = new[] { spawn.carPoint1, spawn.carPoint2, spawn.carPoint3, spawn.carPoint4 };
        // Crate places a bare collider 5 units along +z from a spawn point, and the test expects
        // such a crate to block that point.
        GameObject Crate(GameObject point)
        {
            var crate = new GameObject("Crate");
            crate.AddComponent<Collider>();
            crate.transform.position = point.transform.position + Vector3.forward * 5;
            return crate;
        }
        // Runs one frame before each get-in and get-out pair, then returns the position where the
        // player ended up.
        Vector3 OutOfCar()
        {
            Engine.RunFrame(0.02f);
            city.vehicles.getInCar();
            city.vehicles.outOfCar();
            return city.vehicles.thirdPerson.transform.position;
        }

        // With a crate ahead of point 0, getting out should skip to point 1.
        var first = Crate(points[0]);
        Assert.Equal(points[1].transform.position, OutOfCar());
        // A crate tagged "carselect" should no longer block, so point 0 is used again.
        first.tag = "carselect";
        Assert.Equal(points[0].transform.position, OutOfCar());
        first.tag = "Untagged";
        // When all four points are blocked, the player is expected to fall back to point 0.
        Crate(points[1]);
        Crate(points[2]);
        Crate(points[3]);
        Assert.Equal(points[0].transform.position, OutOfCar());
    }

    [Fact]
    public void RidingEitherBike()
    {
        var city = Game.City();
        var cars = city.vehicles;
        var spawn = cars.GetComponent<playerSpawnPoints>();
        // Both bike triggers show their own get-in buttons. An exit from the red trigger should
        // then hide only the red button.
        Game.Touch(city.blueBikeTrigger, cars.thirdPerson);
        Game.Touch(city.redBikeTrigger, cars.thirdPerson);
        Assert.True(city.blueBikeTrigger.getInButton.activeSelf && city.redBikeTrigger.getInButton.activeSelf);
        Game.Touch(city.redBikeTrigger, cars.thirdPerson, "OnTriggerExit");
        Assert.False(city.redBikeTrigger.getInButton.activeSelf);

        // Each entry holds one bike's get-on and get-off actions, its arrow marker, the four
        // objects that are active only while riding, and the spawn point used on getting off.
        var bikes = new (System.Action getOn, System.Action getOff, GameObject arrow, GameObject[] riding, GameObject spawnPoint)[]
        {
            (cars.getOnBike, cars.outOfBike, cars.ArrowBlue,
                new[] { cars.bikeInput, cars.blueBikeCamera, cars.blueBikeCameraController, cars.blueBikePlayer }, spawn.bikePoint1),
            (cars.getOnBikeRed, cars.outOfBikeRed, cars.ArrowRed,
                new[] { cars.redBikeInput, cars.redBikeCamera, cars.redBikeCameraController, cars.redBikePlayer }, spawn.redBikePoint1),
        };
        foreach (var (getOn, getOff, arrow, riding, spawnPoint) in bikes)
        {
            // lastVehicle is set back to 1 before each ride, so the later check for 2 proves that
            // this get-on set it and not the ride before.
            CarChange.lastVehicle = 1;
            getOn();
            Assert.False(arrow.activeSelf || cars.thirdPerson.activeSelf);
            Assert.Equal(riding, Game.Active(riding));
            Assert.Equal(2, CarChange.lastVehicle);
            // Getting off should hide every riding object, show the arrow, the player and the
            // player camera, and put the player at that bike's own spawn point.
            getOff();
            Assert.Empty(Game.Active(riding));
            Assert.True(arrow.activeSelf && cars.thirdPerson.activeSelf && cars.thirdPersonCamera.activeSelf);
            Assert.Equal(spawnPoint.transform.position, cars.thirdPerson.transform.position);
        }
    }

    [Fact]
    public void PanelsCloseWithAClickAndBikesReset()
    {
        // Game.Job(2) takes and confirms job 2, which leaves the timer panel showing. By the end
        // of the loop the closers are expected to have hidden it.
        var city = Game.Job(2);
        var panels = city.panels;
        Assert.True(panels.timerPanel.activeSelf);
        var closers = new (System.Action close, GameObject panel)[]
        {
            (panels.cancelSelectMission, panels.objectivePanel), (panels.offWarningPanel, panels.warningPanel),
            (panels.offLoseOanel, panels.losePanel), (panels.offmiddlePanel, panels.middlePanel), (panels.offWinPanel, panels.winPanel),
        };
        var sound = city.audio.GetComponent<AudioSource>();
        foreach (var (close, panel) in closers)
        {
            Assert.False(panel.activeSelf);
            panel.SetActive(true);
            // The clip is cleared before each close, so Plays can pass only if that close set the
            // button clip and started it.
            sound.clip = null;
            close();
            Assert.False(panel.activeSelf);
            Assert.True(Game.Plays(sound, city.audio.buttonAudioClip));
        }
        Assert.False(panels.timerPanel.activeSelf);

        // Tilting the blue bike 80 degrees about z checks that the reset restores its rotation as
        // well as its position.
        panels.blueBikePosition.transform.Rotate(0, 0, 80);
        panels.resetBikesPosition();
        Assert.Equal(new Vector3(-1500, -4.2f, -400), panels.redBikePosition.transform.position);
        Assert.Equal(new Vector3(-220, -4.2f, 920), panels.blueBikePosition.transform.position);
        Assert.Equal(Quaternion.identity, panels.blueBikePosition.transform.rotation);
    }

    [Fact]
    public void ABikeCrashShowsTheRestartPanelUnlessIntoTraffic()
    {
        var city = Game.City();
        Assert.False(city.bikeRestart.restartPanel.activeSelf);
        // Hit sends OnCollisionEnter with a Collision that wraps the other object. A crash into
        // traffic should leave the restart panel hidden, and a crash into a bystander should show
        // it.
        Game.Hit(city.bikeRestart, city.traffic.gameObject);
        Assert.False(city.bikeRestart.restartPanel.activeSelf);
        Game.Hit(city.bikeRestart, city.bystander.gameObject);
        Assert.True(city.bikeRestart.restartPanel.activeSelf);
    }

    [Fact]
    public void BystandersDieUnderPlayerVehiclesAndTrafficStopsForThem()
    {
        var city = Game.City();
        // Traffic hitting a bystander should leave it in place. The player's current car should
        // destroy it, after which the object tests as false.
        Game.Hit(city.bystander, city.traffic.gameObject);
        Assert.True(city.bystander.gameObject);
        Game.Hit(city.bystander, CarChange.currentCar);
        Assert.False(city.bystander.gameObject);

        var traffic = city.traffic;
        var mover = traffic.GetComponent<hoMove>();
        var body = traffic.GetComponent<Rigidbody>();
        // A touch from the player's first child should not stop the traffic; only a touch from the
        // player object itself should pause the mover, set its speed to 0 and make the body
        // kinematic.
        Game.Touch(traffic, city.player.transform.GetChild(0).gameObject);
        Assert.False(mover.paused);
        Game.Touch(traffic, city.player.gameObject);
        Assert.True(mover.paused && mover.speed == 0 && body.isKinematic);
        var at = traffic.transform.position;
        // With the mover paused, a 1-second frame should leave the car where it was.
        Engine.RunFrame(1);
        Assert.Equal(at, traffic.transform.position);
        Game.Touch(traffic, city.player.gameObject, "OnTriggerExit");
        Assert.False(mover.paused || body.isKinematic);
        // After the exit the speed is back at 20. hoMove moves the car by forward × speed ×
        // deltaTime, so one 1-second frame gives 20 × 1 = 20 units along +z.
        Assert.Equal(20, mover.speed);
        Engine.RunFrame(1);
        Assert.Equal(at + Vector3.forward * 20, traffic.transform.position);
    }
}
