using UnityEngine;
using System.Collections.Generic;

using UnityEngine.UI;

//This class is to run the dialogue system, can be inherited by other classes.
public class DialogueSystem : MonoBehaviour {

	enum AvatarType {defaultAvatar, excited, sad};

	List<Sprite> spriteList;

	/// <summary>
	/// Each entry is one line of the scene split on '|': index 0 is the speaker id, index 1 is the
	/// text.
	/// </summary>
	List<List<string>> dialogueArray;
	int dialogueLength, currentCharId;
	Sprite currentCharPic;

	Text dialogueText, charName;
	Image characterPic;

	string currentDialogue = string.Empty;

	string currentScene;
	/// <summary>
	/// When true, reaching the end of the scene opens the choice canvas and does not go on to the
	/// next scene.
	/// </summary>
	bool ingameChoice;

	GameObject canvas_dialouge, canvas_choice;

	/// <summary>
	/// Index of the next line to show. initScene never resets it, so a scene after the first starts
	/// at whatever index the last one ended on.
	/// </summary>
	int lineNo;

	void Awake(){
		dialogueText = transform.FindChild ("Dialogue_Text").GetComponent<Text> ();
		charName = transform.FindChild ("Character_Name").GetComponent<Text> ();
		characterPic = transform.FindChild ("Character_Portrait").GetComponent<Image> ();

		// GameObject.Find only returns active objects, so both canvases need to be active when
		// this wakes.
		canvas_choice = GameObject.Find("ChoiceCanvas");
		canvas_dialouge = GameObject.Find("DialogueCanvas");
	}
		
	// Use this for initialization
	void Start () {
		initScene ();
	}
	
	// Update is called once per frame
	//use if statements to loop through the dialogue after each mouse click.
	//trigger choice once the dialogue type has reached the target.	
	void Update () {

		if (Input.GetMouseButtonDown (0)) //left click
		{	
			// Shows the next line until every line has been shown, then moves DialougeInfo on to
			// the next scene.
			if (lineNo < dialogueLength) {
				changeDialogue ();
			} else { 

				Singleton<DialougeInfo>.Instance.updateScene();

				if (ingameChoice) {
					canvas_dialouge.SetActive (false);
					canvas_choice.SetActive (true);
				} else {

					initScene();
				}
			}
		}
	}

	//set up the dialogue structure
	public void initScene(){

		canvas_dialouge.SetActive (true);
		canvas_choice.SetActive (false);
		currentScene = Singleton<DialougeInfo>.Instance.getFilename();
		ingameChoice = Singleton<DialougeInfo>.Instance.getChoice();

		Debug.Log (currentScene);

		//import text from scene txt file, convert into list of list
		dialogueArray = GetComponent<ImportText>().importer(currentScene);

		dialogueLength = dialogueArray.Count;

		//initialise the first dialogue
		changeDialogue ();
	}


	//Changes the most basic structure
	//It will be an element in the Update function
	private void changeDialogue(){
		currentDialogue = dialogueArray [lineNo] [1];
		// The speaker id has to be an integer in the text, or int.Parse throws.
		currentCharId = int.Parse( dialogueArray [lineNo] [0] );
		dialogueText.text = currentDialogue;

		//Also changes the charactear avatar and name
		SetAvatar (currentCharId);
		SetName (currentCharId);

		// Increments after showing, so lineNo counts the lines already shown.
		lineNo++;
	}

	void SetAvatar (int npcId) {
		characterPic.sprite = NPCInfo.Instance.npcList[npcId].defaultAvatar;
	}

	/// <summary>
	/// Nothing calls this private copy.
	/// </summary>
	void SetAvatarType (AvatarType type) {
		switch (type) {
		case AvatarType.defaultAvatar:
			characterPic.sprite = NPCInfo.Instance.npcList[currentCharId].defaultAvatar;
			break;
		case AvatarType.excited:
			characterPic.sprite = NPCInfo.Instance.npcList[currentCharId].excitedAvatar;
			break;
		case AvatarType.sad:
			characterPic.sprite = NPCInfo.Instance.npcList[currentCharId].sadAvatar;
			break;
		default:
			break;
		}
	}

	public void SetName (int npcId) {
		charName.text = NPCInfo.Instance.npcList[npcId].name;
	}
}
