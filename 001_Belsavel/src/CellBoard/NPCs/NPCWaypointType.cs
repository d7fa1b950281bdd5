/*
 * Kinds of NPC waypoint; None is first, so it is the default value.
 */
namespace Belsavel.CellBoard.NPCs {

    public enum NPCWaypointType {
        None,
        Chair,
        Counter,
        DoorEntry,
        DoorExit,
        Host,
        BakerCounter,
        Appliance,
        Road,
        Pantry
    }
}
