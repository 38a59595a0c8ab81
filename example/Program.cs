// The game's start: does the host's part, building each scene as SceneManager names it, running
// frames and clicking as a player would, and prints what the player sees.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Advances game time in half-second frames until seconds is covered. Frames(1) runs frames at t =
// 0 and t = 0.5, so RunFrame is called twice, and the first call gives newly woken scripts their
// Start before any Update. A value of zero or less runs no frame.
static void Frames(float seconds)
{
    for (float t = 0; t < seconds; t += 0.5f)
        Engine.RunFrame(0.5f);
}

// Gives the name of the first object in the array whose own active flag is set, ignoring its
// parents. If no flag is set, Find returns null and reading name throws.
static string Shown(GameObject[] objects) => Array.Find(objects, o => o.activeSelf).name;

SceneManager.LoadScene("MainMenu");
// Build switches on the active scene's name, so LoadScene has to come first.
var menu = (ManinMenuScript)Scenes.Build();
Frames(1);
Console.WriteLine($"Main menu: exit dialog shown {menu.exitMenu.activeSelf}, loading screen shown {menu.loadingScreen.activeSelf}");
menu.playGame();
Console.WriteLine($"Play: loading screen shown {menu.loadingScreen.activeSelf}; scene {SceneManager.GetActiveScene().name}");

// This is built from whichever scene playGame left active. The cast assumes the garage, and Build
// throws on a scene name it does not know.
var garage = (VehicleSelection)Scenes.Build();
Frames(1);
Console.WriteLine($"Garage: cash {garage.cashText.text}; {Shown(garage.Cars)} at {garage.cashPriceText.text}, locked {garage.lockImage.activeSelf}");
garage.nextVehicle();
Frames(1);
garage.buycar();
Console.WriteLine($"Next: {Shown(garage.Cars)} at {garage.cashPriceText.text}; Buy: fail dialog shown {garage.buyFailMenu.activeSelf}");
garage.BuyFailMenu();
garage.previousVehicle();
Frames(1);
garage.buycar();
Console.WriteLine($"Back: {Shown(garage.Cars)} at {garage.cashPriceText.text}; Buy: confirm dialog shown {garage.butSuccesMenu.activeSelf}");
garage.BuyConfirmed();
Frames(1);
Console.WriteLine($"Bought: cash {garage.cashText.text}, locked {garage.lockImage.activeSelf}");
garage.playSelected();
Console.WriteLine($"Play: scene {SceneManager.GetActiveScene().name}");

var city = (City)Scenes.Build();
Frames(1);
var cars = city.vehicles;
var walker = city.player.GetComponent<Collider>();
// The materials getter hands back a copy, so only the names are read here.
var wheel = cars.wheel1.GetComponent<Renderer>().materials.Select(m => m.name);
Console.WriteLine($"City: the {CarChange.currentCar.name} stands, wheels {string.Join(" and ", wheel)}; cash {city.cash.GetComponent<Text>().text}");
city.menu.startObjectiveOk();
// Plays the engine's part in a trigger by sending the walker's collider to the car trigger.
// SendMessage does nothing unless that object is active in hierarchy.
city.carTrigger.gameObject.SendMessage("OnTriggerEnter", walker);
Console.WriteLine($"At the car: Get In shown {city.carTrigger.getInButton.activeSelf}");
cars.getInCar();
Console.WriteLine($"Get in: walking {cars.thirdPerson.activeSelf}, car camera on {cars.saloonCarCamera.activeSelf}");
cars.outOfCar();
Frames(1);
Console.WriteLine($"Get out: walking {cars.thirdPerson.activeSelf} at {cars.thirdPerson.transform.position}");

// startPoints[0] is job 2's marker and its first child is a spot tagged "2", so the walker is told
// it reached job 2.
city.player.gameObject.SendMessage("OnTriggerEnter", city.levels.startPoints[0].transform.GetChild(0).GetComponent<Collider>());
Console.WriteLine($"Job marker 2: \"{city.player.objectiveText.text}\" for ${city.player.cashToAddText.text}");
city.player.startMission();
var timer = city.player.timeObject.GetComponent<Text>();
Console.WriteLine($"Confirm: timer {timer.text}");
for (int second = 1; second <= 3; second++)
{
    Frames(1);
    Console.WriteLine($"  timer {timer.text}");
}

cars.getInCar();
// missionPoint[0] is a checkpoint whose next point is missionPoint[1], an end point, which the
// walker reaches on foot below.
city.levels.missionPoint[0].SendMessage("OnTriggerEnter", CarChange.currentCar.GetComponent<Collider>());
var checkpoint = city.levels.missionPoint[0].GetComponent<MiddleScript>();
Console.WriteLine($"Refuel checkpoint: \"{checkpoint.middleText.text}\"");
city.panels.offmiddlePanel();
cars.outOfCar();
city.levels.missionPoint[1].SendMessage("OnTriggerEnter", walker);
var end = city.levels.missionPoint[1].GetComponent<EndPoint>();
Console.WriteLine($"End point: \"{end.winText.text.Replace("\n", " / ")}\"; cash {city.cash.GetComponent<Text>().text}");
