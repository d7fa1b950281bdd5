/*
 * Adapters that let a protobuf-net ProtoReader deserialize enum values through one uniform
 * object-in, object-out signature. Each method unboxes the incoming value to one specific enum
 * type, or uses that enum's default when the value is null. It then passes that value and the
 * reader to the Read overload that the compiler picks from the enum's static type. Whatever Read
 * returns is boxed into object, so a caller holding only an object can invoke any adapter the same
 * way. The methods keep no state of their own and only pass the reader along.
 */
namespace Belsavel.Core.Protobuf {
  public sealed partial class S8ProtobufTypeModel : global::ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// A null value means there is no existing value, so default(WallOrientation), the enum's zero
    /// value, is passed instead. A non-null value must unbox to WallOrientation; a boxed value of
    /// an unrelated type makes the cast throw InvalidCastException before Read runs.
    /// </summary>
    internal static object _407(object value, global::ProtoBuf.ProtoReader source) { return value == null ? Read(default(global::Belsavel.CellBoard.WallOrientation), source) : Read((global::Belsavel.CellBoard.WallOrientation)value, source); }
    internal static object _408(object value, global::ProtoBuf.ProtoReader source) { return value == null ? Read(default(global::Belsavel.Core.Initialization.BuildEnvironment), source) : Read((global::Belsavel.Core.Initialization.BuildEnvironment)value, source); }
    /// <summary>
    /// This follows the same pattern for an enum nested inside a message class, and the full
    /// global:: path names that nested type exactly.
    /// </summary>
    internal static object _409(object value, global::ProtoBuf.ProtoReader source) { return value == null ? Read(default(global::Belsavel.Core.API.ErrorMessage.ErrorType), source) : Read((global::Belsavel.Core.API.ErrorMessage.ErrorType)value, source); }
    internal static object _410(object value, global::ProtoBuf.ProtoReader source) { return value == null ? Read(default(global::Belsavel.Items.RewardItemMessage.ItemRewardType), source) : Read((global::Belsavel.Items.RewardItemMessage.ItemRewardType)value, source); }
    /// <summary>
    /// AssetQuality sits in the global namespace, so the global:: prefix alone qualifies it.
    /// </summary>
    internal static object _411(object value, global::ProtoBuf.ProtoReader source) { return value == null ? Read(default(global::AssetQuality), source) : Read((global::AssetQuality)value, source); }
    internal static object _412(object value, global::ProtoBuf.ProtoReader source) { return value == null ? Read(default(global::Belsavel.Core.Direction), source) : Read((global::Belsavel.Core.Direction)value, source); }
    internal static object _413(object value, global::ProtoBuf.ProtoReader source) { return value == null ? Read(default(global::Belsavel.Core.Anchor), source) : Read((global::Belsavel.Core.Anchor)value, source); }
    internal static object _414(object value, global::ProtoBuf.ProtoReader source) { return value == null ? Read(default(global::Belsavel.Game.BonusType), source) : Read((global::Belsavel.Game.BonusType)value, source); }
    internal static object _415(object value, global::ProtoBuf.ProtoReader source) { return value == null ? Read(default(global::Belsavel.Game.ConveyorBeltType), source) : Read((global::Belsavel.Game.ConveyorBeltType)value, source); }
    /// <summary>
    /// Each enum needs its own adapter because both the unbox cast and the chosen Read overload
    /// depend on the exact enum type. ConveyorBeltDirection therefore cannot reuse the
    /// ConveyorBeltType adapter.
    /// </summary>
    internal static object _416(object value, global::ProtoBuf.ProtoReader source) { return value == null ? Read(default(global::Belsavel.Game.ConveyorBeltDirection), source) : Read((global::Belsavel.Game.ConveyorBeltDirection)value, source); }
    internal static object _417(object value, global::ProtoBuf.ProtoReader source) { return value == null ? Read(default(global::Belsavel.Game.LevelType), source) : Read((global::Belsavel.Game.LevelType)value, source); }
    internal static object _418(object value, global::ProtoBuf.ProtoReader source) { return value == null ? Read(default(global::Belsavel.Game.LocalNotificationType), source) : Read((global::Belsavel.Game.LocalNotificationType)value, source); }
    internal static object _419(object value, global::ProtoBuf.ProtoReader source) { return value == null ? Read(default(global::Belsavel.Game.TutorialContentType), source) : Read((global::Belsavel.Game.TutorialContentType)value, source); }
    internal static object _420(object value, global::ProtoBuf.ProtoReader source) { return value == null ? Read(default(global::Belsavel.Game.TutorialComponentType), source) : Read((global::Belsavel.Game.TutorialComponentType)value, source); }
    internal static object _421(object value, global::ProtoBuf.ProtoReader source) { return value == null ? Read(default(global::Belsavel.Game.TutorialHighlightType), source) : Read((global::Belsavel.Game.TutorialHighlightType)value, source); }
  }
}
