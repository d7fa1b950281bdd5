/*
 * The kinds of parameter value: int, float, bool or trigger.
 */
namespace Belsavel.Core
{
    public enum ParameterType
    {
        Int,
        Float,
        Bool,
        Trigger,
    }
}
