/*
 * Covers the cutscene key prompts, the ResetAnimTrigger command, the rhythm step counter, the
 * slider messages and save and restore, reading animator parameters, flowchart variables and
 * command summaries from printed output.
 */
using System.IO;
using Fungus;
using Xunit;

public class SmallJobsTests {
	[Fact]
	public void CutscenePromptsAndAnimatesTheDancerForKeysInTime () {
		string output = Session.Run ("Cutscene", "click Dancer", "wait 2", "press right", "show Dancer");
		// The prompt and result lines must appear in this order with nothing between them.
		Assert.Contains ("START\nPRESS RIGHT!\nSHAKE IT\n", output);
		Assert.EndsWith ("TestBoolean=True\n", output);
		output = Session.Then ("wait 5", "press up", "press down", "show Dancer");
		Assert.Contains ("PRESS UP THEN DOWN\nOTHER WAY TOO\nHEY MACARENA\n", output);
		Assert.EndsWith ("TestBoolean=False CircularGo=True\n", output);
		Assert.DoesNotContain ("Y U SO SLOW?", output);
	}

	[Fact]
	public void CutsceneIgnoresKeysOutsideTheirWindowAndCallsALatePlayerSlow () {
		// A key pressed before the dancer is clicked, or before its prompt, does nothing; the late
		// keys earn only the slow message.
		string output = Session.Run ("Cutscene", "press right", "click Dancer", "press right", "wait 6", "press up", "wait 2", "press down", "wait 3", "press up");
		Assert.Contains ("Y U SO SLOW?", output);
		Assert.Contains ("PRESS UP THEN DOWN", output);
		Assert.DoesNotContain ("SHAKE IT", output);
		Assert.DoesNotContain ("OTHER WAY TOO", output);
		Assert.DoesNotContain ("HEY MACARENA", output);
	}

	[Fact]
	public void ResetAnimTriggerResetsTheTriggerAndShowsItsSummary () {
		string output = Session.Run ("Cutscene", "call Dancer SetTrigger Jump", "show Dancer", "call Flowchart ExecuteBlock", "show Dancer", "show Flowchart");
		Assert.Contains ("Jump=True\n", output);
		Assert.Contains ("Jump=False\n", output);
		Assert.EndsWith ("command \"Dancer (Jump)\"\n", output);
	}

	[Fact]
	public void ResetAnimTriggerWithNoAnimatorLetsTheFlowchartGoOn () {
		Session.Run ("Cutscene", "call Dancer SetTrigger Jump");
		ResetAnimTrigger first = (ResetAnimTrigger)UnityEngine.Object.FindObjectOfType (typeof (ResetAnimTrigger));
		// A second command on the same dancer keeps the animator and the first loses it, so the
		// block runs an erroring command before a working one.
		ResetAnimTrigger second = first.gameObject.AddComponent<ResetAnimTrigger> ();
		second.animator = first.animator;
		second.parameterName = "Jump";
		first.animator = null;
		string output = Session.Then ("call Flowchart ExecuteBlock", "show Flowchart", "show Dancer");
		// The error takes the place of the first command's summary, and the second still resets
		// Jump.
		Assert.Contains ("command \"Error: No animator selected\" command \"Dancer (Jump)\"", output);
		Assert.EndsWith ("Jump=False\n", output);
	}

	[Fact]
	public void RhythmCountsEveryStepAndTheStreakOnlyNearTheBar () {
		// Moving the Shoe away from its start still counts a step but zeroes the streak.
		string output = Session.Run ("Rhythm", "call Rhythm checkAndIncrement", "call Rhythm checkAndIncrement", "show RhythmFlowchart", "move Shoe 0 1", "call Rhythm checkAndIncrement", "show RhythmFlowchart");
		Assert.Contains ("totalStepCount=2 stepCount=2\n", output);
		Assert.EndsWith ("totalStepCount=3 stepCount=0\n", output);
	}

	[Fact]
	public void SliderShowsAMessagePastEachThreshold () {
		// 0.8 shows nothing, 0.9 the first message and 0.99 the second, which stays after the
		// value drops back to 0.5.
		string output = Session.Run ("Slider", "set Slider value 0.8", "show SliderText", "set Slider value 0.9", "show SliderText", "set Slider value 0.99", "set Slider value 0.5", "show SliderText");
		string[] lines = output.Trim ().Split ('\n');
		Assert.EndsWith ("text \"\"", lines [0]);
		Assert.EndsWith ("text \"Almost there...\"", lines [1]);
		Assert.EndsWith ("text \"$9.99 for DLC\"", lines [2]);
	}

	[Fact]
	public void SaveWritesTheGameAndRestoreReadsItBackButNotAMissingOne () {
		string folder = Directory.CreateTempSubdirectory ().FullName;
		// The save folder is built under a fresh temporary directory made current, and the saved
		// file is read back from there.
		Directory.CreateDirectory (Path.Combine (folder, "C:", "Savegames"));
		Directory.SetCurrentDirectory (folder);
		string output = Session.Run ("Rhythm", "save slot1", "restore slot1", "load House", "restore never");
		Assert.Contains ("Saved Game: slot1\nLoaded Game: slot1\nsavegameName slot1, currScene Rhythm\nsavegameName slot1, currScene Rhythm\n", output);
		Assert.Equal ("{\"savegameName\":\"slot1\",\"currScene\":\"Rhythm\"}", File.ReadAllText (Path.Combine (folder, "C:", "Savegames", "slot1.sav")));
	}
}
