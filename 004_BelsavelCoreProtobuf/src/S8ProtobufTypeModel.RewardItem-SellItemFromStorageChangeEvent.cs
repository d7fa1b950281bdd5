/*
 * Reads and writes seven message types to and from the protobuf wire format, with one static Write
 * and one static Read overload per type, all members of a partial TypeModel class. Each Write
 * first rejects any runtime subtype, then emits fields in ascending field-number order, leaving
 * out null references and always emitting numeric fields. Each Read loops over field headers until
 * the reader reports zero. It creates the target object on the first field or at the end, merges
 * nested messages into whatever instance is already present, and skips unknown field numbers.
 * Nested messages are framed with StartSubItem and EndSubItem and handed to the Read or Write
 * overload for their own type, so those calls must stay paired around the nested call.
 */
namespace Belsavel.Core.Protobuf
{
	using System;
	using System.Collections.Generic;
	using ProtoBuf;
	using ProtoBuf.Meta;

	public sealed partial class S8ProtobufTypeModel : TypeModel
	{
		/// <summary>
		/// Decodes a reward entry: field 1 is the reward type, sent as an int32 and mapped case by
		/// case onto the enum, and field 2 is the reward value. Passing an existing instance merges
		/// into it, while passing null makes the reader build one, so callers must use the return
		/// value rather than the argument.
		/// </summary>
		private static global::Belsavel.Items.RewardItemMessage Read(global::Belsavel.Items.RewardItemMessage value, ProtoReader source)
		{
			// Holds the mapped enum; it starts at the enum default, but every path either
			// overwrites it or throws before it is stored.
			global::Belsavel.Items.RewardItemMessage.ItemRewardType itemRewardType__ = default(global::Belsavel.Items.RewardItemMessage.ItemRewardType);

			int num;
			// ReadFieldHeader returns zero at the end of the message or sub-item, which ends the
			// loop; any positive number is a field to handle.
			while((num = source.ReadFieldHeader()) > 0)
			{
				
				switch (num)
				{

					case 1:

						// The object is created lazily on the first field so that a
						// caller-supplied instance is reused; NoteObject registers the new
						// instance with the reader before any field is set on it.
						if(value == null)
						{
							var _newItem__ = new global::Belsavel.Items.RewardItemMessage();
							ProtoReader.NoteObject(_newItem__, source);
							value = _newItem__;
						}
						var _rewardType_by_val = source.ReadInt32();
						// Wire numbers are mapped explicitly rather than cast, so 10, 11, anything
						// above 25 and any negative number fall to the default branch. For
						// example, a wire value of 12 becomes ITEM_REWARD_TYPE_AFFECT_STAT, while 10
						// throws.
						switch (((int)_rewardType_by_val))
						{
							case 0 :
								itemRewardType__ = global::Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_NONE; break;
							case 1 :
								itemRewardType__ = global::Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_EXPAND_BOARD; break;
							case 2 :
								itemRewardType__ = global::Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_SPEND_CASH; break;
							case 3 :
								itemRewardType__ = global::Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_FERTILIZER; break;
							case 4 :
								itemRewardType__ = global::Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_FERTILIZE_ALL; break;
							case 5 :
								itemRewardType__ = global::Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_CRATE; break;
							case 6 :
								itemRewardType__ = global::Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_GATHER_HELPER; break;
							case 7 :
								itemRewardType__ = global::Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_REFILL_ENERGY; break;
							case 8 :
								itemRewardType__ = global::Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_TOOL; break;
							case 9 :
								itemRewardType__ = global::Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_AVATAR_ITEM; break;
							case 12 :
								itemRewardType__ = global::Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_AFFECT_STAT; break;
							case 13 :
								itemRewardType__ = global::Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_PACK; break;
							case 14 :
								itemRewardType__ = global::Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_GIFT_FAVOR; break;
							case 15 :
								itemRewardType__ = global::Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_SPEND_FOOD; break;
							case 16 :
								itemRewardType__ = global::Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_LOOT_CASH; break;
							case 17 :
								itemRewardType__ = global::Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_LOOT_ENERGY; break;
							case 18 :
								itemRewardType__ = global::Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_UNIQUE_BUNDLE_ITEM; break;
							case 19 :
								itemRewardType__ = global::Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_LOOT_FOOD; break;
							case 20 :
								itemRewardType__ = global::Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_LOOT_FAVOR; break;
							case 21 :
								itemRewardType__ = global::Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_ITEM; break;
							case 22 :
								itemRewardType__ = global::Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_CITIZEN; break;
							case 23 :
								itemRewardType__ = global::Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_PACK_ENERGY; break;
							case 24 :
								itemRewardType__ = global::Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_MILESTONE_STAR; break;
							case 25 :
								itemRewardType__ = global::Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_LOOT_EXP; break;
							default :
								// Throws on an unmapped number, so the assignment below is never
								// reached with an unchecked value.
								source.ThrowEnumException(typeof(global::Belsavel.Items.RewardItemMessage.ItemRewardType), _rewardType_by_val);
								break;
						}
						value.rewardType = itemRewardType__;
						// Continue returns to the header loop; only field numbers that match no
						// case fall through to the skip below.
						continue;

					case 2:

						if(value == null)
						{
							var _newItem__ = new global::Belsavel.Items.RewardItemMessage();
							ProtoReader.NoteObject(_newItem__, source);
							value = _newItem__;
						}
						// The int local from field 1 is reused to hold the raw reward value; no
						// enum mapping applies to field 2.
						_rewardType_by_val = source.ReadInt32();
						
						value.rewardValue = _rewardType_by_val;
						continue;
				}

				// An unknown field number still forces the object into existence, and then its
				// payload is skipped, so fields from a sender with a wider layout do not break
				// decoding.
				if(value == null)
				{
					var _newItem__ = new global::Belsavel.Items.RewardItemMessage();
					ProtoReader.NoteObject(_newItem__, source);
					value = _newItem__;
				}
				source.SkipField();
			}
			// Reached when the message had no fields at all, for instance a zero-length sub-item;
			// an empty object is still returned, never null.
			if(value == null)
			{
				var _newItem__ = new global::Belsavel.Items.RewardItemMessage();
				ProtoReader.NoteObject(_newItem__, source);
				value = _newItem__;
			}
			return value;
		}
		/// <summary>
		/// Writes hint, image and text as fields 1 to 3. A null string is left off the wire
		/// entirely, while an empty string is written as a zero-length field and so reads back as
		/// empty rather than null.
		/// </summary>
		private static void Write(global::RewardViewMessage value, ProtoWriter dest)
		{
			// An exact type match is required; a derived instance would lose its extra members if
			// written through this layout, so it throws instead.
			if(value.GetType() != typeof(global::RewardViewMessage)) ThrowUnexpectedSubtype(typeof(global::RewardViewMessage), value.GetType());
			string _getValue0_;
			_getValue0_ = value.hint;
			if(_getValue0_ != null)
			{				
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				ProtoWriter.WriteString(_getValue0_, dest);
			}
			string _getValue1_;
			_getValue1_ = value.image;
			if(_getValue1_ != null)
			{				
				ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
				ProtoWriter.WriteString(_getValue1_, dest);
			}
			string _getValue2_;
			_getValue2_ = value.text;
			if(_getValue2_ != null)
			{				
				ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
				ProtoWriter.WriteString(_getValue2_, dest);
			}
		}
		/// <summary>
		/// Decodes the three string fields in any order; when a field number repeats, the last
		/// occurrence wins because each read overwrites the member.
		/// </summary>
		private static global::RewardViewMessage Read(global::RewardViewMessage value, ProtoReader source)
		{
			int num;
			while((num = source.ReadFieldHeader()) > 0)
			{
				
				switch (num)
				{

					case 1:

						if(value == null)
						{
							var _newItem__ = new global::RewardViewMessage();
							ProtoReader.NoteObject(_newItem__, source);
							value = _newItem__;
						}
						string _str = source.ReadString();
						// A null from ReadString leaves any earlier value in place instead of
						// clearing it.
						if (_str != null) value.hint = _str;
						continue;

					case 2:

						if(value == null)
						{
							var _newItem__ = new global::RewardViewMessage();
							ProtoReader.NoteObject(_newItem__, source);
							value = _newItem__;
						}
						_str = source.ReadString();
						if (_str != null) value.image = _str;
						continue;

					case 3:

						if(value == null)
						{
							var _newItem__ = new global::RewardViewMessage();
							ProtoReader.NoteObject(_newItem__, source);
							value = _newItem__;
						}
						_str = source.ReadString();
						if (_str != null) value.text = _str;
						continue;
				}

				if(value == null)
				{
					var _newItem__ = new global::RewardViewMessage();
					ProtoReader.NoteObject(_newItem__, source);
					value = _newItem__;
				}
				source.SkipField();
			}
			if(value == null)
			{
				var _newItem__ = new global::RewardViewMessage();
				ProtoReader.NoteObject(_newItem__, source);
				value = _newItem__;
			}
			return value;
		}
		/// <summary>
		/// Writes the edited-level save request: an optional nested RequestMessage as field 1, then
		/// the level id, the levelJson bytes, the name and the comments.
		/// </summary>
		private static void Write(global::Belsavel.Puzzle.SaveEditedLevelDataMessage value, ProtoWriter dest)
		{
			if(value.GetType() != typeof(global::Belsavel.Puzzle.SaveEditedLevelDataMessage)) ThrowUnexpectedSubtype(typeof(global::Belsavel.Puzzle.SaveEditedLevelDataMessage), value.GetType());
			global::Belsavel.Core.API.RequestMessage _getValue0_;
			_getValue0_ = value.RequestMessage;
			if(_getValue0_ != null)
			{				
				// Field 1 is length-delimited. StartSubItem opens the length-prefixed block, the
				// nested Write fills the body, and EndSubItem closes it, so both calls must
				// bracket the nested write exactly once.
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				SubItemToken _key_0_;
				_key_0_ = ProtoWriter.StartSubItem(_getValue0_, dest);
				Write((global::Belsavel.Core.API.RequestMessage)_getValue0_, dest);
				ProtoWriter.EndSubItem(_key_0_, dest);
			}
			int _getValue1_;
			_getValue1_ = value.levelId;
			// levelId has no null or default check, so it is always written. Zero costs two bytes
			// (header plus one varint byte), while a negative id is sign-extended to a ten-byte
			// varint, as the protobuf encoding does for int32.
			ProtoWriter.WriteFieldHeader(2, WireType.Variant , dest);
			ProtoWriter.WriteInt32(_getValue1_, dest);
			byte[] _getValue2_;
			_getValue2_ = value.levelJson;
			if(_getValue2_ != null)
			{				
				// The byte array is written as a length-prefixed field; a null array omits the
				// field, and an empty array writes a zero length.
				ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
				ProtoWriter.WriteBytes(_getValue2_, dest);
			}
			string _getValue3_;
			_getValue3_ = value.name;
			if(_getValue3_ != null)
			{				
				ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
				ProtoWriter.WriteString(_getValue3_, dest);
			}
			string _getValue4_;
			_getValue4_ = value.comments;
			if(_getValue4_ != null)
			{				
				ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
				ProtoWriter.WriteString(_getValue4_, dest);
			}
		}
		/// <summary>
		/// Decodes the edited-level save request, merging into an existing instance when one is
		/// supplied.
		/// </summary>
		private static global::Belsavel.Puzzle.SaveEditedLevelDataMessage Read(global::Belsavel.Puzzle.SaveEditedLevelDataMessage value, ProtoReader source)
		{
			int num;
			while((num = source.ReadFieldHeader()) > 0)
			{
				
				switch (num)
				{

					case 1:

						if(value == null)
						{
							var _newItem__ = new global::Belsavel.Puzzle.SaveEditedLevelDataMessage();
							ProtoReader.NoteObject(_newItem__, source);
							value = _newItem__;
						}
						{
							// The current nested value is passed into Read so that its fields are
							// merged from the wire rather than replaced; if field 1 appears twice,
							// the second occurrence updates the same object.
							global::Belsavel.Core.API.RequestMessage _getValue_ = value.RequestMessage;
							// StartSubItem limits the reader to the nested length so the inner
							// header loop stops at its end, and EndSubItem returns the reader to
							// the outer message.
							SubItemToken _key_ = ProtoReader.StartSubItem(source);
							global::Belsavel.Core.API.RequestMessage _value_ = Read(_getValue_, source);
							ProtoReader.EndSubItem(_key_, source);
							global::Belsavel.Core.API.RequestMessage newVal__;
							newVal__ = _value_;
							// Only a non-null result replaces the member, so a nested read never
							// clears it.
							if(newVal__ != null)
							{
								value.RequestMessage = newVal__;
							}
						}
						continue;

					case 2:

						if(value == null)
						{
							var _newItem__ = new global::Belsavel.Puzzle.SaveEditedLevelDataMessage();
							ProtoReader.NoteObject(_newItem__, source);
							value = _newItem__;
						}
						var _levelId_by_val = source.ReadInt32();
						
						value.levelId = _levelId_by_val;
						continue;

					case 3:

						if(value == null)
						{
							var _newItem__ = new global::Belsavel.Puzzle.SaveEditedLevelDataMessage();
							ProtoReader.NoteObject(_newItem__, source);
							value = _newItem__;
						}
						// AppendBytes is handed the current array, so a repeated field 3 adds its
						// bytes after those already present instead of replacing them. A fresh
						// object starts from null and simply takes the first payload.
						byte[] _byteArr = ProtoReader.AppendBytes(value.levelJson, source);
						if (_byteArr != null) value.levelJson = _byteArr;
						continue;

					case 4:

						if(value == null)
						{
							var _newItem__ = new global::Belsavel.Puzzle.SaveEditedLevelDataMessage();
							ProtoReader.NoteObject(_newItem__, source);
							value = _newItem__;
						}
						string _str = source.ReadString();
						if (_str != null) value.name = _str;
						continue;

					case 5:

						if(value == null)
						{
							var _newItem__ = new global::Belsavel.Puzzle.SaveEditedLevelDataMessage();
							ProtoReader.NoteObject(_newItem__, source);
							value = _newItem__;
						}
						_str = source.ReadString();
						if (_str != null) value.comments = _str;
						continue;
				}

				if(value == null)
				{
					var _newItem__ = new global::Belsavel.Puzzle.SaveEditedLevelDataMessage();
					ProtoReader.NoteObject(_newItem__, source);
					value = _newItem__;
				}
				source.SkipField();
			}
			if(value == null)
			{
				var _newItem__ = new global::Belsavel.Puzzle.SaveEditedLevelDataMessage();
				ProtoReader.NoteObject(_newItem__, source);
				value = _newItem__;
			}
			return value;
		}
		/// <summary>
		/// Writes the world save request: the nested RequestMessage, the id, four floats for size
		/// and position, two strings, and the level ids as field 10. No field 9 is written here or
		/// read by the matching Read.
		/// </summary>
		private static void Write(global::Belsavel.Puzzle.SaveWorldMessage value, ProtoWriter dest)
		{
			if(value.GetType() != typeof(global::Belsavel.Puzzle.SaveWorldMessage)) ThrowUnexpectedSubtype(typeof(global::Belsavel.Puzzle.SaveWorldMessage), value.GetType());
			global::Belsavel.Core.API.RequestMessage _getValue0_;
			_getValue0_ = value.RequestMessage;
			if(_getValue0_ != null)
			{				
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				SubItemToken _key_0_;
				_key_0_ = ProtoWriter.StartSubItem(_getValue0_, dest);
				Write((global::Belsavel.Core.API.RequestMessage)_getValue0_, dest);
				ProtoWriter.EndSubItem(_key_0_, dest);
			}
			int _getValue1_;
			_getValue1_ = value.id;
			ProtoWriter.WriteFieldHeader(2, WireType.Variant , dest);
			ProtoWriter.WriteInt32(_getValue1_, dest);
			float _getValue2_;
			_getValue2_ = value.width;
			// Floats use the Fixed32 wire type, so each one always takes five bytes (one header
			// byte plus four value bytes) whatever its value, and zero is written too.
			ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, dest);
			ProtoWriter.WriteSingle(_getValue2_, dest);
			float _getValue3_;
			_getValue3_ = value.height;
			ProtoWriter.WriteFieldHeader(4, WireType.Fixed32, dest);
			ProtoWriter.WriteSingle(_getValue3_, dest);
			string _getValue4_;
			_getValue4_ = value.worldName;
			if(_getValue4_ != null)
			{				
				ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
				ProtoWriter.WriteString(_getValue4_, dest);
			}
			string _getValue5_;
			_getValue5_ = value.minimapIcon;
			if(_getValue5_ != null)
			{				
				ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
				ProtoWriter.WriteString(_getValue5_, dest);
			}
			float _getValue6_;
			_getValue6_ = value.positionX;
			ProtoWriter.WriteFieldHeader(7, WireType.Fixed32, dest);
			ProtoWriter.WriteSingle(_getValue6_, dest);
			float _getValue7_;
			_getValue7_ = value.positionY;
			ProtoWriter.WriteFieldHeader(8, WireType.Fixed32, dest);
			ProtoWriter.WriteSingle(_getValue7_, dest);
			List<int> _getValue8_;
			_getValue8_ = value.levels;
			if(_getValue8_ != null)
			{				
				List<int> _repeated_;
				_repeated_ = (List<int>) _getValue8_;
				// Each level id gets its own field header, which is the unpacked layout. For
				// levels [3, 7] the bytes are 0x50 0x03 0x50 0x07, where 0x50 is 10 shifted left
				// by three with wire type 0. An empty list writes nothing, the same as null.
				foreach (var _item_ in _repeated_)
				{
					ProtoWriter.WriteFieldHeader(10, WireType.Variant , dest);
					ProtoWriter.WriteInt32(_item_, dest);
				}
			}
		}
		/// <summary>
		/// Decodes the world save request; the floats are read with ReadSingle into one local that
		/// is reused for width, height and both positions.
		/// </summary>
		private static global::Belsavel.Puzzle.SaveWorldMessage Read(global::Belsavel.Puzzle.SaveWorldMessage value, ProtoReader source)
		{
			int num;
			while((num = source.ReadFieldHeader()) > 0)
			{
				
				switch (num)
				{

					case 1:

						if(value == null)
						{
							var _newItem__ = new global::Belsavel.Puzzle.SaveWorldMessage();
							ProtoReader.NoteObject(_newItem__, source);
							value = _newItem__;
						}
						{
							global::Belsavel.Core.API.RequestMessage _getValue_ = value.RequestMessage;
							SubItemToken _key_ = ProtoReader.StartSubItem(source);
							global::Belsavel.Core.API.RequestMessage _value_ = Read(_getValue_, source);
							ProtoReader.EndSubItem(_key_, source);
							global::Belsavel.Core.API.RequestMessage newVal__;
							newVal__ = _value_;
							if(newVal__ != null)
							{
								value.RequestMessage = newVal__;
							}
						}
						continue;

					case 2:

						if(value == null)
						{
							var _newItem__ = new global::Belsavel.Puzzle.SaveWorldMessage();
							ProtoReader.NoteObject(_newItem__, source);
							value = _newItem__;
						}
						var _id_by_val = source.ReadInt32();
						
						value.id = _id_by_val;
						continue;

					case 3:

						if(value == null)
						{
							var _newItem__ = new global::Belsavel.Puzzle.SaveWorldMessage();
							ProtoReader.NoteObject(_newItem__, source);
							value = _newItem__;
						}
						var _width_by_val = source.ReadSingle();
						
						value.width = _width_by_val;
						continue;

					case 4:

						if(value == null)
						{
							var _newItem__ = new global::Belsavel.Puzzle.SaveWorldMessage();
							ProtoReader.NoteObject(_newItem__, source);
							value = _newItem__;
						}
						_width_by_val = source.ReadSingle();
						
						value.height = _width_by_val;
						continue;

					case 5:

						if(value == null)
						{
							var _newItem__ = new global::Belsavel.Puzzle.SaveWorldMessage();
							ProtoReader.NoteObject(_newItem__, source);
							value = _newItem__;
						}
						string _str = source.ReadString();
						if (_str != null) value.worldName = _str;
						continue;

					case 6:

						if(value == null)
						{
							var _newItem__ = new global::Belsavel.Puzzle.SaveWorldMessage();
							ProtoReader.NoteObject(_newItem__, source);
							value = _newItem__;
						}
						_str = source.ReadString();
						if (_str != null) value.minimapIcon = _str;
						continue;

					case 7:

						if(value == null)
						{
							var _newItem__ = new global::Belsavel.Puzzle.SaveWorldMessage();
							ProtoReader.NoteObject(_newItem__, source);
							value = _newItem__;
						}
						_width_by_val = source.ReadSingle();
						
						value.positionX = _width_by_val;
						continue;

					case 8:

						if(value == null)
						{
							var _newItem__ = new global::Belsavel.Puzzle.SaveWorldMessage();
							ProtoReader.NoteObject(_newItem__, source);
							value = _newItem__;
						}
						_width_by_val = source.ReadSingle();
						
						value.positionY = _width_by_val;
						continue;

					case 10:

						if(value == null)
						{
							var _newItem__ = new global::Belsavel.Puzzle.SaveWorldMessage();
							ProtoReader.NoteObject(_newItem__, source);
							value = _newItem__;
						}
						// Starts from the list already on the object when there is one, so
						// repeated occurrences keep adding to it; otherwise a new list collects
						// the items.
						List<int> _repeated_ = value.levels;
						List<int> _newVal_ = (List<int>) _repeated_;
						if (_newVal_ == null)
						{
							_newVal_ = new List<int>();
						}
						// Both encodings of the repeated field are accepted. A header that is not
						// length-delimited means unpacked items: the do-while reads one value,
						// then TryReadFieldHeader consumes the next header only if it is again
						// field 10. A run like 0x50 0x03 0x50 0x07 therefore yields [3, 7] in one
						// pass and stops at the first different field.
						if(source.WireType != WireType.String)
						{
							
							int _end_ = source.FieldNumber;
							do
							{
								var _item_ = source.ReadInt32();
								
								_newVal_.Add(_item_);
							} while (source.TryReadFieldHeader(_end_));
						}
						
						else
						{
							// A length-delimited header means packed items. For 0x52 0x02 0x03
							// 0x07 the reader enters a two-byte block, and HasSubValue keeps
							// returning true until both varints, 3 and 7, have been read.
							SubItemToken _token__ = ProtoReader.StartSubItem(source);
							while (ProtoReader.HasSubValue(WireType.Variant, source))
							{
								{
									var _item_ = source.ReadInt32();
									
									_newVal_.Add(_item_);
								}
							}
							ProtoReader.EndSubItem(_token__, source);
						}
						// If items were appended to the list already on the object, nothing needs
						// to be assigned; only a newly created list is stored. As a result, an
						// empty packed block still leaves an empty, non-null list on a message
						// that had none.
						_repeated_ = (ReferenceEquals(_newVal_, _repeated_) ? null : _newVal_);
						if (_repeated_ != null)
						{
							value.levels = (List<int>) _repeated_;
						}
						continue;
				}

				if(value == null)
				{
					var _newItem__ = new global::Belsavel.Puzzle.SaveWorldMessage();
					ProtoReader.NoteObject(_newItem__, source);
					value = _newItem__;
				}
				source.SkipField();
			}
			if(value == null)
			{
				var _newItem__ = new global::Belsavel.Puzzle.SaveWorldMessage();
				ProtoReader.NoteObject(_newItem__, source);
				value = _newItem__;
			}
			return value;
		}
		/// <summary>
		/// Writes a type string and a byte payload as fields 1 and 2. The payload bytes go to the
		/// wire as they are and are not interpreted here.
		/// </summary>
		private static void Write(SelfDescribingProtobufMessage value, ProtoWriter dest)
		{
			if(value.GetType() != typeof(SelfDescribingProtobufMessage)) ThrowUnexpectedSubtype(typeof(SelfDescribingProtobufMessage), value.GetType());
			string _getValue0_;
			_getValue0_ = value.messageType;
			if(_getValue0_ != null)
			{				
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				ProtoWriter.WriteString(_getValue0_, dest);
			}
			byte[] _getValue1_;
			_getValue1_ = value.messageData;
			if(_getValue1_ != null)
			{				
				ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
				ProtoWriter.WriteBytes(_getValue1_, dest);
			}
		}
		/// <summary>
		/// Decodes the same two fields. The payload is kept as raw bytes, and nothing here checks
		/// it against messageType.
		/// </summary>
		private static SelfDescribingProtobufMessage Read(SelfDescribingProtobufMessage value, ProtoReader source)
		{
			int num;
			while((num = source.ReadFieldHeader()) > 0)
			{
				
				switch (num)
				{

					case 1:

						if(value == null)
						{
							var _newItem__ = new SelfDescribingProtobufMessage();
							ProtoReader.NoteObject(_newItem__, source);
							value = _newItem__;
						}
						string _str = source.ReadString();
						if (_str != null) value.messageType = _str;
						continue;

					case 2:

						if(value == null)
						{
							var _newItem__ = new SelfDescribingProtobufMessage();
							ProtoReader.NoteObject(_newItem__, source);
							value = _newItem__;
						}
						// As with the level bytes, a repeated field 2 is concatenated onto the
						// payload already held.
						byte[] _byteArr = ProtoReader.AppendBytes(value.messageData, source);
						if (_byteArr != null) value.messageData = _byteArr;
						continue;
				}

				if(value == null)
				{
					var _newItem__ = new SelfDescribingProtobufMessage();
					ProtoReader.NoteObject(_newItem__, source);
					value = _newItem__;
				}
				source.SkipField();
			}
			if(value == null)
			{
				var _newItem__ = new SelfDescribingProtobufMessage();
				ProtoReader.NoteObject(_newItem__, source);
				value = _newItem__;
			}
			return value;
		}
		/// <summary>
		/// Writes a single optional nested cell change event as field 1; a null member produces an
		/// empty message body.
		/// </summary>
		private static void Write(global::Belsavel.Core.ChangeEvents.SellCellChangeEventMessage value, ProtoWriter dest)
		{
			if(value.GetType() != typeof(global::Belsavel.Core.ChangeEvents.SellCellChangeEventMessage)) ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.ChangeEvents.SellCellChangeEventMessage), value.GetType());
			global::Belsavel.Core.ChangeEvents.CellChangeEventMessage _getValue0_;
			_getValue0_ = value.cellChangeEventMessage;
			if(_getValue0_ != null)
			{				
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				SubItemToken _key_0_;
				_key_0_ = ProtoWriter.StartSubItem(_getValue0_, dest);
				Write((global::Belsavel.Core.ChangeEvents.CellChangeEventMessage)_getValue0_, dest);
				ProtoWriter.EndSubItem(_key_0_, dest);
			}
		}
		/// <summary>
		/// Decodes the one nested event, merging into any instance already present; every other
		/// field number is skipped.
		/// </summary>
		private static global::Belsavel.Core.ChangeEvents.SellCellChangeEventMessage Read(global::Belsavel.Core.ChangeEvents.SellCellChangeEventMessage value, ProtoReader source)
		{
			int num;
			while((num = source.ReadFieldHeader()) > 0)
			{
				
				switch (num)
				{

					case 1:

						if(value == null)
						{
							var _newItem__ = new global::Belsavel.Core.ChangeEvents.SellCellChangeEventMessage();
							ProtoReader.NoteObject(_newItem__, source);
							value = _newItem__;
						}
						{
							global::Belsavel.Core.ChangeEvents.CellChangeEventMessage _getValue_ = value.cellChangeEventMessage;
							SubItemToken _key_ = ProtoReader.StartSubItem(source);
							// Calls the Read overload for the nested type; it receives the
							// existing instance or null and returns whichever object it filled.
							global::Belsavel.Core.ChangeEvents.CellChangeEventMessage _value_ = Read(_getValue_, source);
							ProtoReader.EndSubItem(_key_, source);
							global::Belsavel.Core.ChangeEvents.CellChangeEventMessage newVal__;
							newVal__ = _value_;
							if(newVal__ != null)
							{
								value.cellChangeEventMessage = newVal__;
							}
						}
						continue;
				}

				if(value == null)
				{
					var _newItem__ = new global::Belsavel.Core.ChangeEvents.SellCellChangeEventMessage();
					ProtoReader.NoteObject(_newItem__, source);
					value = _newItem__;
				}
				source.SkipField();
			}
			if(value == null)
			{
				var _newItem__ = new global::Belsavel.Core.ChangeEvents.SellCellChangeEventMessage();
				ProtoReader.NoteObject(_newItem__, source);
				value = _newItem__;
			}
			return value;
		}
		/// <summary>
		/// Writes an optional nested change event as field 1, then itemId and quantity as
		/// always-present varints, so a zero quantity is still sent explicitly.
		/// </summary>
		private static void Write(global::Belsavel.Core.ChangeEvents.SellItemFromStorageChangeEventMessage value, ProtoWriter dest)
		{
			if(value.GetType() != typeof(global::Belsavel.Core.ChangeEvents.SellItemFromStorageChangeEventMessage)) ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.ChangeEvents.SellItemFromStorageChangeEventMessage), value.GetType());
			global::Belsavel.Core.ChangeEvents.ChangeEventMessage _getValue0_;
			_getValue0_ = value.ChangeEventMessage;
			if(_getValue0_ != null)
			{				
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				SubItemToken _key_0_;
				_key_0_ = ProtoWriter.StartSubItem(_getValue0_, dest);
				Write((global::Belsavel.Core.ChangeEvents.ChangeEventMessage)_getValue0_, dest);
				ProtoWriter.EndSubItem(_key_0_, dest);
			}
			int _getValue1_;
			_getValue1_ = value.itemId;
			ProtoWriter.WriteFieldHeader(2, WireType.Variant , dest);
			ProtoWriter.WriteInt32(_getValue1_, dest);
			int _getValue2_;
			_getValue2_ = value.quantity;
			ProtoWriter.WriteFieldHeader(3, WireType.Variant , dest);
			ProtoWriter.WriteInt32(_getValue2_, dest);
		}
		/// <summary>
		/// Decodes the nested event and the two integers; one int local is reused for both itemId
		/// and quantity.
		/// </summary>
		private static global::Belsavel.Core.ChangeEvents.SellItemFromStorageChangeEventMessage Read(global::Belsavel.Core.ChangeEvents.SellItemFromStorageChangeEventMessage value, ProtoReader source)
		{
			int num;
			while((num = source.ReadFieldHeader()) > 0)
			{
				
				switch (num)
				{

					case 1:

						if(value == null)
						{
							var _newItem__ = new global::Belsavel.Core.ChangeEvents.SellItemFromStorageChangeEventMessage();
							ProtoReader.NoteObject(_newItem__, source);
							value = _newItem__;
						}
						{
							global::Belsavel.Core.ChangeEvents.ChangeEventMessage _getValue_ = value.ChangeEventMessage;
							SubItemToken _key_ = ProtoReader.StartSubItem(source);
							global::Belsavel.Core.ChangeEvents.ChangeEventMessage _value_ = Read(_getValue_, source);
							ProtoReader.EndSubItem(_key_, source);
							global::Belsavel.Core.ChangeEvents.ChangeEventMessage newVal__;
							newVal__ = _value_;
							if(newVal__ != null)
							{
								value.ChangeEventMessage = newVal__;
							}
						}
						continue;

					case 2:

						if(value == null)
						{
							var _newItem__ = new global::Belsavel.Core.ChangeEvents.SellItemFromStorageChangeEventMessage();
							ProtoReader.NoteObject(_newItem__, source);
							value = _newItem__;
						}
						var _destryId__by_val = source.ReadInt32();
						
						value.itemId = _destryId__by_val;
						continue;

					case 3:

						if(value == null)
						{
							var _newItem__ = new global::Belsavel.Core.ChangeEvents.SellItemFromStorageChangeEventMessage();
							ProtoReader.NoteObject(_newItem__, source);
							value = _newItem__;
						}
						_destryId__by_val = source.ReadInt32();
						
						value.quantity = _destryId__by_val;
						continue;
				}

				if(value == null)
				{
					var _newItem__ = new global::Belsavel.Core.ChangeEvents.SellItemFromStorageChangeEventMessage();
					ProtoReader.NoteObject(_newItem__, source);
					value = _newItem__;
				}
				source.SkipField();
			}
			if(value == null)
			{
				var _newItem__ = new global::Belsavel.Core.ChangeEvents.SellItemFromStorageChangeEventMessage();
				ProtoReader.NoteObject(_newItem__, source);
				value = _newItem__;
			}
			return value;
		}
	}
}
