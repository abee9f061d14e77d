/*
 * Drives the car, camera, exit and house-timer scenes and checks printed transforms and messages.
 * Last returns the final printed line, which is the newest show because output accumulates across
 * Then; each Run restarts the scene with the car at the origin.
 */
using Xunit;

public class DrivingTests {
	static string Last (string output) { string[] lines = output.Trim ().Split ('\n'); return lines [lines.Length - 1]; }

	[Fact]
	public void CarGoesForwardAndBackAndTurnsOnlyWhenMoving () {
		// Holding right while stopped leaves the car unturned; holding up then moves it along +y,
		// and steering while moving turns it toward a negative z rotation.
		Assert.StartsWith ("Car active position (0.0, 0.0, 0.0) rotation (0.0, 0.0, 0.0)", Last (Session.Run ("Driving", "hold right 0.5", "show Car")));
		Assert.StartsWith ("Car active position (0.0, 1.0, 0.0) rotation (0.0, 0.0, 0.0)", Last (Session.Then ("hold up 0.3", "show Car")));
		Assert.Contains ("rotation (0.0, 0.0, -12.", Last (Session.Then ("hold right 0.2", "show Car")));
		Assert.StartsWith ("Car active position (0.0, -1.0, 0.0)", Last (Session.Run ("Driving", "hold down 0.3", "show Car")));
	}

	[Fact]
	public void CarCrashesAheadAboveThreeOnContactAboveTwoAndAHalfAndElseStops () {
		// A long hold ends in a front crash, a short hold then coasting gives only the contact
		// crash, and a single press is too slow to crash; a crash puts the car back at the origin.
		string output = Session.Run ("Driving", "move Car 10 0", "hold up 1", "show Car");
		Assert.Contains ("crashed in front!", output);
		Assert.StartsWith ("Car active position (0.0, 0.0, 0.0)", Last (output));

		output = Session.Run ("Driving", "move Car 10 0", "hold up 0.14", "wait 3", "show Car");
		Assert.DoesNotContain ("crashed in front!", output);
		Assert.Contains ("Crashed!", output);
		Assert.DoesNotContain ("Not fast enough", output);
		Assert.StartsWith ("Car active position (0.0, 0.0, 0.0)", Last (output));

		output = Session.Run ("Driving", "move Car 10 0", "press up", "wait 10", "show Car");
		Assert.Contains ("Not fast enough to crash...", output);
		Assert.StartsWith ("Car active position (10.0, 3.5, 0.0)", Last (output));
	}

	[Fact]
	public void CameraClosesInOnTheCarOnceItIsPastTheMargins () {
		Assert.StartsWith ("Camera active position (4.1, 2.1, -10.0)", Last (Session.Run ("Driving", "move Car 5 3", "wait 1", "show Camera")));
	}

	[Fact]
	public void ExitsLoadOrCrashOnceThenStayBlockedUntilReset () {
		string output = Session.Run ("Driving", "hold up 1", "show Intro", "load Driving", "show DrivingLevel1");
		Assert.Contains ("Intro active", output);
		// Leaving by the north exit marks it not passable, and after reloading it is a solid
		// blocked sprite while the unused south exit is still a half-transparent trigger.
		Assert.Contains ("ExitNorthNOT PASSABLE", output);
		Assert.Contains ("ExitNorth active position (0.0, 6.0, 0.0) rotation (0.0, 0.0, 0.0) scale (1.0, 1.0, 1.0) sprite Blocked alpha 1 solid", output);
		Assert.Contains ("ExitSouth active position (0.0, -6.0, 0.0) rotation (0.0, 0.0, 0.0) scale (1.0, 1.0, 1.0) sprite Exit alpha 0.5 trigger", output);
		Assert.StartsWith ("Car active position (0.0, 4.5, 0.0)", Last (Session.Then ("hold up 1", "show Car")));

		output = Session.Then ("hold down 1.5", "show ExitSouth");
		Assert.Contains ("ExitSouthNOT PASSABLE", output);
		Assert.EndsWith ("solid", Last (output));
		Assert.EndsWith ("trigger", Last (Session.Then ("call DrivingLevel1 ResetExits", "load Driving", "show ExitNorth")));
	}

	[Fact]
	public void AnUnknownLevelNameLeavesTheExitsAsTheyAre () {
		Session.Run ("Driving", "hold up 1");
		// With a level name that matches no entry, the lookup fails and the used north exit stays
		// a trigger.
		Play.levelAsset.levelList [0].drivingLevelName = "Other";
		string output = Session.Then ("load Driving", "show ExitNorth");
		Assert.Contains ("Level not found", output);
		Assert.Contains ("NullReferenceException", output);
		Assert.EndsWith ("trigger", Last (output));
	}

	[Fact]
	public void FiveHoursInTheHouseOpenTheAlleyway () {
		// Sets the house hours, has GameControl read them, then opens the driving scene to show
		// the blocker; 5 hours hides it, 4 leaves it.
		string[] stay (int hours) => new[] { "call Flowchart SetIntegerVariable timeSpentInHouse " + hours, "call GameControl setTimeInHouse", "load Driving", "show BlockingObject" };
		string output = Session.Run ("House", stay (5));
		Assert.Contains ("Too long! Alleyway is activated!", output);
		Assert.StartsWith ("BlockingObject inactive", Last (output));

		output = Session.Run ("House", stay (4));
		Assert.DoesNotContain ("Too long!", output);
		Assert.StartsWith ("BlockingObject active", Last (output));

		// With no GameControl loaded from the house, an error is printed and the blocker stays.
		output = Session.Run ("Driving", "show BlockingObject");
		Assert.Contains ("Error: An instance of GameControl is needed in the scene, but there is none.", output);
		Assert.StartsWith ("BlockingObject active", Last (output));
	}
}
