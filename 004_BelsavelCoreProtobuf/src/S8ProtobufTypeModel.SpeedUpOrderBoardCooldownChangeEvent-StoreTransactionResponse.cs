/*
 * Converts game messages to and from the protobuf binary wire format, with one Write and one Read
 * overload per message type inside a partial TypeModel, so the static type of the argument picks
 * the serializer. Write emits each field as a header (field number plus wire type) followed by its
 * value, and writes a nested message through its own overload between StartSubItem and EndSubItem,
 * which gives the nested bytes a length prefix. Read loops over field headers until the reader
 * reports zero and dispatches on the field number, so fields may arrive in any order and unknown
 * numbers are skipped. Read fills the instance passed in and creates one only when none was given,
 * registering the new object with the reader; the order-board speed-up message is the exception
 * and must be supplied by the caller.
 */
namespace Belsavel.Core.Protobuf
{
  public sealed partial class S8ProtobufTypeModel : global::ProtoBuf.Meta.TypeModel {
  
    /// <summary>
    /// Fills an existing speed-up message from the reader; unlike the other Read overloads it never
    /// constructs one, so every path with a null instance ends in ThrowCannotCreateInstance, even
    /// when the message is empty.
    /// </summary>
    private static Belsavel.OrderBoard.ChangeEvents.SpeedUpOrderBoardCooldownChangeEventMessage Read(Belsavel.OrderBoard.ChangeEvents.SpeedUpOrderBoardCooldownChangeEventMessage instance, global::ProtoBuf.ProtoReader source) {
      int field;
      // ReadFieldHeader returns zero at the end of the current sub-item or stream, which ends the
      // loop; if an integer field number repeats, its later value overwrites the earlier one.
      while ((field = source.ReadFieldHeader()) > 0) {
        switch (field) {
          case 1:
            if (instance == null) global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(Belsavel.OrderBoard.ChangeEvents.SpeedUpOrderBoardCooldownChangeEventMessage));
            // The current nested value is passed in, so its Read fills that object. StartSubItem
            // limits that Read to the nested message's length-prefixed bytes, and EndSubItem
            // checks the boundary and returns to the outer message. The property is reassigned
            // only when the result is non-null.
            Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = instance.ChangeEventMessage; var tok = global::ProtoBuf.ProtoReader.StartSubItem(source); changeEventMessage = Read(changeEventMessage, source); global::ProtoBuf.ProtoReader.EndSubItem(tok, source); if (changeEventMessage != null) instance.ChangeEventMessage = changeEventMessage;
            break;
          case 2:
            if (instance == null) global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(Belsavel.OrderBoard.ChangeEvents.SpeedUpOrderBoardCooldownChangeEventMessage));
            // Field 2 arrives as a varint; for example the bytes 0x10 0x05 mean field 2, wire type
            // Variant, value 5, which is stored in slotId.
            int slotId = source.ReadInt32();
            instance.slotId = slotId;
            break;
          case 3:
            if (instance == null) global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(Belsavel.OrderBoard.ChangeEvents.SpeedUpOrderBoardCooldownChangeEventMessage));
            int favorCost = source.ReadInt32();
            instance.favorCost = favorCost;
            break;
          default:
            // Even an unknown field needs an instance here, so a null instance throws before
            // anything is skipped.
            if (instance == null) global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(Belsavel.OrderBoard.ChangeEvents.SpeedUpOrderBoardCooldownChangeEventMessage));
            // Fields this overload does not handle, such as field 4, are skipped according to
            // their wire type, so the fields after them are still read.
            source.SkipField();
            break;
        }
      }
      // Reached with a null instance only when the stream held no fields at all and the caller
      // supplied no object.
      if (instance == null) global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(Belsavel.OrderBoard.ChangeEvents.SpeedUpOrderBoardCooldownChangeEventMessage));
      return instance;
    }
  
    /// <summary>
    /// Writes the nested cell event as field 1 and then the craft id as field 2.
    /// </summary>
    private static void Write(Belsavel.Core.ChangeEvents.StartCraftChangeEventMessage instance, global::ProtoBuf.ProtoWriter dest) {
      // Rejects any subclass, because this method writes only the fields declared for this exact
      // type.
      if (instance.GetType() != typeof(Belsavel.Core.ChangeEvents.StartCraftChangeEventMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.ChangeEvents.StartCraftChangeEventMessage), instance.GetType());
      Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage = instance.cellChangeEventMessage;
      // A null nested message writes nothing for field 1, so a reader keeps whatever value its own
      // instance already has. When the message is present, it is written through its matching
      // overload between StartSubItem and EndSubItem, which give it a length prefix under wire
      // type String.
      if (cellChangeEventMessage != null) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);var tok = global::ProtoBuf.ProtoWriter.StartSubItem(cellChangeEventMessage, dest); Write(cellChangeEventMessage, dest); global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest); }
      int craftId = instance.craftId;
      // Integer fields are written even when zero; for example a craftId of 300 becomes the header
      // byte 0x10 followed by the varint bytes 0xAC 0x02.
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(craftId, dest);
    }
    /// <summary>
    /// Unlike the speed-up Read, a null instance is replaced by a new StartCraftChangeEventMessage
    /// on the first field, or after the loop if the message is empty.
    /// </summary>
    private static Belsavel.Core.ChangeEvents.StartCraftChangeEventMessage Read(Belsavel.Core.ChangeEvents.StartCraftChangeEventMessage instance, global::ProtoBuf.ProtoReader source) {
      int field;
      while ((field = source.ReadFieldHeader()) > 0) {
        switch (field) {
          case 1:
            // NoteObject registers the newly created object with the reader before any of its
            // fields are filled.
            if (instance == null) { instance = new Belsavel.Core.ChangeEvents.StartCraftChangeEventMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            // The current nested cell event is passed to its Read overload, so a repeated field 1
            // is read into the same object the first occurrence produced.
            Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage = instance.cellChangeEventMessage; var tok = global::ProtoBuf.ProtoReader.StartSubItem(source); cellChangeEventMessage = Read(cellChangeEventMessage, source); global::ProtoBuf.ProtoReader.EndSubItem(tok, source); if (cellChangeEventMessage != null) instance.cellChangeEventMessage = cellChangeEventMessage;
            break;
          case 2:
            if (instance == null) { instance = new Belsavel.Core.ChangeEvents.StartCraftChangeEventMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            int craftId = source.ReadInt32();
            instance.craftId = craftId;
            break;
          // The instance is created before the unknown field is skipped, so a message made only of
          // unknown fields still returns an object.
          default:
            if (instance == null) { instance = new Belsavel.Core.ChangeEvents.StartCraftChangeEventMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            source.SkipField();
            break;
        }
      }
      // An empty message still yields a new object holding the type's default values.
      if (instance == null) { instance = new Belsavel.Core.ChangeEvents.StartCraftChangeEventMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
      return instance;
    }
  
    /// <summary>
    /// Same layout as the craft event, except that field 1 holds the base ChangeEventMessage and
    /// field 2 carries questId.
    /// </summary>
    private static void Write(Belsavel.Core.ChangeEvents.StartQuestChangeEventMessage instance, global::ProtoBuf.ProtoWriter dest) {
      if (instance.GetType() != typeof(Belsavel.Core.ChangeEvents.StartQuestChangeEventMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.ChangeEvents.StartQuestChangeEventMessage), instance.GetType());
      Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = instance.ChangeEventMessage;
      if (changeEventMessage != null) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);var tok = global::ProtoBuf.ProtoWriter.StartSubItem(changeEventMessage, dest); Write(changeEventMessage, dest); global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest); }
      int questId = instance.questId;
      // Field 2 always appears in the output, so a reader always receives questId, even when it is
      // zero.
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(questId, dest);
    }
    /// <summary>
    /// Reads fields in whatever order they arrive; if field 2 repeats, questId keeps the last
    /// value.
    /// </summary>
    private static Belsavel.Core.ChangeEvents.StartQuestChangeEventMessage Read(Belsavel.Core.ChangeEvents.StartQuestChangeEventMessage instance, global::ProtoBuf.ProtoReader source) {
      int field;
      while ((field = source.ReadFieldHeader()) > 0) {
        switch (field) {
          case 1:
            if (instance == null) { instance = new Belsavel.Core.ChangeEvents.StartQuestChangeEventMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = instance.ChangeEventMessage; var tok = global::ProtoBuf.ProtoReader.StartSubItem(source); changeEventMessage = Read(changeEventMessage, source); global::ProtoBuf.ProtoReader.EndSubItem(tok, source); if (changeEventMessage != null) instance.ChangeEventMessage = changeEventMessage;
            break;
          case 2:
            if (instance == null) { instance = new Belsavel.Core.ChangeEvents.StartQuestChangeEventMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            int questId = source.ReadInt32();
            instance.questId = questId;
            break;
          default:
            if (instance == null) { instance = new Belsavel.Core.ChangeEvents.StartQuestChangeEventMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            source.SkipField();
            break;
        }
      }
      if (instance == null) { instance = new Belsavel.Core.ChangeEvents.StartQuestChangeEventMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
      return instance;
    }

    /// <summary>
    /// Writes only the capacity, always as field 1; a capacity of 0 still produces the two bytes
    /// 0x08 0x00.
    /// </summary>
    private static void Write(Belsavel.Items.StorageItemMessage instance, global::ProtoBuf.ProtoWriter dest) {
      if (instance.GetType() != typeof(Belsavel.Items.StorageItemMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Items.StorageItemMessage), instance.GetType());
      int capacity = instance.capacity;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(capacity, dest);
    }
    /// <summary>
    /// Any field other than 1 is skipped, so capacity is the only value this overload can change on
    /// the instance.
    /// </summary>
    private static Belsavel.Items.StorageItemMessage Read(Belsavel.Items.StorageItemMessage instance, global::ProtoBuf.ProtoReader source) {
      int field;
      while ((field = source.ReadFieldHeader()) > 0) {
        switch (field) {
          case 1:
            if (instance == null) { instance = new Belsavel.Items.StorageItemMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            int capacity = source.ReadInt32();
            instance.capacity = capacity;
            break;
          default:
            if (instance == null) { instance = new Belsavel.Items.StorageItemMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            source.SkipField();
            break;
        }
      }
      // With no fields in the stream, the result carries the default capacity of a new
      // StorageItemMessage.
      if (instance == null) { instance = new Belsavel.Items.StorageItemMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
      return instance;
    }
  
    /// <summary>
    /// Writes a single optional field, the nested cell event as field 1; when that event is null,
    /// the message body is empty.
    /// </summary>
    private static void Write(Belsavel.Core.ChangeEvents.StoreCellChangeEventMessage instance, global::ProtoBuf.ProtoWriter dest) {
      if (instance.GetType() != typeof(Belsavel.Core.ChangeEvents.StoreCellChangeEventMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.ChangeEvents.StoreCellChangeEventMessage), instance.GetType());
      Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage = instance.cellChangeEventMessage;
      if (cellChangeEventMessage != null) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);var tok = global::ProtoBuf.ProtoWriter.StartSubItem(cellChangeEventMessage, dest); Write(cellChangeEventMessage, dest); global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest); }
    }
    /// <summary>
    /// Mirrors the Write above: only field 1 is read into the instance, and every other field is
    /// skipped.
    /// </summary>
    private static Belsavel.Core.ChangeEvents.StoreCellChangeEventMessage Read(Belsavel.Core.ChangeEvents.StoreCellChangeEventMessage instance, global::ProtoBuf.ProtoReader source) {
      int field;
      while ((field = source.ReadFieldHeader()) > 0) {
        switch (field) {
          case 1:
            if (instance == null) { instance = new Belsavel.Core.ChangeEvents.StoreCellChangeEventMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage = instance.cellChangeEventMessage; var tok = global::ProtoBuf.ProtoReader.StartSubItem(source); cellChangeEventMessage = Read(cellChangeEventMessage, source); global::ProtoBuf.ProtoReader.EndSubItem(tok, source); if (cellChangeEventMessage != null) instance.cellChangeEventMessage = cellChangeEventMessage;
            break;
          default:
            if (instance == null) { instance = new Belsavel.Core.ChangeEvents.StoreCellChangeEventMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            source.SkipField();
            break;
        }
      }
      // An empty body still produces an instance, which is what a reader sees when Write found a
      // null nested event.
      if (instance == null) { instance = new Belsavel.Core.ChangeEvents.StoreCellChangeEventMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
      return instance;
    }
  
    /// <summary>
    /// Writes the nested base event as field 1, then five integers as fields 2 through 6 in a fixed
    /// order. The order affects only the byte layout, because Read accepts the fields in any order.
    /// </summary>
    private static void Write(Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage instance, global::ProtoBuf.ProtoWriter dest) {
      if (instance.GetType() != typeof(Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage), instance.GetType());
      Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = instance.ChangeEventMessage;
      if (changeEventMessage != null) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);var tok = global::ProtoBuf.ProtoWriter.StartSubItem(changeEventMessage, dest); Write(changeEventMessage, dest); global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest); }
      // Each of the five integers is written unconditionally, so the message always carries all of
      // them.
      int craftQueueId = instance.craftQueueId;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(craftQueueId, dest);
      int craftId = instance.craftId;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(craftId, dest);
      int productItemId = instance.productItemId;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(productItemId, dest);
      int productItemQuantity = instance.productItemQuantity;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(productItemQuantity, dest);
      // slotIndex is field 6, so its header byte is 0x30; a slotIndex of 2 is written as 0x30
      // 0x02.
      int slotIndex = instance.slotIndex;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(slotIndex, dest);
    }
    /// <summary>
    /// Each numbered case updates one integer, so when a caller supplies an instance and the stream
    /// carries only some fields, the other fields keep their current values.
    /// </summary>
    private static Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage Read(Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage instance, global::ProtoBuf.ProtoReader source) {
      int field;
      while ((field = source.ReadFieldHeader()) > 0) {
        switch (field) {
          case 1:
            if (instance == null) { instance = new Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = instance.ChangeEventMessage; var tok = global::ProtoBuf.ProtoReader.StartSubItem(source); changeEventMessage = Read(changeEventMessage, source); global::ProtoBuf.ProtoReader.EndSubItem(tok, source); if (changeEventMessage != null) instance.ChangeEventMessage = changeEventMessage;
            break;
          case 2:
            if (instance == null) { instance = new Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            int craftQueueId = source.ReadInt32();
            instance.craftQueueId = craftQueueId;
            break;
          case 3:
            if (instance == null) { instance = new Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            int craftId = source.ReadInt32();
            instance.craftId = craftId;
            break;
          case 4:
            if (instance == null) { instance = new Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            int productItemId = source.ReadInt32();
            instance.productItemId = productItemId;
            break;
          case 5:
            if (instance == null) { instance = new Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            int productItemQuantity = source.ReadInt32();
            instance.productItemQuantity = productItemQuantity;
            break;
          case 6:
            if (instance == null) { instance = new Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            int slotIndex = source.ReadInt32();
            instance.slotIndex = slotIndex;
            break;
          // Field numbers above 6 fall through to here and are skipped.
          default:
            if (instance == null) { instance = new Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            source.SkipField();
            break;
        }
      }
      if (instance == null) { instance = new Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
      return instance;
    }

    /// <summary>
    /// Writes three optional strings and seven integers; productId, displayName and productImage
    /// are omitted when null, while all seven integers are always written.
    /// </summary>
    private static void Write(Belsavel.Shop.StoreProductMessage instance, global::ProtoBuf.ProtoWriter dest) {
      if (instance.GetType() != typeof(Belsavel.Shop.StoreProductMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Shop.StoreProductMessage), instance.GetType());
      string productId = instance.productId;
      // A string field is written as a header, then a varint byte length, then the UTF-8 bytes.
      if (productId != null) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest); global::ProtoBuf.ProtoWriter.WriteString(productId, dest);}
      int productType = instance.productType;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(productType, dest);
      int amount = instance.amount;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(amount, dest);
      int priceTier = instance.priceTier;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(priceTier, dest);
      int costPriceTier = instance.costPriceTier;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(costPriceTier, dest);
      int discount = instance.discount;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(discount, dest);
      int flags = instance.flags;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(flags, dest);
      string displayName = instance.displayName;
      if (displayName != null) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest); global::ProtoBuf.ProtoWriter.WriteString(displayName, dest);}
      string productImage = instance.productImage;
      if (productImage != null) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, dest); global::ProtoBuf.ProtoWriter.WriteString(productImage, dest);}
      // bannerType is field 10, so its header byte is 0x50: the field number shifted left three
      // bits, plus zero for Variant.
      int bannerType = instance.bannerType;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(bannerType, dest);
    }
    /// <summary>
    /// Reads any subset of the ten fields; a string field that is absent, or read as null, leaves
    /// the instance's current string unchanged.
    /// </summary>
    private static Belsavel.Shop.StoreProductMessage Read(Belsavel.Shop.StoreProductMessage instance, global::ProtoBuf.ProtoReader source) {
      int field;
      while ((field = source.ReadFieldHeader()) > 0) {
        switch (field) {
          case 1:
            if (instance == null) { instance = new Belsavel.Shop.StoreProductMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            string productId = source.ReadString();
            // The assignment is guarded so that a null result never overwrites an existing
            // productId.
            if (productId != null)  instance.productId = productId;
            break;
          case 2:
            if (instance == null) { instance = new Belsavel.Shop.StoreProductMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            int productType = source.ReadInt32();
            instance.productType = productType;
            break;
          case 3:
            if (instance == null) { instance = new Belsavel.Shop.StoreProductMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            int amount = source.ReadInt32();
            instance.amount = amount;
            break;
          case 4:
            if (instance == null) { instance = new Belsavel.Shop.StoreProductMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            int priceTier = source.ReadInt32();
            instance.priceTier = priceTier;
            break;
          case 5:
            if (instance == null) { instance = new Belsavel.Shop.StoreProductMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            int costPriceTier = source.ReadInt32();
            instance.costPriceTier = costPriceTier;
            break;
          case 6:
            if (instance == null) { instance = new Belsavel.Shop.StoreProductMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            int discount = source.ReadInt32();
            instance.discount = discount;
            break;
          case 7:
            if (instance == null) { instance = new Belsavel.Shop.StoreProductMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            int flags = source.ReadInt32();
            instance.flags = flags;
            break;
          case 8:
            if (instance == null) { instance = new Belsavel.Shop.StoreProductMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            string displayName = source.ReadString();
            if (displayName != null)  instance.displayName = displayName;
            break;
          case 9:
            if (instance == null) { instance = new Belsavel.Shop.StoreProductMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            string productImage = source.ReadString();
            if (productImage != null)  instance.productImage = productImage;
            break;
          case 10:
            if (instance == null) { instance = new Belsavel.Shop.StoreProductMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            int bannerType = source.ReadInt32();
            instance.bannerType = bannerType;
            break;
          // Fields 11 and above are skipped.
          default:
            if (instance == null) { instance = new Belsavel.Shop.StoreProductMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            source.SkipField();
            break;
        }
      }
      // An empty stream still yields a new StoreProductMessage with default values.
      if (instance == null) { instance = new Belsavel.Shop.StoreProductMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
      return instance;
    }
  
    /// <summary>
    /// Writes two repeated string lists, processedIds as field 1 and processedProductIds as field
    /// 2, with one header per element rather than one packed block; a null list writes nothing.
    /// </summary>
    private static void Write(Belsavel.Shop.StoreTransactionResponseMessage instance, global::ProtoBuf.ProtoWriter dest) {
      if (instance.GetType() != typeof(Belsavel.Shop.StoreTransactionResponseMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Shop.StoreTransactionResponseMessage), instance.GetType());
      System.Collections.Generic.List<string> processedIds = instance.processedIds;
      if (processedIds != null) {
        global::System.Collections.Generic.List<string>.Enumerator idEnumerator = processedIds.GetEnumerator();
        
        // Each element gets its own header; for example the list ["x", "y"] becomes header 0x0A,
        // length 1, "x", then header 0x0A, length 1, "y".
        while (idEnumerator.MoveNext()) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
          global::ProtoBuf.ProtoWriter.WriteString(idEnumerator.Current, dest);
        }
      }

      // An empty list and a null list both produce no bytes, so a reader cannot tell the two
      // apart.
      System.Collections.Generic.List<string> processedProductIds = instance.processedProductIds;
      if (processedProductIds != null) {
        global::System.Collections.Generic.List<string>.Enumerator productIdEnumerator = processedProductIds.GetEnumerator();
        
        while (productIdEnumerator.MoveNext()) {
          // Field 2 with wire type String gives the header byte 0x12 before every product id.
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
          global::ProtoBuf.ProtoWriter.WriteString(productIdEnumerator.Current, dest);
        }
      }
    }
    /// <summary>
    /// Appends to existing lists rather than replacing them, so reading into a supplied instance
    /// adds to whatever ids it already holds.
    /// </summary>
    private static Belsavel.Shop.StoreTransactionResponseMessage Read(Belsavel.Shop.StoreTransactionResponseMessage instance, global::ProtoBuf.ProtoReader source) {
      int field;
      while ((field = source.ReadFieldHeader()) > 0) {
        switch (field) {
          case 1:
            if (instance == null) { instance = new Belsavel.Shop.StoreTransactionResponseMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            // newItem keeps the original list reference, and a new list is created only when the
            // instance had none.
            global::System.Collections.Generic.List<string> processedIds = instance.processedIds; global::System.Collections.Generic.List<string> newItem = processedIds; if (processedIds == null) processedIds = new global::System.Collections.Generic.List<string>();
            // Remembers the field number whose header was just consumed, so the loop below can
            // look for more entries of the same field.
            int fieldNumber = source.FieldNumber;
            // The first string is read at once because its header is already consumed.
            // TryReadFieldHeader then consumes the next header only if it has the same field
            // number, so consecutive entries are read here and any other field goes back to the
            // outer loop.
            do {
              processedIds.Add(source.ReadString());
            } while (source.TryReadFieldHeader(fieldNumber));
            // If the list already existed, the strings were added to it in place and newItem
            // becomes null, so the property is not reassigned; only a newly created list is stored
            // on the instance.
            newItem = ReferenceEquals(newItem, processedIds) ? null : processedIds;
            if (newItem != null) instance.processedIds = newItem;
            break;
          case 2:
            if (instance == null) { instance = new Belsavel.Shop.StoreTransactionResponseMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            // Reuses newItem and fieldNumber from the section above and repeats the same pattern
            // for processedProductIds.
            global::System.Collections.Generic.List<string> processedProductIds = instance.processedProductIds; newItem = processedProductIds; if (processedProductIds == null) processedProductIds = new global::System.Collections.Generic.List<string>();
            fieldNumber = source.FieldNumber;
            do {
              processedProductIds.Add(source.ReadString());
            } while (source.TryReadFieldHeader(fieldNumber));
            // If other fields come between entries of field 2, this case is entered again, and the
            // later entries are appended to the same list because it now exists on the instance.
            newItem = ReferenceEquals(newItem, processedProductIds) ? null : processedProductIds;
            if (newItem != null) instance.processedProductIds = newItem;
            break;
          default:
            if (instance == null) { instance = new Belsavel.Shop.StoreTransactionResponseMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            source.SkipField();
            break;
        }
      }
      if (instance == null) { instance = new Belsavel.Shop.StoreTransactionResponseMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
      return instance;
    }
  }
}
