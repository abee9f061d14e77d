using UnityEngine;
using UnityEngine.UI;
using Fungus;

/* 
 * DialogueCanvasScript.cs
 * This script will be added to NPCAvatar (a GameObject in DialogueCanvas)
 * This script will contain all the required implementations for 
 * interactions between Fungus Flowchart and changing NPC Avatars
 */

public class DialogueCanvasScript : Singleton<DialogueCanvasScript> {

    /// <summary>
    /// These values pick which sprite of the current NPC the avatar shows.
    /// </summary>
    public enum AvatarType { defaultAvatar, excited, sad };
    Image NPCAvatar_Image;
    Text NPCName_Text;
    /// <summary>
    /// Set by SetAvatar, and SetAvatarType reads it; it is 0 until SetAvatar is first called.
    /// </summary>
    int currentNpcId;

    void Awake () {
        // FindChild looks only at direct children, so these two need to sit right under this
        // object with these exact names.
        NPCName_Text = transform.FindChild ("NPCName").GetComponent<Text> ();
        NPCAvatar_Image = transform.FindChild ("NPCAvatar").GetComponent<Image> ();
    }

    // Use this method to set NPC Avatar using npcId that is a parameter in the Flowchart
    public void SetAvatar (int npcId) {
        NPCAvatar_Image.sprite = NPCInfo.Instance.npcList[npcId].defaultAvatar;
        currentNpcId = npcId;
    }

    /// <summary>
    /// Changes only the expression of the NPC last set by SetAvatar.
    /// </summary>
    public void SetAvatarType (AvatarType type) {
        switch (type) {
            case AvatarType.defaultAvatar:
                NPCAvatar_Image.sprite = NPCInfo.Instance.npcList[currentNpcId].defaultAvatar;
                break;
            case AvatarType.excited:
                NPCAvatar_Image.sprite = NPCInfo.Instance.npcList[currentNpcId].excitedAvatar;
                break;
            case AvatarType.sad:
                NPCAvatar_Image.sprite = NPCInfo.Instance.npcList[currentNpcId].sadAvatar;
                break;
            default:
                break;
        }
    }

    // Use this method to set the Name of the NPC using npcId that is a parameter in the Flowchart
    public void SetName (string name) {
        NPCName_Text.text = name;
    }
}
