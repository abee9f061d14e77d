/*
 * An exit zone that, while passable, passes any trigger entry to the parent LevelControl, which
 * either loads the next scene or records a crash and reloads. LevelControl calls MakeNotPassable
 * for exits it has already recorded, which gives the exit a different, fully opaque sprite and
 * makes its collider solid.
 */
using UnityEngine;

public class ExitObjectScript : MonoBehaviour
{
    private enum ExitType { nextScene, crashCar }

    [SerializeField]
    private string nextSceneName;
    [SerializeField]
    private Sprite notPassableSprite;
    [SerializeField]
    private ExitType exitType = ExitType.crashCar;

    private bool passable = true;

    public void MakeNotPassable()
    {
        Debug.Log(gameObject.name + "NOT PASSABLE");

        // Set the sprite to full opacity
        GetComponent<SpriteRenderer>().color = new Color(GetComponent<SpriteRenderer>().color.r, GetComponent<SpriteRenderer>().color.g, GetComponent<SpriteRenderer>().color.b, 1f);

        // Change the sprite to the 'not passable' sprite
        GetComponent<SpriteRenderer>().sprite = notPassableSprite;

        // Make the exit object collider to not be a trigger
        GetComponent<BoxCollider2D>().isTrigger = false;

        // Once the collider is solid, Unity sends collision events instead of trigger events, and
        // this flag also ignores any trigger entry that still arrives.
        passable = false;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (passable)
        {
            switch (exitType)
            {
                case ExitType.nextScene:
                    // The GameObject's name serves as the exit name that LevelControl looks up in
                    // the level's exit list.
                    GetComponentInParent<LevelControl>().LoadNextScene(nextSceneName, gameObject.name);
                    break;
                case ExitType.crashCar:
                    GetComponentInParent<LevelControl>().CrashAtExit(gameObject.name);
                    break;
                default:
                    Debug.Log("ExitType not valid!");
                    break;
            }
        }
    }
}
