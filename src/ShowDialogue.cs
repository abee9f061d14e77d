using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using Fungus;

public class ShowDialogue : MonoBehaviour {

	public List<List<string>> characterList = new List<List<string>>();

	private List<string> tempTextList = new List<string> ();
	private int currCharacter;
	private System.IO.StringReader fileRef;

	/// <summary>
	/// Index 0 of each block is the character name, so the text starts at 1.
	/// </summary>
	private int currLine = 1; //1 because the first line is the name of the character

	private List<GameObject>charChatBox = new List<GameObject>();

	void Start () {
		if (!LoadText (this.gameObject.name)) return;
		for (int i = 0; i < characterList.Count; i++) {

			//remove the positional character that represents positioning on the screen
			characterList [i] [0] = (characterList [i] [0]).Substring (1);

			//Store the character chatboxes in a list based on the character name and chatbox for easy retrieving
			GameObject curr = GameObject.Find (characterList [i] [0] + "ChatBox");
			// A chatbox that is missing adds null, and the loop below then throws.
			charChatBox.Add (curr);

		}


		foreach(GameObject chatbox in charChatBox) {

			if (chatbox.activeSelf) {
				chatbox.SetActive (false);
			}
		}

		ShowCharacterChatBox (0);

		charChatBox[0].transform.FindChild (characterList [0][0] + "Dialogue").GetComponent<Text>().text = characterList[0][1];		//after showing first chatbox, update the text.
	}

	//store text file from Resources folder into a list for the chatboxes.
	bool LoadText (string fileName) { 

		TextAsset file = Resources.Load<TextAsset> ("Cutscenes and Dialogues/" + fileName);
		if (file == null) { Debug.Log ("File txt for dialogue not found."); return false; }	//if the file is not found, show error message.
		fileRef = new System.IO.StringReader (file.text);

		// Each block ends with "/end"; its lines become one entry of characterList. The line break
		// after the last "/end" is trimmed, so it makes no empty block.
		tempTextList = fileRef.ReadToEnd ().TrimEnd ().Split (new[] {"/end"}, System.StringSplitOptions.RemoveEmptyEntries).ToList();

		for (int i = 0; i < tempTextList.Count; i++) {
			characterList.Add (tempTextList [i].Split (new [] {"\r\n"}, System.StringSplitOptions.RemoveEmptyEntries).ToList());
		}

		fileRef.Close ();
		Debug.Log (characterList);
		return true;
	}

	//this function is for showing the chatbox of the current character and hiding the chatbox of the previous character.
	public void ShowCharacterChatBox(int charNo) {

		//characterList[0][0] is the current character name
		//the search for the previous character chatbox is through the list of all gameobjects of character chatboxes.

		//hide the previous active chatbox
		for (int i = 0; i < charChatBox.Count; i++) {
			if (charChatBox [i].name == characterList [currCharacter] [0] + "ChatBox") {
				charChatBox [i].SetActive (false);
				break; //no need to loop any further if the GameObject found.
			}
		}
			
		//show the corresponding chatbox of the current character.
		for(int j = 0; j < charChatBox.Count; j++) {
			if(charChatBox[j].name == characterList[charNo][0] + "ChatBox") {
				charChatBox [j].SetActive (true);
				break;
			}
		}

		currCharacter = charNo;
	}

	//this function is for updating the text in the chatbox to the next line if the player clicks next.
	public void NextLine() {
		Debug.Log (currLine + 1);
		// "/convoEnd" has to be followed by the name of the scene to load on the next line of that
		// block.
		if ((currLine + 1) != characterList[currCharacter].Count && characterList[currCharacter][currLine + 1] == "/convoEnd" ) {	//if the convo is ended
			Application.LoadLevel(characterList[currCharacter][currLine + 2]);										//load next level
		}

		//checking if this is the end of the chatbox, go to the next one if yes.
        //else, just update the next line onto the chatbox.
		else if ((currLine + 1) == characterList[currCharacter].Count) {
			ShowCharacterChatBox (currCharacter + 1);
			currLine = 1;
			charChatBox[currCharacter].transform.FindChild (characterList [currCharacter][0] + "Dialogue").GetComponent<Text>().text = characterList[currCharacter][currLine];
		} else {
			currLine += 1;
			Debug.Log (characterList [currCharacter].Count);
			charChatBox[currCharacter].transform.FindChild (characterList [currCharacter][0] + "Dialogue").GetComponent<Text>().text = characterList[currCharacter][currLine];
		}
	}
}
