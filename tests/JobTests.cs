/*
 * Tests for jobs in the city: taking a job at its marker, each job's reward and first mission
 * point, checkpoints passing to the next point, police jobs, the rival vehicle, finishing and pay,
 * the rate-us prompt, the countdown timer and police busts. Jobs are numbered 2 to 10, as stored
 * in the "LevelId" pref. Game.Spot finds the shown child of startPoints[job − 2], and missionPoint
 * holds every job's points in one array, so each job starts at its own offset.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JobTests
{
    /// <summary>
    /// Looks up a mission point by its index in that shared array, not by its place within a job.
    /// </summary>
    static GameObject Point(City city, int index) => city.levels.missionPoint[index];

    [Fact]
    public void TakingAJobAtItsMarker()
    {
        // Before any job, each marker should show exactly one child, and no mission point or
        // police car should show.
        var city = Game.City();
        Assert.True(Game.MarkersShown(city));
        Assert.Empty(Game.Active(city.levels.missionPoint));
        Assert.False(city.levels.copCars.activeSelf);

        // Touching job 2's marker only stores LevelId 2, fills in the objective and the reward of
        // 500, and opens the confirmation menu. The job itself starts only with startMission.
        Game.Touch(city.player, Game.Spot(city, 2));
        Assert.Equal(2, PlayerPrefs.GetInt("LevelId"));
        Assert.StartsWith("Take the vehicle to the fuel station", city.player.objectiveText.text);
        Assert.Equal("500", city.player.cashToAddText.text);
        Assert.True(city.player.confirmationMenu.activeSelf);

        // Starting should show only the job's first point, hide both children of every marker and
        // set the timer to 3:00.
        city.player.startMission();
        Assert.Equal(new[] { Point(city, 0) }, Game.Active(city.levels.missionPoint));
        Assert.DoesNotContain(city.levels.startPoints, m => m.transform.GetChild(0).gameObject.activeSelf || m.transform.GetChild(1).gameObject.activeSelf);
        Assert.Equal("3:00", city.player.timeObject.GetComponent<Text>().text);
        Assert.False(city.player.confirmationMenu.activeSelf);
    }

    [Fact]
    public void EachJobShowsItsRewardAndStartsAtItsFirstPoint()
    {
        var city = Game.City();
        // Getting in and out of the car sets lastVehicle to 1, which job 8 needs. Without it, job
        // 8 would only warn, as Job8WithoutACarOnlyWarns shows.
        city.vehicles.getInCar();
        city.vehicles.outOfCar();
        string[] rewards = { "500", "1000", "800", "500", "1200", "800", "500", "1000", "2000" };
        // firstPoint[job − 2] is the index of each job's first point; job 6, for example, starts
        // at missionPoint[7]. Police should be out only when job % 3 == 0, which holds for jobs 3,
        // 6 and 9.
        int[] firstPoint = { 0, 2, 4, 6, 7, 9, 11, 12, 14 };
        for (int job = 2; job <= 10; job++)
        {
            Game.Touch(city.player, Game.Spot(city, job));
            Assert.Equal(job, PlayerPrefs.GetInt("LevelId"));
            Assert.Equal(rewards[job - 2], city.player.cashToAddText.text);
            city.player.startMission();
            Assert.Equal(new[] { Point(city, firstPoint[job - 2]) }, Game.Active(city.levels.missionPoint));
            Assert.Equal(job % 3 == 0, city.levels.copCars.activeSelf);
            // Points, police and markers are reset after each job so that the next marker touch
            // starts from the same state as the first.
            city.levels.offAllMissionsPoints();
            city.levels.copCars.SetActive(false);
            city.levels.onStartPoints();
        }
    }

    [Fact]
    public void Job8WithoutACarOnlyWarns()
    {
        var city = Game.City();
        // LevelId is preset to 7 so the test can show that refusing job 8 leaves it unchanged.
        PlayerPrefs.SetInt("LevelId", 7);
        // Riding the bike records lastVehicle as 2, so job 8's marker should warn that a car is
        // needed instead of offering the job.
        city.vehicles.getOnBike();
        city.vehicles.outOfBike();
        Game.Touch(city.player, Game.Spot(city, 8));
        Assert.True(city.player.warningPanel.activeSelf);
        Assert.Equal("You need a car to complete this job.", city.player.warningText.text);
        Assert.False(city.player.confirmationMenu.activeSelf);
        Assert.Equal(7, PlayerPrefs.GetInt("LevelId"));
    }

    [Fact]
    public void ACheckpointPassesOnToTheNextPoint()
    {
        var city = Game.Job(2);
        var checkpoint = Point(city, 0).GetComponent<MiddleScript>();
        Game.Touch(checkpoint, CarChange.currentCar);
        Assert.Equal("Vehicle refueled. Now go and collect ransom from designated location.", checkpoint.middleText.text);
        Assert.True(checkpoint.middleMenu.activeSelf);
        Assert.Equal(new[] { Point(city, 1) }, Game.Active(city.levels.missionPoint));
    }

    [Fact]
    public void ACheckpointIgnoresTheWrongVehicleAndJobs5And8()
    {
        // Job 4 starts at missionPoint[4]. At this checkpoint, touches from the current car, from
        // the player, and from the blue bike while LevelId is 5 or 8 are all expected to do
        // nothing.
        var city = Game.Job(4);
        var checkpoint = Point(city, 4).GetComponent<MiddleScript>();
        Game.Touch(checkpoint, CarChange.currentCar);
        Game.Touch(checkpoint, city.player.gameObject);
        foreach (var job in new[] { 5, 8 })
        {
            PlayerPrefs.SetInt("LevelId", job);
            Game.Touch(checkpoint, city.vehicles.blueBike);
        }
        Assert.False(checkpoint.middleMenu.activeSelf);
        Assert.True(checkpoint.gameObject.activeSelf);

        PlayerPrefs.SetInt("LevelId", 4);
        // Only with LevelId 4 should the blue bike pass the checkpoint on to point 5.
        Game.Touch(checkpoint, city.vehicles.blueBike);
        Assert.Equal(new[] { Point(city, 5) }, Game.Active(city.levels.missionPoint));
    }

    [Fact]
    public void PoliceJobCheckpointsCallThePoliceOff()
    {
        // Each pair is a police job and its first point: 3 → 2, 6 → 7 and 9 → 12. Touch goes
        // through the Transform's gameObject, so passing the Transform reaches the same object.
        foreach (var (job, point) in new[] { (3, 2), (6, 7), (9, 12) })
        {
            var city = Game.Job(job);
            Assert.True(city.levels.copCars.activeSelf);
            Game.Touch(Point(city, point).transform, city.vehicles.redBike);
            Assert.False(city.levels.copCars.activeSelf);
            Assert.Equal(new[] { Point(city, point + 1) }, Game.Active(city.levels.missionPoint));
        }
    }

    [Fact]
    public void TheRivalVehicleBreaksUnderBatHits()
    {
        var city = Game.Job(10);
        var checkpoint = Point(city, 14).GetComponent<MiddleScript>();
        Game.Touch(checkpoint, city.vehicles.blueBike);
        // Passing job 10's first checkpoint, missionPoint[14], should show the rival vehicle as
        // its next point. The middle panel is closed before the hits begin.
        var rival = checkpoint.nextPoint.GetComponent<HitCar>();
        Assert.True(rival.gameObject.activeSelf);
        city.panels.offmiddlePanel();
        var bat = city.player.transform.GetChild(0).gameObject;
        // The bat is the player's first child. Its sound should play from the 15th hit on, while
        // 24 hits are not yet enough to show the message.
        for (int hit = 1; hit <= 24; hit++)
        {
            Game.Touch(rival, bat);
            Assert.Equal(hit >= 15, rival.GetComponent<AudioSource>().isPlaying);
        }
        // A touch from the player's body should not count as a hit. The 25th bat hit should then
        // show the damage message and the next point.
        Game.Touch(rival, city.player.gameObject);
        Assert.False(rival.middleMenu.activeSelf);
        Game.Touch(rival, bat);
        Assert.Equal("Vehicle damanged. Now get out of site.", rival.middleText.text);
        Assert.True(rival.middleMenu.activeSelf && rival.nextPoint.activeSelf);
    }

    [Fact]
    public void FinishingAJobPaysItsReward()
    {
        var city = Game.Job(2);
        // The current car finishes job 2's checkpoint but not its end point; the player on foot is
        // expected to finish there.
        Game.Touch(Point(city, 0).transform, CarChange.currentCar);
        var end = Point(city, 1).GetComponent<EndPoint>();
        Game.Touch(end, CarChange.currentCar);
        Assert.False(end.endGameNote.activeSelf);

        Game.Touch(end, city.player.gameObject);
        Assert.True(Game.Plays(city.audio.GetComponent<AudioSource>(), city.audio.completeMission));
        Assert.True(end.endGameNote.activeSelf);
        Assert.Equal("$500\nRansom Collected.", end.winText.text);
        // Reset leaves 0 cash, so the 500 reward leaves exactly 500, both saved and on screen. The
        // last recorded ad call shows the gameplay-end interstitial.
        Assert.Equal(500, PlayerPrefs.GetInt("cash"));
        Assert.Equal("500", city.cash.GetComponent<Text>().text);
        Assert.False(end.timerPanel.activeSelf);
        Assert.Empty(Game.Active(city.levels.missionPoint));
        Assert.True(Game.MarkersShown(city));
        Assert.Equal("showAd interstitialOnGpEnd", MoPubAds.calls.Last());
    }

    [Fact]
    public void RateUsShowsOnEveryThirdCompletionUntilRated()
    {
        var city = Game.City();
        var panel = city.menu.rateUsPanel;
        // Completes job 5 directly, through startMission(5) and its first point missionPoint[6],
        // reached on the blue bike.
        void Complete()
        {
            PlayerPrefs.SetInt("LevelId", 5);
            city.levels.startMission(5);
            Game.Touch(Point(city, 6).transform, city.vehicles.blueBike);
        }
        Complete();
        Complete();
        Assert.False(panel.activeSelf);
        // The prompt should stay hidden after two completions and show after the third.
        Complete();
        Assert.True(panel.activeSelf);
        city.menu.rateUSButton();
        for (int i = 0; i < 3; i++)
            Complete();
        Assert.False(panel.activeSelf);
        Assert.Equal(3000, PlayerPrefs.GetInt("cash"));
    }

    [Fact]
    public void TheTimerCountsDownAndFailsTheJobAtZero()
    {
        var city = Game.Job(2);
        var timer = city.player.timeObject;
        var text = timer.GetComponent<Text>();
        // Job 2 starts at 3:00. After 1 + 50 seconds, 180 − 51 = 129 seconds are left, which shows
        // as 2:09.
        Game.Seconds(1);
        Assert.Equal("2:59", text.text);
        Game.Seconds(50);
        Assert.Equal("2:09", text.text);
        // With the timer object inactive it no longer counts down.
        timer.SetActive(false);
        Game.Seconds(2);
        Assert.Equal("2:09", text.text);

        city = Game.Job(3);
        timer = city.player.timeObject;
        text = timer.GetComponent<Text>();
        Assert.Equal("4:00", text.text);
        // Job 3 starts at 4:00. After 240 seconds the timer shows 0:00 but is still active; only
        // the next second fails the job.
        Game.Seconds(240);
        Assert.Equal("0:00", text.text);
        Assert.True(timer.activeSelf);
        Game.Seconds(1);
        Assert.True(Game.Plays(city.audio.GetComponent<AudioSource>(), city.audio.misionFail));
        Assert.True(city.timer.failDialog.activeSelf);
        // The fail should turn off the timer, the police and every mission point, and show the
        // markers again.
        Assert.False(timer.activeSelf || city.levels.copCars.activeSelf);
        Assert.Empty(Game.Active(city.levels.missionPoint));
        Assert.True(Game.MarkersShown(city));
    }

    [Fact]
    public void PoliceChaseAndBustOnTheThirdHit()
    {
        var city = Game.Job(3);
        var police = city.levels.copCars.transform.GetChild(0);
        // After one frame the first police car's agent should head for the player's new position,
        // and its first child, the wheel, should have turned.
        city.player.transform.position = new Vector3(3, 0, 4);
        var wheel = police.GetChild(0).rotation;
        Engine.RunFrame(0.02f);
        Assert.Equal(city.player.transform.position, police.GetComponent<NavMeshAgent>().destination);
        Assert.NotEqual(wheel, police.GetChild(0).rotation);

        var bust = police.GetComponent<policeCatch>();
        // After a car, a bike and an on-foot hit the bust note is still hidden. The fourth hit,
        // from the car again, should bust the player and end the job as a timeout does.
        Game.Hit(bust, CarChange.currentCar);
        Game.Hit(bust, city.vehicles.blueBike);
        Game.Hit(bust, city.player.gameObject);
        Assert.False(bust.failedNote.activeSelf);
        Game.Hit(bust, CarChange.currentCar);
        Assert.Equal("Busted\nJob Failed ...!", bust.failedText.text);
        Assert.True(bust.failedNote.activeSelf);
        Assert.True(Game.Plays(city.audio.GetComponent<AudioSource>(), city.audio.misionFail));
        Assert.False(bust.timer.activeSelf || city.levels.copCars.activeSelf);
        Assert.Empty(Game.Active(city.levels.missionPoint));
        Assert.True(Game.MarkersShown(city));
    }
}
