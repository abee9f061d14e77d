/*
 * Runs the two tween scenes and checks the printed transforms after set waits.
 */
using Xunit;

public class TweenTests {
	[Fact]
	public void BasicsMovesBothCubesThereAndBackForever () {
		// CubeA is shown at 0.5, 1 and 2 seconds and must be seen at (-1, 1), at (-2, 2) and back
		// at the origin.
		string output = Session.Run ("Basics", "wait 0.5", "show CubeA", "show CubeB", "wait 0.5", "show CubeA", "wait 1", "show CubeA", "wait 2", "show CubeB");
		Assert.Contains ("CubeA active position (-1.0, 1.0, 0.0)", output);
		Assert.Contains ("CubeB active position (2.0, 1.0, 0.0)", output);
		Assert.Contains ("CubeA active position (-2.0, 2.0, 0.0)", output);
		Assert.Contains ("CubeA active position (0.0, 0.0, 0.0)", output);
		Assert.Contains ("CubeB active position (3.0, 0.0, 0.0)", output);
	}

	[Fact]
	public void SequencesPlaysItsStepsThenEndsWhereItStarted () {
		string output = Session.Run ("Sequences", "wait 1", "show Target", "wait 1", "show Target", "wait 6", "show Target", "wait 1", "show Target");
		string[] lines = output.Trim ().Split ('\n');
		Assert.Equal ("Target active position (2.0, 2.0, 0.0) rotation (0.0, 135.0, 0.0) scale (1.0, 1.0, 1.0)", lines [0]);
		Assert.Equal ("Target active position (4.0, 2.0, 0.0) rotation (0.0, 135.0, 0.0) scale (1.0, 0.2, 1.0)", lines [1]);
		Assert.Equal ("Target active position (0.0, 0.0, 0.0) rotation (0.0, 0.0, 0.0) scale (1.0, 1.0, 1.0)", lines [2]);
		// Equal lines a second apart show that the sequence stays at its start once it ends.
		Assert.Equal (lines [2], lines [3]);
	}
}
