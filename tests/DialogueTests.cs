/*
 * Drives the dialogue, avatar and chat scenes with typed commands and checks the printed state of
 * named objects. Session.Then returns all output since the last Run, so later asserts still see
 * earlier text and use Substring to look only past a marker.
 */
using UnityEngine;
using Xunit;

public class DialogueTests {
	[Fact]
	public void DialogueShowsEachLineWithItsSpeakerThenTheNextSceneThenTheChoice () {
		string output = Session.Run ("Dialogue", "show DialogueCanvas", "click", "show DialogueCanvas");
		Assert.Contains ("Scene1", output);
		Assert.Contains ("text \"Hello, I am Alice.\"", output);
		Assert.Contains ("Character_Name active position (0.0, 0.0, 0.0) rotation (0.0, 0.0, 0.0) scale (1.0, 1.0, 1.0) text \"Alice\"", output);
		Assert.Contains ("sprite AliceDefault", output);
		Assert.Contains ("text \"And I am Bob.\"", output);
		Assert.Contains ("sprite BobDefault", output);
		// After one click the second line of Scene1 is showing, so Scene2 must not have loaded
		// yet.
		Assert.DoesNotContain ("Scene2", output);

		output = Session.Then ("click", "show Dialogue_Text", "show ChoiceCanvas");
		Assert.Contains ("Scene2", output);
		Assert.Contains ("text \"Which way shall we go?\"", output);
		Assert.Contains ("ChoiceCanvas inactive", output);

		// Scene2 has the choice: its end hides the dialogue and shows the choice, and then clicks do nothing.
		output = Session.Then ("click", "click", "show DialogueCanvas", "show ChoiceCanvas");
		Assert.Contains ("DialogueCanvas inactive", output);
		Assert.Contains ("ChoiceCanvas active", output);
		// Reading past the hidden canvas shows the extra click left the text as it was; the
		// asserts above must pass first, or IndexOf gives -1 and Substring throws.
		Assert.Contains ("text \"Which way shall we go?\"", output.Substring (output.IndexOf ("DialogueCanvas inactive")));
	}

	[Fact]
	public void DialogueFileThatIsNotThereIsReportedAndTheRunGoesOn () {
		Session.Run ("Dialogue");
		((DialougeInfo)Object.FindObjectOfType (typeof (DialougeInfo))).dialogueList [1].filename = "Missing";
		string output = Session.Then ("click", "click", "show Dialogue_Text");
		Assert.Contains ("NullReferenceException", output);
		// The failure must be printed, and a later show must still find Bob's line.
		Assert.Contains ("text \"And I am Bob.\"", output.Substring (output.IndexOf ("NullReferenceException")));
	}

	[Fact]
	public void AvatarSetsTheNpcSpriteExpressionAndName () {
		string output = Session.Run ("Avatar", "call DialogueCanvas SetAvatar 1", "show NPCAvatar", "call DialogueCanvas SetAvatarType sad", "show NPCAvatar",
			"call DialogueCanvas SetAvatarType excited", "call DialogueCanvas SetAvatarType 7", "show NPCAvatar", "call DialogueCanvas SetName Bob", "show NPCName");
		string[] lines = output.Trim ().Split ('\n');
		Assert.EndsWith ("sprite BobDefault", lines [0]);
		Assert.EndsWith ("sprite BobSad", lines [1]);
		// SetAvatarType 7 leaves the excited sprite in place; indexing lines this way also needs
		// each call to print nothing.
		Assert.EndsWith ("sprite BobExcited", lines [2]);
		Assert.EndsWith ("text \"Bob\"", lines [3]);
	}

	[Fact]
	public void ChatShowsEachCharactersLinesInTurnThenLoadsTheNextScene () {
		// Intro.txt ends with a line break after its last "/end", as a text file does.
		string output = Session.Run ("Chat", "show AliceChatBox", "show BobChatBox", "call Intro NextLine", "show AliceDialogue", "call Intro NextLine", "show AliceChatBox", "show BobChatBox");
		Assert.DoesNotContain ("Exception", output);
		Assert.Contains ("AliceChatBox active", output);
		Assert.Contains ("text \"Hi Bob!\"", output);
		Assert.Contains ("BobChatBox inactive", output);
		Assert.Contains ("text \"Ready for the drive?\"", output);
		Assert.Contains ("AliceChatBox inactive", output);
		Assert.Contains ("BobChatBox active", output);
		Assert.Contains ("text \"Let us go.\"", output);

		output = Session.Then ("call Intro NextLine", "show Intro", "show Car");
		// A third NextLine past the last line unloads the chat scene and loads the one with the
		// Car.
		Assert.Contains ("No object named Intro", output);
		Assert.Contains ("Car active position (0.0, 0.0, 0.0)", output);
	}
}
