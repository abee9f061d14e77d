using UnityEngine;

using System.Collections.Generic;
using System.Linq;

public class ImportText : MonoBehaviour {

	//use this to import dialogue text from the Resources folder

	public List<List<string>> dialogueList = new List<List<string>> ();
	List<string> tempList = new List<string>();
	List<string> splitLine = new List<string>();

	// Use this for initialization
	void Awake () {
	
	}

	void Start(){
	}
	
	// Update is called once per frame
	void Update () {

	}

	public List<List<string>> importer(string filename){

		// Reads the file from the Resources folder, which a built player holds as well as the editor.
		System.IO.StringReader myFile = new System.IO.StringReader( Resources.Load<TextAsset> ("Dialogue/" + filename).text)	;
		// Splits only on "\r\n", so a file with just "\n" line endings comes out as a single line.
		// Blank lines are dropped.
		tempList = myFile.ReadToEnd().Split(new[] {"\r\n"}, System.StringSplitOptions.RemoveEmptyEntries).ToList();

		foreach (string i in tempList) {
			// A line with no '|' gives one field, and the caller's index 1 then throws.
			splitLine = i.Split (new[] {"|"}, System.StringSplitOptions.RemoveEmptyEntries).ToList ();    // or replace it with any other character as per needs 
			dialogueList.Add (splitLine);
		}

		myFile.Close();
		
		// This returns the same list every time, and each call appends to it.
		return dialogueList;
	}	
}
