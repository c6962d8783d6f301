/*
 * Relays levelup_number and levelup_end to Target as SendMessage calls to showLevel and close.
 */
using UnityEngine;

public class TeamLevelUpReceiver : MonoBehaviour {
    
    public GameObject Target;

    void Start()
    {
    }

    void levelup_number()
    {
        Target.SendMessage("showLevel", true);
    }

    void levelup_end()
    {
        Target.SendMessage("close", true);
    }
}
