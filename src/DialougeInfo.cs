using UnityEngine;

//dialogue order will have a list of strings of dialogue scripts to call in order

public class DialougeInfo : Singleton<DialougeInfo>
{

	[System.Serializable]
	public struct DialogueTree{
		/// <summary>
		/// Name of the dialogue file, without ".txt", that ImportText reads from
		/// Resources/Dialogue.
		/// </summary>
		public string filename;
		public bool ingameChoice;
	}

	public DialogueTree[] dialogueList;
	/// <summary>
	/// Starts at 0 and only goes up; reading past the end of dialogueList throws.
	/// </summary>
	private int curr_scene;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public string getFilename(){
		return dialogueList [curr_scene].filename;
	}

	public bool getChoice(){
		return dialogueList [curr_scene].ingameChoice;
	}

	public void updateScene(){
		curr_scene++;
	}
}
