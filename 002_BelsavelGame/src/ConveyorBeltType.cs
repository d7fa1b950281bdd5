using Belsavel.Core;

// Auto-generated statics, do not modify.
namespace Belsavel.Game
{
    /// <summary>
    /// 0 means no belt; 1 to 6 are belt kinds.
    /// </summary>
    public enum ConveyorBeltType : int
    {
        None = 0,
        Type1 = 1,
        Type2 = 2,
        Type3 = 3,
        Type4 = 4,
        Type5 = 5,
        Type6 = 6,
    }
}
