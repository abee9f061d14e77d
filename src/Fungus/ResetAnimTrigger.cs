/*
 * A Fungus flowchart command that clears a named trigger on an Animator, so a trigger that was set
 * but not consumed does not fire later. It then lets the flowchart continue.
 */
using UnityEngine;

namespace Fungus
{
/// <summary>
/// Resets an trigger parameter on an Animator component.
/// </summary>
[CommandInfo("Animation", 
                 "Reset Anim Trigger", 
                 "Resets a trigger parameter on an Animator component.")]
[AddComponentMenu("")]
public class ResetAnimTrigger : Command 
{
    [Tooltip("Reference to an Animator component in a game object")]
    public Animator animator;
    [Tooltip("Name of the trigger Animator parameter that will be reset")]
    public string parameterName;

    #region Public members

    public override void OnEnter()
    {
        if (animator != null)
		{
			animator.ResetTrigger(parameterName);
		}
		
        // Continue runs even when no animator is assigned, so a missing reference never stalls the
        // block.
        Continue();
    }
    
    /// <summary>
    /// Text and colour shown for this command in the Fungus editor's block list.
    /// </summary>
    public override string GetSummary()
    {
        if (animator == null)
        {
            return "Error: No animator selected";
        }
        
        return animator.name + " (" + parameterName + ")";
    }
    
    public override Color GetButtonColor() 
    { 
        return new Color32(170, 204, 169, 255); 
    }

    #endregion
}

}
