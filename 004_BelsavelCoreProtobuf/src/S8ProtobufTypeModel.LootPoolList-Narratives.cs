/*
 * Serializes and deserializes several list-style and key/value-style message types in the protobuf
 * wire format, using static Write and Read overloads on a TypeModel subclass. Each Write checks
 * that the value's runtime type matches exactly. It then emits every element of its arrays as a
 * repeated field, wrapping nested messages in StartSubItem/EndSubItem and calling the overload for
 * the element type. Each Read loops over field headers, collects a run of one field number into a
 * List, and assigns the resulting array to the target. Reads create the target lazily, skip field
 * numbers they do not handle, and return a non-null instance. Four of the types also call
 * BeforeProtbufSerialize before writing and AfterProtobufDeserialize after reading.
 */
using System.Collections.Generic;
using ProtoBuf.Meta;

namespace Belsavel.Core.Protobuf {

  public sealed partial class S8ProtobufTypeModel : TypeModel {

    /// <summary>
    /// Decodes a LootPoolListMessage whose field 1 holds nested LootPoolMessage entries. value_ is
    /// filled in place when given; otherwise a new instance is created on the first header, or at
    /// the end if there were no headers.
    /// </summary>
    static Belsavel.Loot.LootPoolListMessage Read(Belsavel.Loot.LootPoolListMessage value_, ProtoBuf.ProtoReader source_) {
      int num;
      // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
      // loop. Any other number is the field to decode next.
      while( (num = source_.ReadFieldHeader()) > 0 ) {
        switch (num){
        case 1:
          {
            // Every branch repeats this null check so that the instance exists before any field is
            // assigned, whichever field arrives first.
            if( value_ == null) {
              var value__ = new Belsavel.Loot.LootPoolListMessage();
              // NoteObject registers the new instance with the reader before its fields are read,
              // so the reader knows of it while nested items are still being decoded.
              ProtoBuf.ProtoReader.NoteObject(value__, source_);
              value_ = value__;
            }
            Belsavel.Loot.LootPoolMessage[] arr;
            var list = new List<Belsavel.Loot.LootPoolMessage>();
            // The field number is kept so that TryReadFieldHeader only consumes the next header
            // when it repeats this same field. Any other header is left for the outer loop.
            int num3 = source_.FieldNumber;
            do {
              var collection = list;
              var member = ProtoBuf.ProtoReader.StartSubItem(source_);
              // Passing default (null) makes the nested reader create a fresh LootPoolMessage for
              // every element instead of filling a shared one.
              var item = Read(default(Belsavel.Loot.LootPoolMessage), source_);
            
              // Each StartSubItem must be closed by EndSubItem. This moves the reader past the
              // element's length-delimited bytes before the next header is tried.
              ProtoBuf.ProtoReader.EndSubItem(member, source_);
              collection.Add(item);
            } while( source_.TryReadFieldHeader(num3) );
            // The list is copied into an exactly sized array, so three decoded elements give an
            // array of length 3.
            var arr_ = new Belsavel.Loot.LootPoolMessage[list.Count];
            list.CopyTo(arr_, 0);
            arr = arr_;
            if( arr != null ) {
               // Assignment replaces whatever array value_ held. A later, non-adjacent run of
               // field 1 would therefore overwrite this run's elements rather than append to them.
               value_.values = arr;
            }
            break;
          }
        default:
          if( value_ == null) {
            var value__ = new Belsavel.Loot.LootPoolListMessage();
            ProtoBuf.ProtoReader.NoteObject(value__, source_);
            value_ = value__;
          }
          // Unknown field numbers are skipped according to their wire type, so newer data with
          // extra fields still decodes.
          source_.SkipField();
          break;
        }
      }
      // With no fields at all, for example a zero-length sub-item, a fresh empty instance is still
      // returned, whose values keep their initial state.
      if( value_ == null) {
        var value__ = new Belsavel.Loot.LootPoolListMessage();
        ProtoBuf.ProtoReader.NoteObject(value__, source_);
        value_ = value__;
      }
      return value_;
    }
    /// <summary>
    /// Encodes each non-null TutorialMessage in values as its own field 1 entry. value_ must not be
    /// null, because GetType is called on it first.
    /// </summary>
    static void Write(Belsavel.Tutorials.TutorialListMessage value_, ProtoBuf.ProtoWriter dest_) {
      var type = value_.GetType();
      // Only the exact declared type is accepted. A derived runtime type makes
      // ThrowUnexpectedSubtype raise an exception before anything is written.
      if( type != typeof(Belsavel.Tutorials.TutorialListMessage)) {
         ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Tutorials.TutorialListMessage), type);
      }
      var arr = value_.values;
      if( arr != null) {
        foreach(var item in arr) {
          // Null entries are dropped from the output, so an array of [a, null, b] decodes back as
          // [a, b].
          if( item == null) continue;
          // WireType.String marks the entry as length-delimited, which is the form the matching
          // Read expects for nested messages.
          ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest_);
          // StartSubItem returns a token that EndSubItem uses to finish the element's
          // length-delimited framing. The two calls must stay paired around the nested Write.
          var key_ = ProtoBuf.ProtoWriter.StartSubItem(item, dest_);
          // Overload resolution picks the Write for the element type, so each nested message is
          // encoded by its own routine.
          Write(item, dest_);
          ProtoBuf.ProtoWriter.EndSubItem(key_, dest_);
        }
      }
    }
    /// <summary>
    /// Decodes a TutorialListMessage by collecting consecutive field 1 sub-items into the values
    /// array. The behaviour mirrors the list reader above, including lazy creation and skipping of
    /// unknown fields.
    /// </summary>
    static Belsavel.Tutorials.TutorialListMessage Read(Belsavel.Tutorials.TutorialListMessage value_, ProtoBuf.ProtoReader source_) {
      int num;
      while( (num = source_.ReadFieldHeader()) > 0 ) {
        switch (num){
        case 1:
          {
            if( value_ == null) {
              var value__ = new Belsavel.Tutorials.TutorialListMessage();
              ProtoBuf.ProtoReader.NoteObject(value__, source_);
              value_ = value__;
            }
            Belsavel.Tutorials.TutorialMessage[] arr;
            var list = new List<Belsavel.Tutorials.TutorialMessage>();
            // Capturing the current field number lets the do/while consume only headers that
            // repeat field 1.
            int num3 = source_.FieldNumber;
            do {
              var collection = list;
              var member = ProtoBuf.ProtoReader.StartSubItem(source_);
              // Each element is read into a new TutorialMessage because null is passed as the
              // existing value.
              var item = Read(default(Belsavel.Tutorials.TutorialMessage), source_);
            
              ProtoBuf.ProtoReader.EndSubItem(member, source_);
              collection.Add(item);
            } while( source_.TryReadFieldHeader(num3) );
            var arr_ = new Belsavel.Tutorials.TutorialMessage[list.Count];
            list.CopyTo(arr_, 0);
            arr = arr_;
            if( arr != null ) {
               // Overwrites values with the elements of this run only.
               value_.values = arr;
            }
            break;
          }
        default:
          if( value_ == null) {
            var value__ = new Belsavel.Tutorials.TutorialListMessage();
            ProtoBuf.ProtoReader.NoteObject(value__, source_);
            value_ = value__;
          }
          source_.SkipField();
          break;
        }
      }
      // An empty input still yields a new, empty TutorialListMessage rather than null.
      if( value_ == null) {
        var value__ = new Belsavel.Tutorials.TutorialListMessage();
        ProtoBuf.ProtoReader.NoteObject(value__, source_);
        value_ = value__;
      }
      return value_;
    }
    /// <summary>
    /// Encodes UserGameCurrencyListMessage.values as repeated field 1 sub-items, leaving out null
    /// entries. The exact-type check rejects derived types.
    /// </summary>
    static void Write(Belsavel.Currency.UserGameCurrencyListMessage value_, ProtoBuf.ProtoWriter dest_) {
      var type = value_.GetType();
      if( type != typeof(Belsavel.Currency.UserGameCurrencyListMessage)) {
         ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Currency.UserGameCurrencyListMessage), type);
      }
      var arr = value_.values;
      if( arr != null) {
        foreach(var item in arr) {
          if( item == null) continue;
          // Every element gets its own field 1 header, so five non-null amounts produce five
          // separate length-delimited entries.
          ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest_);
          var key_ = ProtoBuf.ProtoWriter.StartSubItem(item, dest_);
          Write(item, dest_);
          ProtoBuf.ProtoWriter.EndSubItem(key_, dest_);
        }
      }
    }
    /// <summary>
    /// Decodes repeated field 1 into GameCurrencyAmountMessage elements and stores them as the
    /// values array. Other field numbers are skipped.
    /// </summary>
    static Belsavel.Currency.UserGameCurrencyListMessage Read(Belsavel.Currency.UserGameCurrencyListMessage value_, ProtoBuf.ProtoReader source_) {
      int num;
      while( (num = source_.ReadFieldHeader()) > 0 ) {
        switch (num){
        case 1:
          {
            if( value_ == null) {
              var value__ = new Belsavel.Currency.UserGameCurrencyListMessage();
              ProtoBuf.ProtoReader.NoteObject(value__, source_);
              value_ = value__;
            }
            Belsavel.Currency.GameCurrencyAmountMessage[] arr;
            var list = new List<Belsavel.Currency.GameCurrencyAmountMessage>();
            int num3 = source_.FieldNumber;
            do {
              var collection = list;
              var member = ProtoBuf.ProtoReader.StartSubItem(source_);
              // The element overload for GameCurrencyAmountMessage decodes the bytes between
              // StartSubItem and EndSubItem.
              var item = Read(default(Belsavel.Currency.GameCurrencyAmountMessage), source_);
            
              ProtoBuf.ProtoReader.EndSubItem(member, source_);
              collection.Add(item);
            } while( source_.TryReadFieldHeader(num3) );
            var arr_ = new Belsavel.Currency.GameCurrencyAmountMessage[list.Count];
            list.CopyTo(arr_, 0);
            arr = arr_;
            if( arr != null ) {
               // Any array already on a passed-in value_ is replaced by the elements decoded here.
               value_.values = arr;
            }
            break;
          }
        default:
          if( value_ == null) {
            var value__ = new Belsavel.Currency.UserGameCurrencyListMessage();
            ProtoBuf.ProtoReader.NoteObject(value__, source_);
            value_ = value__;
          }
          source_.SkipField();
          break;
        }
      }
      if( value_ == null) {
        var value__ = new Belsavel.Currency.UserGameCurrencyListMessage();
        ProtoBuf.ProtoReader.NoteObject(value__, source_);
        value_ = value__;
      }
      return value_;
    }
    /// <summary>
    /// Writes each non-null UserLootTrackingMessage as a field 1 sub-item. A null value_ fails at
    /// GetType before any output is produced.
    /// </summary>
    static void Write(Belsavel.Loot.UserLootTrackingListMessage value_, ProtoBuf.ProtoWriter dest_) {
      var type = value_.GetType();
      if( type != typeof(Belsavel.Loot.UserLootTrackingListMessage)) {
         ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Loot.UserLootTrackingListMessage), type);
      }
      var arr = value_.values;
      if( arr != null) {
        foreach(var item in arr) {
          if( item == null) continue;
          ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest_);
          var key_ = ProtoBuf.ProtoWriter.StartSubItem(item, dest_);
          Write(item, dest_);
          ProtoBuf.ProtoWriter.EndSubItem(key_, dest_);
        }
      }
    }
    /// <summary>
    /// Decodes UserLootTrackingListMessage, turning one run of field 1 entries into the values
    /// array.
    /// </summary>
    static Belsavel.Loot.UserLootTrackingListMessage Read(Belsavel.Loot.UserLootTrackingListMessage value_, ProtoBuf.ProtoReader source_) {
      int num;
      while( (num = source_.ReadFieldHeader()) > 0 ) {
        switch (num){
        case 1:
          {
            if( value_ == null) {
              var value__ = new Belsavel.Loot.UserLootTrackingListMessage();
              ProtoBuf.ProtoReader.NoteObject(value__, source_);
              value_ = value__;
            }
            Belsavel.Loot.UserLootTrackingMessage[] arr;
            var list = new List<Belsavel.Loot.UserLootTrackingMessage>();
            // TryReadFieldHeader stops the run at the first header with a different field number,
            // or at the end of the data.
            int num3 = source_.FieldNumber;
            do {
              var collection = list;
              var member = ProtoBuf.ProtoReader.StartSubItem(source_);
              var item = Read(default(Belsavel.Loot.UserLootTrackingMessage), source_);
            
              ProtoBuf.ProtoReader.EndSubItem(member, source_);
              collection.Add(item);
            } while( source_.TryReadFieldHeader(num3) );
            var arr_ = new Belsavel.Loot.UserLootTrackingMessage[list.Count];
            list.CopyTo(arr_, 0);
            arr = arr_;
            if( arr != null ) {
               value_.values = arr;
            }
            break;
          }
        default:
          if( value_ == null) {
            var value__ = new Belsavel.Loot.UserLootTrackingListMessage();
            ProtoBuf.ProtoReader.NoteObject(value__, source_);
            value_ = value__;
          }
          source_.SkipField();
          break;
        }
      }
      // Ensures the result is never null even when no headers were read.
      if( value_ == null) {
        var value__ = new Belsavel.Loot.UserLootTrackingListMessage();
        ProtoBuf.ProtoReader.NoteObject(value__, source_);
        value_ = value__;
      }
      return value_;
    }
    /// <summary>
    /// Writes the keys strings as field 1 and the values ints as field 2. All keys are emitted
    /// before any value.
    /// </summary>
    static void Write(Belsavel.Game.AppLevelDataEndGameBundleCriterionMessage value_, ProtoBuf.ProtoWriter dest_) {
      // The hook runs before keys and values are read from value_, so whatever it places in those
      // arrays is what gets written.
      value_.BeforeProtbufSerialize();

      var type = value_.GetType();
      if( type != typeof(Belsavel.Game.AppLevelDataEndGameBundleCriterionMessage)) {
         ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Game.AppLevelDataEndGameBundleCriterionMessage), type);
      }
      var arr = value_.keys;
      if( arr != null) {
        foreach(var item in arr) {
          // Null strings are left out entirely, so keys of [\"a\", null, \"b\"] are written as two
          // field 1 entries.
          if(item == null) continue;
          ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest_);
          ProtoBuf.ProtoWriter.WriteString(item, dest_);
        }
      }
      var arr_ = value_.values;
      if( arr_ != null) {
        foreach(var item in arr_) {
          // Ints are written unpacked, each with its own Variant header. A negative int32 takes
          // ten bytes as a varint, for example -1.
          ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest_);
          ProtoBuf.ProtoWriter.WriteInt32(item, dest_);
        }
      }
    }
    /// <summary>
    /// Decodes the two parallel arrays: field 1 as strings into keys, and field 2 as ints into
    /// values. AfterProtobufDeserialize is then run on the result.
    /// </summary>
    static Belsavel.Game.AppLevelDataEndGameBundleCriterionMessage Read(Belsavel.Game.AppLevelDataEndGameBundleCriterionMessage value_, ProtoBuf.ProtoReader source_) {
      int num;
      while( (num = source_.ReadFieldHeader()) > 0 ) {
        switch (num){
        case 1:
          {
            if( value_ == null) {
              var value__ = new Belsavel.Game.AppLevelDataEndGameBundleCriterionMessage();
              ProtoBuf.ProtoReader.NoteObject(value__, source_);
              value_ = value__;
            }
            string[] arr;
            var list = new List<string>();
            int num3 = source_.FieldNumber;
            do {
              // Each field 1 entry is one length-delimited UTF-8 string. The run continues while
              // the next header is field 1 again.
              list.Add(source_.ReadString());
            } while( source_.TryReadFieldHeader(num3) );
            var arr_ = new string[list.Count];
            list.CopyTo(arr_, 0);
            arr = arr_;
            if( arr != null ) {
              value_.keys = arr;
            }
            break;
          }
        case 2:
          {
            if( value_ == null) {
              var value__ = new Belsavel.Game.AppLevelDataEndGameBundleCriterionMessage();
              ProtoBuf.ProtoReader.NoteObject(value__, source_);
              value_ = value__;
            }
            int[] arr;
            var list = new List<int>();
            // Field 2 may arrive unpacked, as one Variant per header, or packed, as a single
            // length-delimited block. The wire type of the current header decides which branch
            // reads it.
            if( source_.WireType != ProtoBuf.WireType.String ) {
              int num3 = source_.FieldNumber;
              do {
                // In the unpacked form, headers 2, 2, 2 carrying 7, 8 and 9 give the list [7, 8,
                // 9].
                list.Add( source_.ReadInt32() ); }
              while( source_.TryReadFieldHeader(num3) );
            } else {
              var member = ProtoBuf.ProtoReader.StartSubItem(source_);
              // In the packed form, HasSubValue reports whether more varints remain inside the
              // block. Values are read until the block's length is used up.
              while( ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source_)) {
                list.Add( source_.ReadInt32() ); }
              // Closing the packed block moves the reader past its bytes so that the outer loop
              // sees the next real header.
              ProtoBuf.ProtoReader.EndSubItem(member, source_);
            }
            var arr_ = new int[list.Count];
            list.CopyTo(arr_, 0);
            arr = arr_;
            if( arr != null ) {
              value_.values = arr;
            }
            break;
          }
        default:
          if( value_ == null) {
            var value__ = new Belsavel.Game.AppLevelDataEndGameBundleCriterionMessage();
            ProtoBuf.ProtoReader.NoteObject(value__, source_);
            value_ = value__;
          }
          source_.SkipField();
          break;
        }
      }
      if( value_ == null) {
        var value__ = new Belsavel.Game.AppLevelDataEndGameBundleCriterionMessage();
        ProtoBuf.ProtoReader.NoteObject(value__, source_);
        value_ = value__;
      }
      // The hook runs once every field has been assigned, including when the input was empty and
      // value_ was only just created.
      value_.AfterProtobufDeserialize();
      return value_;
    }
    /// <summary>
    /// Writes int keys as unpacked field 1 varints and AppLevelDataEndGameBundleCriteriaMessage
    /// values as field 2 sub-items, after the pre-serialize hook.
    /// </summary>
    static void Write(Belsavel.Game.AppLevelDataEndGameBundlesMessage value_, ProtoBuf.ProtoWriter dest_) {
      value_.BeforeProtbufSerialize();

      var type = value_.GetType();
      if( type != typeof(Belsavel.Game.AppLevelDataEndGameBundlesMessage)) {
         ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Game.AppLevelDataEndGameBundlesMessage), type);
      }
      var arr = value_.keys;
      if( arr != null) {
        foreach(var item in arr) {
          ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest_);
          ProtoBuf.ProtoWriter.WriteInt32(item, dest_);
        }
      }
      var arr_ = value_.values;
      if( arr_ != null) {
        foreach(var item in arr_) {
          if( item == null) continue;
          // Each non-null value is written as a length-delimited field 2 entry, and null values
          // are omitted.
          ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest_);
          var key_ = ProtoBuf.ProtoWriter.StartSubItem(item, dest_);
          Write(item, dest_);
          ProtoBuf.ProtoWriter.EndSubItem(key_, dest_);
        }
      }
    }
    /// <summary>
    /// Decodes int keys from field 1, accepting packed or unpacked data, and nested criteria
    /// messages from field 2. The post-deserialize hook runs last.
    /// </summary>
    static Belsavel.Game.AppLevelDataEndGameBundlesMessage Read(Belsavel.Game.AppLevelDataEndGameBundlesMessage value_, ProtoBuf.ProtoReader source_) {
      int num;
      while( (num = source_.ReadFieldHeader()) > 0 ) {
        switch (num){
        case 1:
          {
            if( value_ == null) {
              var value__ = new Belsavel.Game.AppLevelDataEndGameBundlesMessage();
              ProtoBuf.ProtoReader.NoteObject(value__, source_);
              value_ = value__;
            }
            int[] arr;
            var list = new List<int>();
            // A header with the String wire type here means the ints are packed into one block.
            // Any other wire type is read one varint per header.
            if( source_.WireType != ProtoBuf.WireType.String ) {
              int num3 = source_.FieldNumber;
              do {
                list.Add( source_.ReadInt32() ); }
              while( source_.TryReadFieldHeader(num3) );
            } else {
              var member = ProtoBuf.ProtoReader.StartSubItem(source_);
              while( ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source_)) {
                list.Add( source_.ReadInt32() ); }
              ProtoBuf.ProtoReader.EndSubItem(member, source_);
            }
            var arr_ = new int[list.Count];
            list.CopyTo(arr_, 0);
            arr = arr_;
            if( arr != null ) {
              value_.keys = arr;
            }
            break;
          }
        case 2:
          {
            if( value_ == null) {
              var value__ = new Belsavel.Game.AppLevelDataEndGameBundlesMessage();
              ProtoBuf.ProtoReader.NoteObject(value__, source_);
              value_ = value__;
            }
            Belsavel.Game.AppLevelDataEndGameBundleCriteriaMessage[] arr;
            var list = new List<Belsavel.Game.AppLevelDataEndGameBundleCriteriaMessage>();
            int num3 = source_.FieldNumber;
            do {
              var collection = list;
              var member = ProtoBuf.ProtoReader.StartSubItem(source_);
              // Each criteria element is decoded by its own Read overload into a fresh instance.
              var item = Read(default(Belsavel.Game.AppLevelDataEndGameBundleCriteriaMessage), source_);
            
              ProtoBuf.ProtoReader.EndSubItem(member, source_);
              collection.Add(item);
            } while( source_.TryReadFieldHeader(num3) );
            var arr_ = new Belsavel.Game.AppLevelDataEndGameBundleCriteriaMessage[list.Count];
            list.CopyTo(arr_, 0);
            arr = arr_;
            if( arr != null ) {
               value_.values = arr;
            }
            break;
          }
        default:
          if( value_ == null) {
            var value__ = new Belsavel.Game.AppLevelDataEndGameBundlesMessage();
            ProtoBuf.ProtoReader.NoteObject(value__, source_);
            value_ = value__;
          }
          source_.SkipField();
          break;
        }
      }
      if( value_ == null) {
        var value__ = new Belsavel.Game.AppLevelDataEndGameBundlesMessage();
        ProtoBuf.ProtoReader.NoteObject(value__, source_);
        value_ = value__;
      }
      // Called on the instance being returned, after keys and values hold their decoded arrays.
      value_.AfterProtobufDeserialize();
      return value_;
    }
    /// <summary>
    /// Encodes BabiesMessage as int keys in field 1 and MetaBabyMessage values in field 2. The
    /// exact runtime type is required.
    /// </summary>
    static void Write(Belsavel.Game.BabiesMessage value_, ProtoBuf.ProtoWriter dest_) {
      // Runs before the type check, so it is called even on an object whose subtype is then
      // rejected.
      value_.BeforeProtbufSerialize();

      var type = value_.GetType();
      if( type != typeof(Belsavel.Game.BabiesMessage)) {
         ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Game.BabiesMessage), type);
      }
      var arr = value_.keys;
      if( arr != null) {
        foreach(var item in arr) {
          ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest_);
          ProtoBuf.ProtoWriter.WriteInt32(item, dest_);
        }
      }
      var arr_ = value_.values;
      if( arr_ != null) {
        foreach(var item in arr_) {
          if( item == null) continue;
          ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest_);
          var key_ = ProtoBuf.ProtoWriter.StartSubItem(item, dest_);
          Write(item, dest_);
          ProtoBuf.ProtoWriter.EndSubItem(key_, dest_);
        }
      }
    }
    /// <summary>
    /// Reads BabiesMessage keys from field 1, in packed or unpacked form, and MetaBabyMessage
    /// entries from field 2, then runs the post-deserialize hook.
    /// </summary>
    static Belsavel.Game.BabiesMessage Read(Belsavel.Game.BabiesMessage value_, ProtoBuf.ProtoReader source_) {
      int num;
      while( (num = source_.ReadFieldHeader()) > 0 ) {
        switch (num){
        case 1:
          {
            if( value_ == null) {
              var value__ = new Belsavel.Game.BabiesMessage();
              ProtoBuf.ProtoReader.NoteObject(value__, source_);
              value_ = value__;
            }
            int[] arr;
            var list = new List<int>();
            if( source_.WireType != ProtoBuf.WireType.String ) {
              int num3 = source_.FieldNumber;
              do {
                list.Add( source_.ReadInt32() ); }
              while( source_.TryReadFieldHeader(num3) );
            } else {
              // The packed block is one length-delimited sub-item of back-to-back varints with no
              // per-value headers.
              var member = ProtoBuf.ProtoReader.StartSubItem(source_);
              while( ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source_)) {
                list.Add( source_.ReadInt32() ); }
              ProtoBuf.ProtoReader.EndSubItem(member, source_);
            }
            var arr_ = new int[list.Count];
            list.CopyTo(arr_, 0);
            arr = arr_;
            if( arr != null ) {
              value_.keys = arr;
            }
            break;
          }
        case 2:
          {
            if( value_ == null) {
              var value__ = new Belsavel.Game.BabiesMessage();
              ProtoBuf.ProtoReader.NoteObject(value__, source_);
              value_ = value__;
            }
            Belsavel.Game.MetaBabyMessage[] arr;
            var list = new List<Belsavel.Game.MetaBabyMessage>();
            int num3 = source_.FieldNumber;
            do {
              var collection = list;
              var member = ProtoBuf.ProtoReader.StartSubItem(source_);
              // The nested MetaBabyMessage is read between StartSubItem and EndSubItem, so its own
              // field numbers do not mix with those of BabiesMessage.
              var item = Read(default(Belsavel.Game.MetaBabyMessage), source_);
              ProtoBuf.ProtoReader.EndSubItem(member, source_);
              collection.Add(item);
            } while( source_.TryReadFieldHeader(num3) );
            var arr_ = new Belsavel.Game.MetaBabyMessage[list.Count];
            list.CopyTo(arr_, 0);
            arr = arr_;
            if( arr != null ) {
               value_.values = arr;
            }
            break;
          }
        default:
          if( value_ == null) {
            var value__ = new Belsavel.Game.BabiesMessage();
            ProtoBuf.ProtoReader.NoteObject(value__, source_);
            value_ = value__;
          }
          source_.SkipField();
          break;
        }
      }
      if( value_ == null) {
        var value__ = new Belsavel.Game.BabiesMessage();
        ProtoBuf.ProtoReader.NoteObject(value__, source_);
        value_ = value__;
      }
      // Ensures the hook sees the final state, with both arrays set from the data when their
      // fields were present.
      value_.AfterProtobufDeserialize();
      return value_;
    }
    /// <summary>
    /// Encodes NarrativesMessage as int keys in field 1 followed by MetaNarrativeLevelMessage
    /// values in field 2, each as repeated entries.
    /// </summary>
    static void Write(Belsavel.Game.NarrativesMessage value_, ProtoBuf.ProtoWriter dest_) {
      value_.BeforeProtbufSerialize();

      var type = value_.GetType();
      if( type != typeof(Belsavel.Game.NarrativesMessage)) {
         ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Game.NarrativesMessage), type);
      }
      var arr = value_.keys;
      if( arr != null) {
        foreach(var item in arr) {
          ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest_);
          ProtoBuf.ProtoWriter.WriteInt32(item, dest_);
        }
      }
      var arr_ = value_.values;
      if( arr_ != null) {
        foreach(var item in arr_) {
          if( item == null) continue;
          ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest_);
          var key_ = ProtoBuf.ProtoWriter.StartSubItem(item, dest_);
          Write(item, dest_);
          ProtoBuf.ProtoWriter.EndSubItem(key_, dest_);
        }
      }
    }
    /// <summary>
    /// Decodes NarrativesMessage into its keys and values arrays, skipping unknown fields, then
    /// calls AfterProtobufDeserialize on the result.
    /// </summary>
    static Belsavel.Game.NarrativesMessage Read(Belsavel.Game.NarrativesMessage value_, ProtoBuf.ProtoReader source_) {
      int num;
      while( (num = source_.ReadFieldHeader()) > 0 ) {
        switch (num){
        case 1:
          {
            if( value_ == null) {
              var value__ = new Belsavel.Game.NarrativesMessage();
              ProtoBuf.ProtoReader.NoteObject(value__, source_);
              value_ = value__;
            }
            int[] arr;
            var list = new List<int>();
            // Both encodings of field 1 are accepted, so data written packed by another encoder
            // also decodes here.
            if( source_.WireType != ProtoBuf.WireType.String ) {
              int num3 = source_.FieldNumber;
              do {
                list.Add( source_.ReadInt32() ); }
              while( source_.TryReadFieldHeader(num3) );
            } else {
              var member = ProtoBuf.ProtoReader.StartSubItem(source_);
              while( ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source_)) {
                list.Add( source_.ReadInt32() ); }
              ProtoBuf.ProtoReader.EndSubItem(member, source_);
            }
            var arr_ = new int[list.Count];
            list.CopyTo(arr_, 0);
            arr = arr_;
            if( arr != null ) {
              value_.keys = arr;
            }
            break;
          }
        case 2:
          {
            if( value_ == null) {
              var value__ = new Belsavel.Game.NarrativesMessage();
              ProtoBuf.ProtoReader.NoteObject(value__, source_);
              value_ = value__;
            }
            Belsavel.Game.MetaNarrativeLevelMessage[] arr;
            var list = new List<Belsavel.Game.MetaNarrativeLevelMessage>();
            int num3 = source_.FieldNumber;
            do {
              var collection = list;
              var member = ProtoBuf.ProtoReader.StartSubItem(source_);
              // A fresh MetaNarrativeLevelMessage is decoded for each field 2 entry in the run.
              var item = Read(default(Belsavel.Game.MetaNarrativeLevelMessage), source_);
              ProtoBuf.ProtoReader.EndSubItem(member, source_);
              collection.Add(item);
            } while( source_.TryReadFieldHeader(num3) );
            var arr_ = new Belsavel.Game.MetaNarrativeLevelMessage[list.Count];
            list.CopyTo(arr_, 0);
            arr = arr_;
            if( arr != null ) {
               value_.values = arr;
            }
            break;
          }
        default:
          if( value_ == null) {
            var value__ = new Belsavel.Game.NarrativesMessage();
            ProtoBuf.ProtoReader.NoteObject(value__, source_);
            value_ = value__;
          }
          source_.SkipField();
          break;
        }
      }
      // Guarantees a non-null instance for the hook and the caller when the input contained no
      // fields.
      if( value_ == null) {
        var value__ = new Belsavel.Game.NarrativesMessage();
        ProtoBuf.ProtoReader.NoteObject(value__, source_);
        value_ = value__;
      }
      value_.AfterProtobufDeserialize();
      return value_;
    }
  }
}
