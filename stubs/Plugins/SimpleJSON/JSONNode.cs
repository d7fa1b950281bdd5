/*
 * Stand-in for the SimpleJSON library. The code only imports the namespace (two change-event
 * messages in 003) and calls nothing in it; this type keeps the namespace there.
 */
namespace SimpleJSON
{
    public abstract class JSONNode
    {
    }
}
