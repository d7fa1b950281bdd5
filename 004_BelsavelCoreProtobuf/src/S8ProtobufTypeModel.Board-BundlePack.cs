/*
 * Reads board state and reads and writes bundle-pack offer messages for protobuf-net, as part of a
 * TypeModel. Each Read loops over field headers from a ProtoReader and dispatches on the field
 * number. It creates its target object only when the first field arrives, so an empty message
 * still yields a fresh instance, and it skips unknown fields. Nested messages are handled by
 * wrapping a recursive Read or Write overload in StartSubItem and EndSubItem, which consume or
 * produce the length prefix, so the outer loop resumes right after the child. Each Write rejects
 * derived types, then emits fields in ascending number: numeric fields always, string, list and
 * message fields only when non-null.
 */
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using Belsavel.BundlePacks;
using Belsavel.CellBoard;

namespace Belsavel.Core.Protobuf
{
  public sealed partial class S8ProtobufTypeModel : TypeModel
  {
    /// <summary>
    /// Fills a BoardMessage from the current message body, merging into instance when one is passed
    /// and allocating one otherwise. Scalar fields overwrite. The dictionary, ground and wall
    /// sub-messages merge into any child already present. The cells, citizens and purchased-item
    /// collections are replaced by whatever run of entries is read. The loop stops when
    /// ReadFieldHeader returns zero or less, which marks the end of the enclosing sub-item or
    /// stream, and the method always returns an object.
    /// </summary>
    private static BoardMessage Read(BoardMessage instance, ProtoReader source)
    {
      int fieldNumber;
      // ReadFieldHeader moves onto the next field and returns its number. Its value must then be
      // consumed by exactly one read or by SkipField in the matching case, or the next header
      // would be read from the middle of a value.
      while ((fieldNumber = source.ReadFieldHeader()) > 0)
      {
        switch (fieldNumber)
        {
          case 1:
            // Every case repeats this lazy creation so the object exists before the first
            // assignment. NoteObject registers the new object with the reader before anything
            // nested is read.
            if ((object) instance == null)
            {
              BoardMessage boardMessage = new BoardMessage();
              ProtoReader.NoteObject((object) boardMessage, source);
              instance = boardMessage;
            }
            // Fields 1 to 5 are plain int32 varints copied straight onto the object, and a later
            // duplicate of the same field overwrites the earlier value.
            int num1 = source.ReadInt32();
            instance.x = num1;
            break;
          case 2:
            if ((object) instance == null)
            {
              BoardMessage boardMessage = new BoardMessage();
              ProtoReader.NoteObject((object) boardMessage, source);
              instance = boardMessage;
            }
            int num2 = source.ReadInt32();
            instance.z = num2;
            break;
          case 3:
            if ((object) instance == null)
            {
              BoardMessage boardMessage = new BoardMessage();
              ProtoReader.NoteObject((object) boardMessage, source);
              instance = boardMessage;
            }
            int num3 = source.ReadInt32();
            instance.width = num3;
            break;
          case 4:
            if ((object) instance == null)
            {
              BoardMessage boardMessage = new BoardMessage();
              ProtoReader.NoteObject((object) boardMessage, source);
              instance = boardMessage;
            }
            int num4 = source.ReadInt32();
            instance.height = num4;
            break;
          case 5:
            if ((object) instance == null)
            {
              BoardMessage boardMessage = new BoardMessage();
              ProtoReader.NoteObject((object) boardMessage, source);
              instance = boardMessage;
            }
            int num5 = source.ReadInt32();
            instance.boardVersion = num5;
            break;
          case 6:
            if ((object) instance == null)
            {
              BoardMessage boardMessage = new BoardMessage();
              ProtoReader.NoteObject((object) boardMessage, source);
              instance = boardMessage;
            }
            // Remembers field 6 so the do-while keeps reading only while the very next header is
            // field 6 again. TryReadFieldHeader leaves any other header unread for the outer loop.
            int fieldNumber1 = source.FieldNumber;
            List<object> objectList = new List<object>();
            do
            {
              // Each cell is read as a net object with DynamicType, so its concrete type comes
              // from type information stored in the data rather than from a declared element type.
              // Passing null means no existing cell object is reused.
              objectList.Add(BclHelpers.ReadNetObject((object) null, source, -1, (System.Type) null, BclHelpers.NetObjectOptions.DynamicType));
            }
            while (source.TryReadFieldHeader(fieldNumber1));
            // The new list replaces cells outright, so a second, non-adjacent run of field 6
            // discards the cells from the first run instead of adding to them.
            if (objectList != null)
            {
              instance.cells = objectList;
              break;
            }
            break;
          case 7:
            if ((object) instance == null)
            {
              BoardMessage boardMessage = new BoardMessage();
              ProtoReader.NoteObject((object) boardMessage, source);
              instance = boardMessage;
            }
            // The current userExpansions value is handed to the nested Read so a repeated field 7
            // merges into the same dictionary message rather than starting over.
            UserExpansionDictionaryMessage instance1 = instance.userExpansions;
            // StartSubItem reads the length prefix and limits the nested Read to that many bytes.
            // EndSubItem checks that the child stopped exactly at that boundary before control
            // returns to this loop.
            SubItemToken token1 = ProtoReader.StartSubItem(source);
            UserExpansionDictionaryMessage expansionDictionaryMessage = Read(instance1, source);
            ProtoReader.EndSubItem(token1, source);
            UserExpansionDictionaryMessage list2 = expansionDictionaryMessage;
            // Assigning the result back stores any child the nested Read had to create because the
            // field was still empty.
            if (list2 != null)
            {
              instance.userExpansions = list2;
              break;
            }
            break;
          case 8:
            if ((object) instance == null)
            {
              BoardMessage boardMessage = new BoardMessage();
              ProtoReader.NoteObject((object) boardMessage, source);
              instance = boardMessage;
            }
            // Same merge pattern as field 7, applied to userItems: the existing child is passed in
            // and the result is stored back.
            UserItemDictionaryMessage instance2 = instance.userItems;
            SubItemToken token2 = ProtoReader.StartSubItem(source);
            UserItemDictionaryMessage itemDictionaryMessage = Read(instance2, source);
            ProtoReader.EndSubItem(token2, source);
            UserItemDictionaryMessage list3 = itemDictionaryMessage;
            if (list3 != null)
            {
              instance.userItems = list3;
              break;
            }
            break;
          case 9:
            if ((object) instance == null)
            {
              BoardMessage boardMessage = new BoardMessage();
              ProtoReader.NoteObject((object) boardMessage, source);
              instance = boardMessage;
            }
            int fieldNumber2 = source.FieldNumber;
            // Unlike fields 7 and 8, each citizen is read starting from null, so every occurrence
            // of field 9 produces a new CitizenMessage. Adjacent occurrences are gathered into one
            // list.
            List<CitizenMessage> citizenMessageList = new List<CitizenMessage>();
            do
            {
              List<CitizenMessage> list = citizenMessageList;
              // Each citizen is its own length-delimited sub-message, so every element gets its
              // own StartSubItem and EndSubItem pair inside the loop.
              SubItemToken token3 = ProtoReader.StartSubItem(source);
              CitizenMessage citizenMessage = Read((CitizenMessage) null, source);
              ProtoReader.EndSubItem(token3, source);
              list.Add(citizenMessage);
            }
            while (source.TryReadFieldHeader(fieldNumber2));
            // The list is copied into an array of exactly its size; three adjacent field-9 entries
            // give an array of length 3. That array then replaces citizens entirely, so citizens
            // from an earlier run are dropped.
            CitizenMessage[] array = new CitizenMessage[citizenMessageList.Count];
            citizenMessageList.CopyTo(array, 0);
            CitizenMessage[] list4 = array;
            if (list4 != null)
            {
              instance.citizens = list4;
              break;
            }
            break;
          case 10:
            if ((object) instance == null)
            {
              BoardMessage boardMessage = new BoardMessage();
              ProtoReader.NoteObject((object) boardMessage, source);
              instance = boardMessage;
            }
            // Field 10 merges into the existing ground child the same way fields 7 and 8 do.
            GroundMessage instance3 = instance.ground;
            SubItemToken token4 = ProtoReader.StartSubItem(source);
            GroundMessage groundMessage = Read(instance3, source);
            ProtoReader.EndSubItem(token4, source);
            GroundMessage list5 = groundMessage;
            if (list5 != null)
            {
              instance.ground = list5;
              break;
            }
            break;
          case 11:
            if ((object) instance == null)
            {
              BoardMessage boardMessage = new BoardMessage();
              ProtoReader.NoteObject((object) boardMessage, source);
              instance = boardMessage;
            }
            // Field 11 merges into the existing walls child with the same sub-item pattern.
            WallFeatureMessage instance4 = instance.walls;
            SubItemToken token5 = ProtoReader.StartSubItem(source);
            WallFeatureMessage wallFeatureMessage = Read(instance4, source);
            ProtoReader.EndSubItem(token5, source);
            WallFeatureMessage list6 = wallFeatureMessage;
            if (list6 != null)
            {
              instance.walls = list6;
              break;
            }
            break;
          case 12:
            if ((object) instance == null)
            {
              BoardMessage boardMessage = new BoardMessage();
              ProtoReader.NoteObject((object) boardMessage, source);
              instance = boardMessage;
            }
            List<int> intList = new List<int>();
            // Field 12 accepts both encodings of a repeated int32. In the unpacked form each value
            // has its own varint header. In the packed form, wire type String marks one
            // length-delimited block of back-to-back varints.
            if (source.WireType != WireType.String)
            {
              int fieldNumber3 = source.FieldNumber;
              do
              {
                intList.Add(source.ReadInt32());
              }
              while (source.TryReadFieldHeader(fieldNumber3));
            }
            else
            {
              SubItemToken token6 = ProtoReader.StartSubItem(source);
              // HasSubValue turns false once the packed block's bytes are used up. For example, a
              // block of length 3 holding 5 (one byte) and 300 (two bytes) ends after two values.
              while (ProtoReader.HasSubValue(WireType.Variant, source))
                intList.Add(source.ReadInt32());
              ProtoReader.EndSubItem(token6, source);
            }
            List<int> list7 = intList;
            List<int> numList;
            if (intList == null)
              numList = new List<int>();
            else
              numList = list7;
            if (numList != null)
            {
              // The gathered list replaces userPurchasedItems, so a later run of field 12
              // overwrites the earlier values rather than extending them.
              instance.userPurchasedItems = numList;
              break;
            }
            break;
          // Unknown field numbers are skipped whole according to their wire type. The object is
          // still created first, so a message made only of unknown fields yields an empty
          // instance.
          default:
            if ((object) instance == null)
            {
              BoardMessage boardMessage = new BoardMessage();
              ProtoReader.NoteObject((object) boardMessage, source);
              instance = boardMessage;
            }
            source.SkipField();
            break;
        }
      }
      // Reached when the body had no fields at all; the caller still gets a registered,
      // default-constructed object rather than null.
      if ((object) instance == null)
      {
        BoardMessage boardMessage = new BoardMessage();
        ProtoReader.NoteObject((object) boardMessage, source);
        instance = boardMessage;
      }
      return instance;
    }

    /// <summary>
    /// Writes itemId as field 1 and quantity as field 2, both as varints and both even when zero,
    /// so the output always contains both fields.
    /// </summary>
    private static void Write(BundlePackContentMessage instance, ProtoWriter dest)
    {
      // Only the exact type is accepted, since this method writes no fields beyond these two; a
      // derived type is rejected through ThrowUnexpectedSubtype. GetType runs first, so instance
      // must be non-null.
      if (((object) instance).GetType() != typeof (BundlePackContentMessage))
        TypeModel.ThrowUnexpectedSubtype(typeof (BundlePackContentMessage), ((object) instance).GetType());
      int itemId = instance.itemId;
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
      ProtoWriter.WriteInt32(itemId, dest);
      int quantity = instance.quantity;
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
      ProtoWriter.WriteInt32(quantity, dest);
    }

    /// <summary>
    /// Reads field 1 into itemId and field 2 into quantity and skips anything else. A repeated
    /// field overwrites, and an empty body still returns a new object.
    /// </summary>
    private static BundlePackContentMessage Read(BundlePackContentMessage instance, ProtoReader source)
    {
      int fieldNumber;
      while ((fieldNumber = source.ReadFieldHeader()) > 0)
      {
        switch (fieldNumber)
        {
          case 1:
            if ((object) instance == null)
            {
              BundlePackContentMessage contentMessage = new BundlePackContentMessage();
              ProtoReader.NoteObject((object) contentMessage, source);
              instance = contentMessage;
            }
            int num1 = source.ReadInt32();
            instance.itemId = num1;
            break;
          case 2:
            if ((object) instance == null)
            {
              BundlePackContentMessage contentMessage = new BundlePackContentMessage();
              ProtoReader.NoteObject((object) contentMessage, source);
              instance = contentMessage;
            }
            int num2 = source.ReadInt32();
            instance.quantity = num2;
            break;
          default:
            if ((object) instance == null)
            {
              BundlePackContentMessage contentMessage = new BundlePackContentMessage();
              ProtoReader.NoteObject((object) contentMessage, source);
              instance = contentMessage;
            }
            source.SkipField();
            break;
        }
      }
      if ((object) instance == null)
      {
        BundlePackContentMessage contentMessage = new BundlePackContentMessage();
        ProtoReader.NoteObject((object) contentMessage, source);
        instance = contentMessage;
      }
      return instance;
    }

    /// <summary>
    /// Writes the criteria message, with booleans going out as varints 0 or 1. previousPurchaseIds
    /// is written unpacked, one field-3 header per element: an array [4, 7] produces two separate
    /// field-3 entries, and a null array produces none.
    /// </summary>
    private static void Write(BundlePackCriteriaMessage instance, ProtoWriter dest)
    {
      if (((object) instance).GetType() != typeof (BundlePackCriteriaMessage))
        TypeModel.ThrowUnexpectedSubtype(typeof (BundlePackCriteriaMessage), ((object) instance).GetType());
      bool nonPayer = instance.NonPayer;
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
      ProtoWriter.WriteBoolean(nonPayer, dest);
      bool payer = instance.Payer;
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
      ProtoWriter.WriteBoolean(payer, dest);
      int[] previousPurchaseIds = instance.previousPurchaseIds;
      if (previousPurchaseIds != null)
      {
        foreach (int num in previousPurchaseIds)
        {
          ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
          ProtoWriter.WriteInt32(num, dest);
        }
      }
      // numberOfSecondsSinceLastPurchase is always written, zero included, after all the field-3
      // entries, which keeps the output in field order.
      int numberOfSecondsSinceLastPurchase = instance.numberOfSecondsSinceLastPurchase;
      ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
      ProtoWriter.WriteInt32(numberOfSecondsSinceLastPurchase, dest);
    }

    /// <summary>
    /// Fields 1, 2 and 4 overwrite their targets, while field 3 is added onto whatever
    /// previousPurchaseIds already holds. Merging two criteria messages, or meeting field 3 twice,
    /// therefore joins their purchase ids together.
    /// </summary>
    private static BundlePackCriteriaMessage Read(BundlePackCriteriaMessage instance, ProtoReader source)
    {
      int fieldNumber;
      while ((fieldNumber = source.ReadFieldHeader()) > 0)
      {
        switch (fieldNumber)
        {
          case 1:
            if ((object) instance == null)
            {
              BundlePackCriteriaMessage criteriaMessage = new BundlePackCriteriaMessage();
              ProtoReader.NoteObject((object) criteriaMessage, source);
              instance = criteriaMessage;
            }
            bool flag1 = source.ReadBoolean();
            instance.NonPayer = flag1;
            break;
          case 2:
            if ((object) instance == null)
            {
              BundlePackCriteriaMessage criteriaMessage = new BundlePackCriteriaMessage();
              ProtoReader.NoteObject((object) criteriaMessage, source);
              instance = criteriaMessage;
            }
            bool flag2 = source.ReadBoolean();
            instance.Payer = flag2;
            break;
          case 3:
            if ((object) instance == null)
            {
              BundlePackCriteriaMessage criteriaMessage = new BundlePackCriteriaMessage();
              ProtoReader.NoteObject((object) criteriaMessage, source);
              instance = criteriaMessage;
            }
            // The existing array is captured before reading so the incoming values can be placed
            // after it.
            int[] previousPurchaseIds = instance.previousPurchaseIds;
            List<int> intList = new List<int>();
            // As with board field 12, both the unpacked form (one header per value) and the packed
            // form (one length-delimited block) are read into the same temporary list.
            if (source.WireType != WireType.String)
            {
              int fieldNumber1 = source.FieldNumber;
              do
              {
                intList.Add(source.ReadInt32());
              }
              while (source.TryReadFieldHeader(fieldNumber1));
            }
            else
            {
              // In the packed form the sub-item bounds the block, and HasSubValue stops the loop
              // once its bytes are consumed.
              SubItemToken token = ProtoReader.StartSubItem(source);
              while (ProtoReader.HasSubValue(WireType.Variant, source))
                intList.Add(source.ReadInt32());
              ProtoReader.EndSubItem(token, source);
            }
            int[] numArray1 = previousPurchaseIds;
            int length;
            // A null existing array counts as length 0, which also lets the copy of old values
            // below be skipped.
            if (previousPurchaseIds == null)
              length = 0;
            else
              length = numArray1.Length;
            int length1 = length;
            // A new array is sized for old plus new values: an existing [4, 7] plus incoming 9 and
            // 12 gives length 2 + 2 = 4. The old values are copied to the front and the new ones
            // after them, giving [4, 7, 9, 12].
            int[] numArray2 = new int[length1 + intList.Count];
            if (length1 != 0)
              previousPurchaseIds.CopyTo((System.Array) numArray2, 0);
            intList.CopyTo(numArray2, length1);
            int[] numArray3 = numArray2;
            if (numArray2 != null)
            {
              instance.previousPurchaseIds = numArray3;
              break;
            }
            break;
          case 4:
            if ((object) instance == null)
            {
              BundlePackCriteriaMessage criteriaMessage = new BundlePackCriteriaMessage();
              ProtoReader.NoteObject((object) criteriaMessage, source);
              instance = criteriaMessage;
            }
            // Field 4 overwrites numberOfSecondsSinceLastPurchase with the int32 read.
            int num = source.ReadInt32();
            instance.numberOfSecondsSinceLastPurchase = num;
            break;
          default:
            if ((object) instance == null)
            {
              BundlePackCriteriaMessage criteriaMessage = new BundlePackCriteriaMessage();
              ProtoReader.NoteObject((object) criteriaMessage, source);
              instance = criteriaMessage;
            }
            source.SkipField();
            break;
        }
      }
      if ((object) instance == null)
      {
        BundlePackCriteriaMessage criteriaMessage = new BundlePackCriteriaMessage();
        ProtoReader.NoteObject((object) criteriaMessage, source);
        instance = criteriaMessage;
      }
      return instance;
    }

    /// <summary>
    /// Writes the display fields in order 1 to 11. The string fields 1, 4, 5, 7, 9, 10 and 11 are
    /// emitted only when non-null. The int32 fields 2 and 3, the double in field 6 and the boolean
    /// in field 8 are always written, zeros included.
    /// </summary>
    private static void Write(BundlePackDisplayInfoMessage instance, ProtoWriter dest)
    {
      if (((object) instance).GetType() != typeof (BundlePackDisplayInfoMessage))
        TypeModel.ThrowUnexpectedSubtype(typeof (BundlePackDisplayInfoMessage), ((object) instance).GetType());
      string title = instance.title;
      if (title != null)
      {
        ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
        ProtoWriter.WriteString(title, dest);
      }
      int thresholdInSeconds = instance.countdownTimerThreshold;
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
      ProtoWriter.WriteInt32(thresholdInSeconds, dest);
      int discount = instance.discount;
      ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
      ProtoWriter.WriteInt32(discount, dest);
      string originalImageId = instance.originalSuffixId;
      if (originalImageId != null)
      {
        ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
        ProtoWriter.WriteString(originalImageId, dest);
      }
      string discountImageId = instance.iconImage;
      if (discountImageId != null)
      {
        ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
        ProtoWriter.WriteString(discountImageId, dest);
      }
      // originalPrice is the only floating-point field. It is sent as wire type Fixed64, the eight
      // bytes of the IEEE double, rather than as a varint.
      double originalPrice = instance.originalPrice;
      ProtoWriter.WriteFieldHeader(6, WireType.Fixed64, dest);
      ProtoWriter.WriteDouble(originalPrice, dest);
      string str = instance.oneDollarProducSuffixId;
      if (str != null)
      {
        ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
        ProtoWriter.WriteString(str, dest);
      }
      bool displayOnlyIcon = instance.hideTimer;
      ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
      ProtoWriter.WriteBoolean(displayOnlyIcon, dest);
      string displayText = instance.labelInPlaceOfTimer;
      if (displayText != null)
      {
        ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
        ProtoWriter.WriteString(displayText, dest);
      }
      string originalProductId = instance.oldProduct;
      if (originalProductId != null)
      {
        ProtoWriter.WriteFieldHeader(10, WireType.String, dest);
        ProtoWriter.WriteString(originalProductId, dest);
      }
      string numberProductId = instance.oneDollarProductId;
      // The last string field ends the method early when it is null, which has the same effect as
      // the guarded writes above.
      if (numberProductId == null)
        return;
      ProtoWriter.WriteFieldHeader(11, WireType.String, dest);
      ProtoWriter.WriteString(numberProductId, dest);
    }

    /// <summary>
    /// Each field simply overwrites its target. String fields are assigned only when ReadString
    /// gives a non-null value, and any field number above 11 is skipped.
    /// </summary>
    private static BundlePackDisplayInfoMessage Read(BundlePackDisplayInfoMessage instance, ProtoReader source)
    {
      int fieldNumber;
      while ((fieldNumber = source.ReadFieldHeader()) > 0)
      {
        switch (fieldNumber)
        {
          case 1:
            if ((object) instance == null)
            {
              BundlePackDisplayInfoMessage packDisplayInfoMessage = new BundlePackDisplayInfoMessage();
              ProtoReader.NoteObject((object) packDisplayInfoMessage, source);
              instance = packDisplayInfoMessage;
            }
            string str1 = source.ReadString();
            if (str1 != null)
            {
              instance.title = str1;
              break;
            }
            break;
          case 2:
            if ((object) instance == null)
            {
              BundlePackDisplayInfoMessage packDisplayInfoMessage = new BundlePackDisplayInfoMessage();
              ProtoReader.NoteObject((object) packDisplayInfoMessage, source);
              instance = packDisplayInfoMessage;
            }
            int num1 = source.ReadInt32();
            instance.countdownTimerThreshold = num1;
            break;
          case 3:
            if ((object) instance == null)
            {
              BundlePackDisplayInfoMessage packDisplayInfoMessage = new BundlePackDisplayInfoMessage();
              ProtoReader.NoteObject((object) packDisplayInfoMessage, source);
              instance = packDisplayInfoMessage;
            }
            int num2 = source.ReadInt32();
            instance.discount = num2;
            break;
          case 4:
            if ((object) instance == null)
            {
              BundlePackDisplayInfoMessage packDisplayInfoMessage = new BundlePackDisplayInfoMessage();
              ProtoReader.NoteObject((object) packDisplayInfoMessage, source);
              instance = packDisplayInfoMessage;
            }
            string str2 = source.ReadString();
            if (str2 != null)
            {
              instance.originalSuffixId = str2;
              break;
            }
            break;
          case 5:
            if ((object) instance == null)
            {
              BundlePackDisplayInfoMessage packDisplayInfoMessage = new BundlePackDisplayInfoMessage();
              ProtoReader.NoteObject((object) packDisplayInfoMessage, source);
              instance = packDisplayInfoMessage;
            }
            string str3 = source.ReadString();
            if (str3 != null)
            {
              instance.iconImage = str3;
              break;
            }
            break;
          case 6:
            if ((object) instance == null)
            {
              BundlePackDisplayInfoMessage packDisplayInfoMessage = new BundlePackDisplayInfoMessage();
              ProtoReader.NoteObject((object) packDisplayInfoMessage, source);
              instance = packDisplayInfoMessage;
            }
            // Field 6 is decoded with ReadDouble, matching the Fixed64 encoding used by the
            // writer.
            double num3 = source.ReadDouble();
            instance.originalPrice = num3;
            break;
          case 7:
            if ((object) instance == null)
            {
              BundlePackDisplayInfoMessage packDisplayInfoMessage = new BundlePackDisplayInfoMessage();
              ProtoReader.NoteObject((object) packDisplayInfoMessage, source);
              instance = packDisplayInfoMessage;
            }
            string str4 = source.ReadString();
            if (str4 != null)
            {
              instance.oneDollarProducSuffixId = str4;
              break;
            }
            break;
          case 8:
            if ((object) instance == null)
            {
              BundlePackDisplayInfoMessage packDisplayInfoMessage = new BundlePackDisplayInfoMessage();
              ProtoReader.NoteObject((object) packDisplayInfoMessage, source);
              instance = packDisplayInfoMessage;
            }
            // Field 8 is read as a varint boolean, where any non-zero value means true, and
            // overwrites hideTimer.
            bool flag = source.ReadBoolean();
            instance.hideTimer = flag;
            break;
          case 9:
            if ((object) instance == null)
            {
              BundlePackDisplayInfoMessage packDisplayInfoMessage = new BundlePackDisplayInfoMessage();
              ProtoReader.NoteObject((object) packDisplayInfoMessage, source);
              instance = packDisplayInfoMessage;
            }
            string str5 = source.ReadString();
            if (str5 != null)
            {
              instance.labelInPlaceOfTimer = str5;
              break;
            }
            break;
          case 10:
            if ((object) instance == null)
            {
              BundlePackDisplayInfoMessage packDisplayInfoMessage = new BundlePackDisplayInfoMessage();
              ProtoReader.NoteObject((object) packDisplayInfoMessage, source);
              instance = packDisplayInfoMessage;
            }
            string str6 = source.ReadString();
            if (str6 != null)
            {
              instance.oldProduct = str6;
              break;
            }
            break;
          case 11:
            if ((object) instance == null)
            {
              BundlePackDisplayInfoMessage packDisplayInfoMessage = new BundlePackDisplayInfoMessage();
              ProtoReader.NoteObject((object) packDisplayInfoMessage, source);
              instance = packDisplayInfoMessage;
            }
            string str7 = source.ReadString();
            if (str7 != null)
            {
              instance.oneDollarProductId = str7;
              break;
            }
            break;
          default:
            if ((object) instance == null)
            {
              BundlePackDisplayInfoMessage packDisplayInfoMessage = new BundlePackDisplayInfoMessage();
              ProtoReader.NoteObject((object) packDisplayInfoMessage, source);
              instance = packDisplayInfoMessage;
            }
            source.SkipField();
            break;
        }
      }
      if ((object) instance == null)
      {
        BundlePackDisplayInfoMessage packDisplayInfoMessage = new BundlePackDisplayInfoMessage();
        ProtoReader.NoteObject((object) packDisplayInfoMessage, source);
        instance = packDisplayInfoMessage;
      }
      return instance;
    }

    /// <summary>
    /// Writes a bundle pack in field order 1 to 14. displayInfo (field 6), each content entry
    /// (field 8) and criteria (field 12) are written as length-delimited sub-messages through the
    /// matching Write overload. Fields 4, 5, 7 and 11 use WriteInt64, so values outside the int32
    /// range are kept.
    /// </summary>
    private static void Write(BundlePackMessage instance, ProtoWriter dest)
    {
      if (((object) instance).GetType() != typeof (BundlePackMessage))
        TypeModel.ThrowUnexpectedSubtype(typeof (BundlePackMessage), ((object) instance).GetType());
      string type = instance.type;
      if (type != null)
      {
        ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
        ProtoWriter.WriteString(type, dest);
      }
      int bundleId = instance.bundleId;
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
      ProtoWriter.WriteInt32(bundleId, dest);
      string productId = instance.productId;
      if (productId != null)
      {
        ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
        ProtoWriter.WriteString(productId, dest);
      }
      long startTime = instance.startTime;
      ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
      ProtoWriter.WriteInt64(startTime, dest);
      long endTime = instance.endTime;
      ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
      ProtoWriter.WriteInt64(endTime, dest);
      BundlePackDisplayInfoMessage displayInfo = instance.displayInfo;
      if (displayInfo != null)
      {
        ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
        // StartSubItem begins a length-delimited region for the child, and EndSubItem completes
        // its length prefix from the bytes the nested Write produced. The two calls must stay
        // paired around exactly one child.
        SubItemToken token = ProtoWriter.StartSubItem((object) displayInfo, dest);
        S8ProtobufTypeModel.Write(displayInfo, dest);
        ProtoWriter.EndSubItem(token, dest);
      }
      long expireTime = instance.duration;
      ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
      ProtoWriter.WriteInt64(expireTime, dest);
      List<BundlePackContentMessage> packContentMessageList = instance.content;
      if (packContentMessageList != null)
      {
        List<BundlePackContentMessage> list = packContentMessageList;
        // Each list element becomes its own field-8 sub-message with its own length prefix, so a
        // list of three items yields three field-8 entries in list order. A null or empty list
        // writes nothing.
        for (int index = 0; index < list.Count; ++index)
        {
          BundlePackContentMessage contentItem = list[index];
          ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
          SubItemToken token = ProtoWriter.StartSubItem((object) contentItem, dest);
          S8ProtobufTypeModel.Write(contentItem, dest);
          ProtoWriter.EndSubItem(token, dest);
        }
      }
      // minLevel and maxLevel are written unconditionally, zero included, as varint fields 9 and
      // 10.
      int invokerMinLevel = instance.minLevel;
      ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
      ProtoWriter.WriteInt32(invokerMinLevel, dest);
      int invokerMaxLevel = instance.maxLevel;
      ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
      ProtoWriter.WriteInt32(invokerMaxLevel, dest);
      long cooldown = instance.cooldown;
      ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
      ProtoWriter.WriteInt64(cooldown, dest);
      // criteria is written only when present, so a missing criteria object leaves field 12 out of
      // the output entirely.
      BundlePackCriteriaMessage criteria = instance.criteria;
      if (criteria != null)
      {
        ProtoWriter.WriteFieldHeader(12, WireType.String, dest);
        SubItemToken token = ProtoWriter.StartSubItem((object) criteria, dest);
        S8ProtobufTypeModel.Write(criteria, dest);
        ProtoWriter.EndSubItem(token, dest);
      }
      // flags and triggerFlags are written as int32 varints. Under standard varint encoding a
      // negative value, such as one with the top bit set, takes ten bytes.
      int flags = instance.flags;
      ProtoWriter.WriteFieldHeader(13, WireType.Variant, dest);
      ProtoWriter.WriteInt32(flags, dest);
      int triggerFlags = instance.triggerFlags;
      ProtoWriter.WriteFieldHeader(14, WireType.Variant, dest);
      ProtoWriter.WriteInt32(triggerFlags, dest);
    }
  }
}
