// Stand-in for the Fungus library (namespace Fungus): a flowchart's integer variables and its
// block of commands, run in order.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Fungus {

public class Flowchart : MonoBehaviour {
	public Dictionary<string, int> variables = new Dictionary<string, int> ();

	public int GetIntegerVariable (string key) { return variables.GetValueOrDefault (key); }
	public void SetIntegerVariable (string key, int value) { variables [key] = value; }

	// Runs the commands on this object in order, each after the one before it continues.
	public void ExecuteBlock () { Run (0); }

	internal void Run (int index) {
		Command[] commands = GetComponents<Command> ();
		if (index < commands.Length) commands [index].OnEnter ();
	}
}

public class Command : MonoBehaviour {
	public virtual void OnEnter () { }
	public virtual string GetSummary () { return ""; }
	public virtual Color GetButtonColor () { return new Color (1, 1, 1, 1); }

	public void Continue () {
		GetComponent<Flowchart> ().Run (Array.IndexOf (GetComponents<Command> (), this) + 1);
	}
}

public class CommandInfoAttribute : Attribute {
	public CommandInfoAttribute (string category, string commandName, string helpText) { }
}
}
