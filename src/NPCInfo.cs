using UnityEngine;

public class NPCInfo : Singleton<NPCInfo> {

	[System.Serializable]
	public struct NPCCharacter {
		public string name;
		public Sprite defaultAvatar;
		public Sprite excitedAvatar;
		public Sprite sadAvatar;
        public string description;
	}

	public NPCCharacter[] npcList;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
