/*
 * Stand-in for JsonFx as the A* Pathfinding Project ships it (Pathfinding.Serialization.JsonFx).
 * The game only imports the namespace and calls nothing in it; this type keeps the namespace
 * there.
 */
namespace Pathfinding.Serialization.JsonFx
{
    public static class JsonReader
    {
    }
}
