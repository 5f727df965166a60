/*
 * Holds a flag that SwitchRoom sets to true; nothing here resets it.
 */
using UnityEngine;

public class SwitchFinished : MonoBehaviour
{
    public bool RoomSwitched;
  
    public void SwitchRoom()
    {
        RoomSwitched = true;
    }
}
