/*
 * Converts game network messages between objects and the protobuf wire format with static Read and
 * Write overloads on one partial type model. Each overload serves one message type and is chosen
 * by the static type of its argument. Writers check the exact runtime type, then emit members in
 * field-number order, placing each nested message between StartSubItem and EndSubItem. Readers
 * loop over field headers, create their object lazily, merge known fields and skip unknown ones.
 * Nested and repeated members call back into the matching overload, so a ground message drives the
 * ground block reader and writer.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
namespace Belsavel.Core.Protobuf {
  public sealed partial class S8ProtobufTypeModel : global::ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Merges one crafting queue message from the reader into instance, or into a new object when
    /// instance is null, and returns it. Scalars overwrite what is there, and a null string leaves
    /// name unchanged. crafts grows by appending, and queueSlotUnlockCost is merged into its
    /// existing object by the matching Read overload.
    /// </summary>
    private static global::Belsavel.GlobalCraftQueue.GlobalCraftQueueMessage Read(global::Belsavel.GlobalCraftQueue.GlobalCraftQueueMessage instance, global::ProtoBuf.ProtoReader source) {
      int field;
      // ReadFieldHeader returns the field number of the next header, and returns zero once the
      // stream or the current sub-item is used up, which ends the loop. Inside a nested message,
      // the outer StartSubItem limit is what stops it.
      while((field = source.ReadFieldHeader()) > 0) {
        switch (field) {
          case 1: {
            // Every case repeats this lazy creation so the object exists before any member is set,
            // whichever field arrives first. NoteObject registers the new object with the reader
            // before it is filled.
            if (instance == null)
            {
              var localTmp = new global::Belsavel.GlobalCraftQueue.GlobalCraftQueueMessage();
              global::ProtoBuf.ProtoReader.NoteObject(localTmp, source);
              instance = localTmp;
            }
            {
              // This is a varint int32, so a negative id arrives as a ten-byte varint and reads
              // back as the same negative value.
              var val = source.ReadInt32();
              instance.id = val;
            }

            break;
          }
          case 2: {
            if (instance == null)
            {
              var localTmp = new global::Belsavel.GlobalCraftQueue.GlobalCraftQueueMessage();
              global::ProtoBuf.ProtoReader.NoteObject(localTmp, source);
              instance = localTmp;
            }
            {
              var val = source.ReadString();
              // A null from ReadString keeps the name already on a merged instance instead of
              // clearing it.
              if (val != null) instance.name = val;
            }

            break;
          }
          case 3: {
            if (instance == null)
            {
              var localTmp = new global::Belsavel.GlobalCraftQueue.GlobalCraftQueueMessage();
              global::ProtoBuf.ProtoReader.NoteObject(localTmp, source);
              instance = localTmp;
            }
            {
              var val = source.ReadInt32();
              instance.category = val;
            }

            break;
          }
          case 4: {
            if (instance == null)
            {
              var localTmp = new global::Belsavel.GlobalCraftQueue.GlobalCraftQueueMessage();
              global::ProtoBuf.ProtoReader.NoteObject(localTmp, source);
              instance = localTmp;
            }
            {
              var val = source.ReadInt32();
              instance.subcategory = val;
            }

            break;
          }
          case 5: {
            if (instance == null)
            {
              var localTmp = new global::Belsavel.GlobalCraftQueue.GlobalCraftQueueMessage();
              global::ProtoBuf.ProtoReader.NoteObject(localTmp, source);
              instance = localTmp;
            }
            {
              // Field 5 is a repeated int32 that may arrive packed or with one header per value,
              // and both forms are accepted, as protobuf readers must do for repeated scalars.
              var reference = instance.crafts;
              var list1 = new System.Collections.Generic.List<int>();
              // WireType.String here means a packed block: one length prefix followed by bare
              // varints, read until the sub-item's length is used up.
              if (source.WireType == global::ProtoBuf.WireType.String)
              {
                var token = pb.ProtoReader.StartSubItem(source);
                while (pb.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                {
                  list1.Add(source.ReadInt32());
                };
                pb.ProtoReader.EndSubItem(token, source);
              }
              else
              {
                // In the unpacked form, the value for the header just read is taken first.
                // TryReadFieldHeader then consumes the next header only if it carries the same
                // field number, so a run of consecutive entries is read in one pass and any other
                // header is left for the outer loop.
                var num1 = field;
                do
                {
                  list1.Add(source.ReadInt32());
                }
                while (source.TryReadFieldHeader(num1));
              }
              // Values read now are appended after the existing array. For example, crafts {3, 7}
              // plus a packed block holding 1 and 2 gives cons = 2, a new array of length 4, and
              // the result {3, 7, 1, 2}. With crafts null, cons is 0 and the array holds only the
              // new values.
              var array1 = reference;
              var cons = array1 == null ? 0 : array1.Length;
              var val = new int[cons + list1.Count];
              if (cons != 0)
              {
                array1.CopyTo(val, 0);
              }
              list1.CopyTo(val, cons);
              if (val != null) instance.crafts = val;
            }

            break;
          }
          case 6: {
            if (instance == null)
            {
              var localTmp = new global::Belsavel.GlobalCraftQueue.GlobalCraftQueueMessage();
              global::ProtoBuf.ProtoReader.NoteObject(localTmp, source);
              instance = localTmp;
            }
            {
              var val = source.ReadInt32();
              instance.maxQueueSlots = val;
            }

            break;
          }
          case 7: {
            if (instance == null)
            {
              var localTmp = new global::Belsavel.GlobalCraftQueue.GlobalCraftQueueMessage();
              global::ProtoBuf.ProtoReader.NoteObject(localTmp, source);
              instance = localTmp;
            }
            {
              var val = source.ReadInt32();
              instance.initialQueueSlots = val;
            }

            break;
          }
          case 8: {
            if (instance == null)
            {
              var localTmp = new global::Belsavel.GlobalCraftQueue.GlobalCraftQueueMessage();
              global::ProtoBuf.ProtoReader.NoteObject(localTmp, source);
              instance = localTmp;
            }
            {
              // The unlock cost is length-delimited. StartSubItem limits the reader to its bytes,
              // the matching Read overload fills the existing object or makes one, and EndSubItem
              // restores the outer limit, so the three calls must stay paired in this order.
              var reference = instance.queueSlotUnlockCost;
              var token2 = pb.ProtoReader.StartSubItem(source);
              var val = global::Belsavel.Core.Protobuf.S8ProtobufTypeModel.Read(reference, source);
              pb.ProtoReader.EndSubItem(token2, source);
              // Assigning the result back matters when queueSlotUnlockCost was null and the nested
              // Read created the object.
              if (val != null) instance.queueSlotUnlockCost = val;
            }

            break;
          }
          default: {
            if (instance == null)
            {
              var localTmp = new global::Belsavel.GlobalCraftQueue.GlobalCraftQueueMessage();
              global::ProtoBuf.ProtoReader.NoteObject(localTmp, source);
              instance = localTmp;
            }
            // Unknown field numbers are skipped according to their wire type, so a message
            // carrying fields this reader does not know still decodes.
            source.SkipField();
            break;
          }
        }
      }
      // An empty message has no headers, so this makes sure the caller still gets an object rather
      // than null.
      if ((instance == null))
      {
        {
          var localTmp = new global::Belsavel.GlobalCraftQueue.GlobalCraftQueueMessage();
          global::ProtoBuf.ProtoReader.NoteObject(localTmp, source);
          instance = localTmp;
        }
      }
      return instance;
    }
  }
  public sealed partial class S8ProtobufTypeModel : global::ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Writes a store transaction: the nested request message under field 1, then id, data and
    /// signature as strings under fields 2 to 4, each left out when null. The exact type check
    /// rejects any subclass, because this writer emits only these four members.
    /// </summary>
    private static void Write(global::Belsavel.Shop.GooglePlayTransactionMessage instance, global::ProtoBuf.ProtoWriter dest) {
      if ((instance.GetType() != typeof(global::Belsavel.Shop.GooglePlayTransactionMessage)))
      {
        // ThrowUnexpectedSubtype throws, so nothing is written for a derived instance.
        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Shop.GooglePlayTransactionMessage), instance.GetType());
      }
      {
        var val = instance.RequestMessage;
        if (val != null) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
        // StartSubItem and EndSubItem surround the recursive Write so the length prefix matches
        // the bytes it produced. The Write overload is picked by the member's declared type.
        var token = global::ProtoBuf.ProtoWriter.StartSubItem(val, dest);
        Write(val, dest);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
      }
      {
        var val = instance.id;
        // Null strings are omitted entirely, so on reading, the member keeps whatever value the
        // new or merged object already had.
        if (val != null) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.ProtoWriter.WriteString(val, dest);
        }
      }
      {
        var val = instance.data;
        if (val != null) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.ProtoWriter.WriteString(val, dest);
        }
      }
      {
        var val = instance.signature;
        if (val != null) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.ProtoWriter.WriteString(val, dest);
        }
      }
    }
    /// <summary>
    /// Reverses the writer above. Field 1 is merged into the existing RequestMessage through the
    /// matching Read overload, fields 2 to 4 replace the strings unless the reader returns null,
    /// and every other field number is skipped.
    /// </summary>
    private static global::Belsavel.Shop.GooglePlayTransactionMessage Read(global::Belsavel.Shop.GooglePlayTransactionMessage instance, global::ProtoBuf.ProtoReader source) {
      int field;
      while((field = source.ReadFieldHeader()) > 0) {
        switch (field) {
          case 1: {
            if (instance == null)
            {
              var localTmp = new global::Belsavel.Shop.GooglePlayTransactionMessage();
              global::ProtoBuf.ProtoReader.NoteObject(localTmp, source);
              instance = localTmp;
            }
            {
              var reference = instance.RequestMessage;
              var token = pb.ProtoReader.StartSubItem(source);
              var val = global::Belsavel.Core.Protobuf.S8ProtobufTypeModel.Read(reference, source);
              pb.ProtoReader.EndSubItem(token, source);
              // Assigning back matters when RequestMessage was null and the nested Read had to
              // create it.
              if (val != null) instance.RequestMessage = val;
            }

            break;
          }
          case 2: {
            if (instance == null)
            {
              var localTmp = new global::Belsavel.Shop.GooglePlayTransactionMessage();
              global::ProtoBuf.ProtoReader.NoteObject(localTmp, source);
              instance = localTmp;
            }
            {
              var val = source.ReadString();
              if (val != null) instance.id = val;
            }

            break;
          }
          case 3: {
            if (instance == null)
            {
              var localTmp = new global::Belsavel.Shop.GooglePlayTransactionMessage();
              global::ProtoBuf.ProtoReader.NoteObject(localTmp, source);
              instance = localTmp;
            }
            {
              var val = source.ReadString();
              if (val != null) instance.data = val;
            }

            break;
          }
          case 4: {
            if (instance == null)
            {
              var localTmp = new global::Belsavel.Shop.GooglePlayTransactionMessage();
              global::ProtoBuf.ProtoReader.NoteObject(localTmp, source);
              instance = localTmp;
            }
            {
              var val = source.ReadString();
              if (val != null) instance.signature = val;
            }

            break;
          }
          default: {
            if (instance == null)
            {
              var localTmp = new global::Belsavel.Shop.GooglePlayTransactionMessage();
              global::ProtoBuf.ProtoReader.NoteObject(localTmp, source);
              instance = localTmp;
            }
            source.SkipField();
            break;
          }
        }
      }
      if ((instance == null))
      {
        {
          var localTmp = new global::Belsavel.Shop.GooglePlayTransactionMessage();
          global::ProtoBuf.ProtoReader.NoteObject(localTmp, source);
          instance = localTmp;
        }
      }
      return instance;
    }
  }
  public sealed partial class S8ProtobufTypeModel : global::ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Writes a scheduled item grant: the shared change-event message nested under field 1,
    /// scheduleKey under field 2 when not null, then thresholdId, itemId and quantity as varints
    /// under fields 3 to 5. The three integers are written even when zero, so quantity 0 still
    /// costs one header byte and one value byte.
    /// </summary>
    private static void Write(global::Belsavel.Items.ChangeEvents.GrantScheduledItemChangeEventMessage instance, global::ProtoBuf.ProtoWriter dest) {
      if ((instance.GetType() != typeof(global::Belsavel.Items.ChangeEvents.GrantScheduledItemChangeEventMessage)))
      {
        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Items.ChangeEvents.GrantScheduledItemChangeEventMessage), instance.GetType());
      }
      {
        var val = instance.ChangeEventMessage;
        if (val != null) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
        var token = global::ProtoBuf.ProtoWriter.StartSubItem(val, dest);
        Write(val, dest);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
      }
      {
        var val = instance.scheduleKey;
        if (val != null) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.ProtoWriter.WriteString(val, dest);
        }
      }
      {
        var val = instance.thresholdId;
        // WriteInt32 with the varint wire type stores a value of 5 in one byte, while a negative
        // value such as -1 is sign-extended to ten bytes.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
      }
      {
        var val = instance.itemId;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
      }
      {
        var val = instance.quantity;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
      }
    }
    /// <summary>
    /// Reads the grant field by field in any order. A repeated scalar field overwrites the earlier
    /// value, while field 1 merges into the object already held in ChangeEventMessage and the
    /// result is assigned back.
    /// </summary>
    private static global::Belsavel.Items.ChangeEvents.GrantScheduledItemChangeEventMessage Read(global::Belsavel.Items.ChangeEvents.GrantScheduledItemChangeEventMessage instance, global::ProtoBuf.ProtoReader source) {
      int field;
      while((field = source.ReadFieldHeader()) > 0) {
        switch (field) {
          case 1: {
            if (instance == null)
            {
              var localTmp = new global::Belsavel.Items.ChangeEvents.GrantScheduledItemChangeEventMessage();
              global::ProtoBuf.ProtoReader.NoteObject(localTmp, source);
              instance = localTmp;
            }
            {
              var reference = instance.ChangeEventMessage;
              var token = pb.ProtoReader.StartSubItem(source);
              var val = global::Belsavel.Core.Protobuf.S8ProtobufTypeModel.Read(reference, source);
              pb.ProtoReader.EndSubItem(token, source);
              if (val != null) instance.ChangeEventMessage = val;
            }

            break;
          }
          case 2: {
            if (instance == null)
            {
              var localTmp = new global::Belsavel.Items.ChangeEvents.GrantScheduledItemChangeEventMessage();
              global::ProtoBuf.ProtoReader.NoteObject(localTmp, source);
              instance = localTmp;
            }
            {
              var val = source.ReadString();
              if (val != null) instance.scheduleKey = val;
            }

            break;
          }
          case 3: {
            if (instance == null)
            {
              var localTmp = new global::Belsavel.Items.ChangeEvents.GrantScheduledItemChangeEventMessage();
              global::ProtoBuf.ProtoReader.NoteObject(localTmp, source);
              instance = localTmp;
            }
            {
              var val = source.ReadInt32();
              instance.thresholdId = val;
            }

            break;
          }
          case 4: {
            if (instance == null)
            {
              var localTmp = new global::Belsavel.Items.ChangeEvents.GrantScheduledItemChangeEventMessage();
              global::ProtoBuf.ProtoReader.NoteObject(localTmp, source);
              instance = localTmp;
            }
            {
              var val = source.ReadInt32();
              instance.itemId = val;
            }

            break;
          }
          case 5: {
            if (instance == null)
            {
              var localTmp = new global::Belsavel.Items.ChangeEvents.GrantScheduledItemChangeEventMessage();
              global::ProtoBuf.ProtoReader.NoteObject(localTmp, source);
              instance = localTmp;
            }
            {
              var val = source.ReadInt32();
              instance.quantity = val;
            }

            break;
          }
          default: {
            if (instance == null)
            {
              var localTmp = new global::Belsavel.Items.ChangeEvents.GrantScheduledItemChangeEventMessage();
              global::ProtoBuf.ProtoReader.NoteObject(localTmp, source);
              instance = localTmp;
            }
            source.SkipField();
            break;
          }
        }
      }
      if ((instance == null))
      {
        {
          var localTmp = new global::Belsavel.Items.ChangeEvents.GrantScheduledItemChangeEventMessage();
          global::ProtoBuf.ProtoReader.NoteObject(localTmp, source);
          instance = localTmp;
        }
      }
      return instance;
    }
  }
  public sealed partial class S8ProtobufTypeModel : global::ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Writes one ground block: expansionId, x, z, width and height as varints under fields 1 to 5,
    /// always written, then each entry of groundTiles under its own field 6 header. The tiles use
    /// the unpacked form, one header per value, and the reader below accepts this as well as the
    /// packed form.
    /// </summary>
    private static void Write(global::Belsavel.CellBoard.GroundBlockMessage instance, global::ProtoBuf.ProtoWriter dest) {
      if ((instance.GetType() != typeof(global::Belsavel.CellBoard.GroundBlockMessage)))
      {
        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.CellBoard.GroundBlockMessage), instance.GetType());
      }
      {
        var val = instance.expansionId;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
      }
      {
        var val = instance.x;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
      }
      {
        var val = instance.z;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
      }
      {
        var val = instance.width;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
      }
      {
        var val = instance.height;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
      }
      {
        var val = instance.groundTiles;
        // A null tile list writes nothing for field 6, and so does an empty list, so a reader
        // cannot tell the two apart.
        if ((val != null))
        {
          var list = val;
          // Three tiles {4, 4, 9} produce three header-and-value pairs, each header carrying field
          // 6 with the varint wire type.
          var enumerator = list.GetEnumerator();
          while (enumerator.MoveNext())
          {
            var val2 = enumerator.Current;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(val2, dest);
          }
        }
      }
    }
    /// <summary>
    /// Fills a ground block from its fields: fields 1 to 5 overwrite the integers, field 6 supplies
    /// the tile list, and other fields are skipped.
    /// </summary>
    private static global::Belsavel.CellBoard.GroundBlockMessage Read(global::Belsavel.CellBoard.GroundBlockMessage instance, global::ProtoBuf.ProtoReader source) {
      int field;
      while((field = source.ReadFieldHeader()) > 0) {
        switch (field) {
          case 1: {
            if (instance == null)
            {
              var localTmp = new global::Belsavel.CellBoard.GroundBlockMessage();
              global::ProtoBuf.ProtoReader.NoteObject(localTmp, source);
              instance = localTmp;
            }
            {
              var val = source.ReadInt32();
              instance.expansionId = val;
            }

            break;
          }
          case 2: {
            if (instance == null)
            {
              var localTmp = new global::Belsavel.CellBoard.GroundBlockMessage();
              global::ProtoBuf.ProtoReader.NoteObject(localTmp, source);
              instance = localTmp;
            }
            {
              var val = source.ReadInt32();
              instance.x = val;
            }

            break;
          }
          case 3: {
            if (instance == null)
            {
              var localTmp = new global::Belsavel.CellBoard.GroundBlockMessage();
              global::ProtoBuf.ProtoReader.NoteObject(localTmp, source);
              instance = localTmp;
            }
            {
              var val = source.ReadInt32();
              instance.z = val;
            }

            break;
          }
          case 4: {
            if (instance == null)
            {
              var localTmp = new global::Belsavel.CellBoard.GroundBlockMessage();
              global::ProtoBuf.ProtoReader.NoteObject(localTmp, source);
              instance = localTmp;
            }
            {
              var val = source.ReadInt32();
              instance.width = val;
            }

            break;
          }
          case 5: {
            if (instance == null)
            {
              var localTmp = new global::Belsavel.CellBoard.GroundBlockMessage();
              global::ProtoBuf.ProtoReader.NoteObject(localTmp, source);
              instance = localTmp;
            }
            {
              var val = source.ReadInt32();
              instance.height = val;
            }

            break;
          }
          case 6: {
            if (instance == null)
            {
              var localTmp = new global::Belsavel.CellBoard.GroundBlockMessage();
              global::ProtoBuf.ProtoReader.NoteObject(localTmp, source);
              instance = localTmp;
            }
            {
              // A new list is started for each run of field 6 headers and then assigned to
              // groundTiles. The object therefore holds the tiles of the run read last, and any
              // list it held before is replaced rather than extended.
              System.Collections.Generic.List<int> reference = null;
              if ((reference == null))
              {
                reference = new System.Collections.Generic.List<int>();
              }
              // Packed tiles come as one length-delimited block of varints. Unpacked tiles come as
              // consecutive field 6 headers, and TryReadFieldHeader stops at the first header with
              // another number.
              if (source.WireType == global::ProtoBuf.WireType.String)
              {
                var token = pb.ProtoReader.StartSubItem(source);
                while (pb.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                  reference.Add(source.ReadInt32());
                pb.ProtoReader.EndSubItem(token, source);
              }
              else
              {
                var num2 = field;
                do
                  reference.Add(source.ReadInt32());
                while (source.TryReadFieldHeader(num2));
              }
              var val = reference;
              if (val != null) instance.groundTiles = val;
            }

            break;
          }
          default: {
            if (instance == null)
            {
              var localTmp = new global::Belsavel.CellBoard.GroundBlockMessage();
              global::ProtoBuf.ProtoReader.NoteObject(localTmp, source);
              instance = localTmp;
            }
            source.SkipField();
            break;
          }
        }
      }
      if ((instance == null))
      {
        {
          var localTmp = new global::Belsavel.CellBoard.GroundBlockMessage();
          global::ProtoBuf.ProtoReader.NoteObject(localTmp, source);
          instance = localTmp;
        }
      }
      return instance;
    }
  }
  public sealed partial class S8ProtobufTypeModel : global::ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Writes the ground as a sequence of blocks, each under its own field 1 header as a
    /// length-delimited sub-item holding what the ground block overload writes. A null or empty
    /// block list writes no bytes, so the message is then zero-length.
    /// </summary>
    private static void Write(global::Belsavel.CellBoard.GroundMessage instance, global::ProtoBuf.ProtoWriter dest) {
      if ((instance.GetType() != typeof(global::Belsavel.CellBoard.GroundMessage)))
      {
        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.CellBoard.GroundMessage), instance.GetType());
      }
      {
        var val = instance.groundBlocks;
        if (val != null) {
          var list = val;
          var enumerator = list.GetEnumerator();
          while (enumerator.MoveNext())
          {
            var val2 = enumerator.Current;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            // StartSubItem before each block and EndSubItem after it give that block its own
            // length prefix. The pair must stay balanced for every block, or the enclosing length
            // would not match.
            var token = global::ProtoBuf.ProtoWriter.StartSubItem(val2, dest);
            Write(val2, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
          }
        }
      }
    }
    /// <summary>
    /// Reads a ground as a list of blocks from repeated field 1, and skips any other field.
    /// </summary>
    private static global::Belsavel.CellBoard.GroundMessage Read(global::Belsavel.CellBoard.GroundMessage instance, global::ProtoBuf.ProtoReader source) {
      int field;
      while((field = source.ReadFieldHeader()) > 0) {
        switch (field) {
          case 1: {
            if (instance == null)
            {
              var localTmp = new global::Belsavel.CellBoard.GroundMessage();
              global::ProtoBuf.ProtoReader.NoteObject(localTmp, source);
              instance = localTmp;
            }
            {
              // Each run of consecutive field 1 headers fills a new list that is assigned to
              // groundBlocks, so the object keeps the blocks of the last run.
              System.Collections.Generic.List<global::Belsavel.CellBoard.GroundBlockMessage> reference = null;
              if ((reference == null))
              {
                reference = new System.Collections.Generic.List<global::Belsavel.CellBoard.GroundBlockMessage>();
              }
              var num3 = field;
              do
              {
                var reference2 = reference;
                var token = pb.ProtoReader.StartSubItem(source);
                // Passing null makes the ground block reader create a fresh object for every
                // entry, so no two entries share a block. Each block is read inside its own length
                // limit.
                var item = global::Belsavel.Core.Protobuf.S8ProtobufTypeModel.Read((global::Belsavel.CellBoard.GroundBlockMessage)null, source);
                pb.ProtoReader.EndSubItem(token, source);
                reference2.Add(item);
              }
              while (source.TryReadFieldHeader(num3));
              var val = reference;
              if (val != null) instance.groundBlocks = val;
            }

            break;
          }
          default: {
            if (instance == null)
            {
              var localTmp = new global::Belsavel.CellBoard.GroundMessage();
              global::ProtoBuf.ProtoReader.NoteObject(localTmp, source);
              instance = localTmp;
            }
            source.SkipField();
            break;
          }
        }
      }
      if ((instance == null))
      {
        {
          var localTmp = new global::Belsavel.CellBoard.GroundMessage();
          global::ProtoBuf.ProtoReader.NoteObject(localTmp, source);
          instance = localTmp;
        }
      }
      return instance;
    }
  }
  public sealed partial class S8ProtobufTypeModel : global::ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Writes a harvest event: the cell change event nested under field 1 when present, then
    /// productItemId as a varint under field 2, which is written even when zero.
    /// </summary>
    private static void Write(global::Belsavel.Core.ChangeEvents.HarvestCraftChangeEventMessage instance, global::ProtoBuf.ProtoWriter dest) {
      if ((instance.GetType() != typeof(global::Belsavel.Core.ChangeEvents.HarvestCraftChangeEventMessage)))
      {
        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.ChangeEvents.HarvestCraftChangeEventMessage), instance.GetType());
      }
      {
        var val = instance.cellChangeEventMessage;
        if (val != null) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
        var token = global::ProtoBuf.ProtoWriter.StartSubItem(val, dest);
        Write(val, dest);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
      }
      {
        var val = instance.productItemId;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
      }
    }
    /// <summary>
    /// Reads a harvest event. Field 1 is merged into the existing cellChangeEventMessage by the
    /// matching Read overload and assigned back, field 2 overwrites productItemId, and input with
    /// no fields still yields a new object.
    /// </summary>
    private static global::Belsavel.Core.ChangeEvents.HarvestCraftChangeEventMessage Read(global::Belsavel.Core.ChangeEvents.HarvestCraftChangeEventMessage instance, global::ProtoBuf.ProtoReader source) {
      int field;
      while((field = source.ReadFieldHeader()) > 0) {
        switch (field) {
          case 1: {
            if (instance == null)
            {
              var localTmp = new global::Belsavel.Core.ChangeEvents.HarvestCraftChangeEventMessage();
              global::ProtoBuf.ProtoReader.NoteObject(localTmp, source);
              instance = localTmp;
            }
            {
              var reference = instance.cellChangeEventMessage;
              var token = pb.ProtoReader.StartSubItem(source);
              var val = global::Belsavel.Core.Protobuf.S8ProtobufTypeModel.Read(reference, source);
              pb.ProtoReader.EndSubItem(token, source);
              if (val != null) instance.cellChangeEventMessage = val;
            }

            break;
          }
          case 2: {
            if (instance == null)
            {
              var localTmp = new global::Belsavel.Core.ChangeEvents.HarvestCraftChangeEventMessage();
              global::ProtoBuf.ProtoReader.NoteObject(localTmp, source);
              instance = localTmp;
            }
            {
              var val = source.ReadInt32();
              instance.productItemId = val;
            }

            break;
          }
          default: {
            if (instance == null)
            {
              var localTmp = new global::Belsavel.Core.ChangeEvents.HarvestCraftChangeEventMessage();
              global::ProtoBuf.ProtoReader.NoteObject(localTmp, source);
              instance = localTmp;
            }
            source.SkipField();
            break;
          }
        }
      }
      if ((instance == null))
      {
        {
          var localTmp = new global::Belsavel.Core.ChangeEvents.HarvestCraftChangeEventMessage();
          global::ProtoBuf.ProtoReader.NoteObject(localTmp, source);
          instance = localTmp;
        }
      }
      return instance;
    }
  }
  public sealed partial class S8ProtobufTypeModel : global::ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Writes one tutorial illustration screen in field order 1 to 13. Strings such as the text,
    /// image names and animation types are left out when null, while the three flags and the two
    /// highlight integers are always written. Booleans go out as one-byte varints, 1 for true and 0
    /// for false.
    /// </summary>
    private static void Write(global::IllustrationViewMessage instance, global::ProtoBuf.ProtoWriter dest) {
      if ((instance.GetType() != typeof(global::IllustrationViewMessage)))
      {
        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::IllustrationViewMessage), instance.GetType());
      }
      {
        var val = instance.text;
        if (val != null) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.ProtoWriter.WriteString(val, dest);
        }
      }
      {
        var val = instance.leftImage;
        if (val != null) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.ProtoWriter.WriteString(val, dest);
        }
      }
      {
        var val = instance.leftImageHighlighted;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
        // leftImageHighlighted is written even when false, as a zero varint, so this field is
        // always present in the output.
        global::ProtoBuf.ProtoWriter.WriteBoolean(val, dest);
      }
      {
        var val = instance.leftImageAnimationType;
        if (val != null) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.ProtoWriter.WriteString(val, dest);
        }
      }
      {
        var val = instance.rightImage;
        if (val != null) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.ProtoWriter.WriteString(val, dest);
        }
      }
      {
        var val = instance.rightImageHighlighted;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteBoolean(val, dest);
      }
      {
        var val = instance.rightImageAnimationType;
        if (val != null) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.ProtoWriter.WriteString(val, dest);
        }
      }
      {
        var val = instance.backgroundImage;
        if (val != null) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.ProtoWriter.WriteString(val, dest);
        }
      }
      {
        var val = instance.backgroundImageAnimationType;
        if (val != null) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.ProtoWriter.WriteString(val, dest);
        }
      }
      {
        var val = instance.objectImage;
        if (val != null) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.ProtoWriter.WriteString(val, dest);
        }
      }
      {
        // mandatory is always written like the other flags, so a false value still takes a header
        // byte and a zero byte.
        var val = instance.mandatory;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteBoolean(val, dest);
      }
      {
        // highlightItem and highlightExpansion are int32 varints written even when 0, so a
        // receiver sees an explicit zero rather than an absent field.
        var val = instance.highlightItem;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
      }
      {
        var val = instance.highlightExpansion;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
      }
    }
  }
}

#pragma warning restore 1591, 0612, 3021
#endregion
