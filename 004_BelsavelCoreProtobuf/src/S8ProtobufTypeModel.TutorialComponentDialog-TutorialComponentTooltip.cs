/*
 * Protocol Buffers serialization for several tutorial message types, built on protobuf-net's
 * ProtoReader and ProtoWriter as overloads of static Read and Write inside the partial type model.
 * Each Read loops over field headers, creates the target instance only when the caller passed
 * null, and returns it. Unknown field numbers are skipped, and enum numbers outside the mapped
 * range raise an enum exception. The components message is the container: its Write and Read hand
 * the arrow, tooltip, dialog and spotlight sub-messages to the matching overloads, each inside a
 * length-delimited sub-item that is started before the nested call and ended after it. Reading
 * into an existing instance merges into it instead of replacing it, and that carries down into
 * nested messages and lists.
 */
using System;
using System.Collections.Generic;

namespace Belsavel.Core.Protobuf
{
	public sealed partial class S8ProtobufTypeModel : ProtoBuf.Meta.TypeModel {
		/// <summary>
		/// Decodes a dialog message from the reader, either into the given instance or into a new
		/// one when message is null. Field numbers 1 to 13 map to content type, eight coordinate
		/// integers, three strings and a repeated image list. A scalar field that appears twice
		/// keeps the value read last. The Read for the components message calls this inside an
		/// already started sub-item, so the loop stops at that sub-item's end.
		/// </summary>
		private static Belsavel.Game.TutorialComponentDialogMessage Read(Belsavel.Game.TutorialComponentDialogMessage message, ProtoBuf.ProtoReader reader)
		{
			// Declared once outside the loop; every field-1 pass either assigns it from the wire
			// value or throws, so the store into the message never sees a stale value.
			Belsavel.Game.TutorialContentType contentType = default(Belsavel.Game.TutorialContentType);
			int fieldNumber;
			// ReadFieldHeader returns 0 at the end of the message or of the enclosing sub-item,
			// which ends the loop; each branch must consume its whole field so the next header
			// lines up.
			while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
				if (fieldNumber == 1) {
					// The instance is created lazily, on the first field or at the end, and
					// registered with the reader through NoteObject before any field is assigned;
					// the same block repeats in every branch so whichever field comes first
					// creates it.
					if (message == null) {
						Belsavel.Game.TutorialComponentDialogMessage created = new Belsavel.Game.TutorialComponentDialogMessage();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						message = created;
					}
					int value = reader.ReadInt32();
					// Only wire values 0 to 3 are accepted; for example a value of 4 or -1 reaches
					// ThrowEnumException, and the message is left without that field set.
					if (value == 0) {
						contentType = (Belsavel.Game.TutorialContentType)0;
					}
					else if (value == 1) {
						contentType = (Belsavel.Game.TutorialContentType)1;
					}
					else if (value == 2) {
						contentType = (Belsavel.Game.TutorialContentType)2;
					}
					else if (value == 3) {
						contentType = (Belsavel.Game.TutorialContentType)3;
					}
					else {
						reader.ThrowEnumException(typeof(Belsavel.Game.TutorialContentType), value);
					}
					// A repeated field 1 overwrites the earlier content type, so the last
					// occurrence on the wire wins.
					message.contentType = contentType;
				}
				else if (fieldNumber == 2) {
					if (message == null) {
						Belsavel.Game.TutorialComponentDialogMessage created = new Belsavel.Game.TutorialComponentDialogMessage();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						message = created;
					}
					// Coordinate fields 2 to 9 are plain varint int32 values stored as they are
					// read; the tooltip message uses the same eight names but on field numbers 1
					// to 8.
					int value = reader.ReadInt32();
					message.portraitX = value;
				}
				else if (fieldNumber == 3) {
					if (message == null) {
						Belsavel.Game.TutorialComponentDialogMessage created = new Belsavel.Game.TutorialComponentDialogMessage();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						message = created;
					}
					int value = reader.ReadInt32();
					message.portraitY = value;
				}
				else if (fieldNumber == 4) {
					if (message == null) {
						Belsavel.Game.TutorialComponentDialogMessage created = new Belsavel.Game.TutorialComponentDialogMessage();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						message = created;
					}
					int value = reader.ReadInt32();
					message.retinaPortraitX = value;
				}
				else if (fieldNumber == 5) {
					if (message == null) {
						Belsavel.Game.TutorialComponentDialogMessage created = new Belsavel.Game.TutorialComponentDialogMessage();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						message = created;
					}
					int value = reader.ReadInt32();
					message.retinaPortraitY = value;
				}
				else if (fieldNumber == 6) {
					if (message == null) {
						Belsavel.Game.TutorialComponentDialogMessage created = new Belsavel.Game.TutorialComponentDialogMessage();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						message = created;
					}
					int value = reader.ReadInt32();
					message.tabletLandscapeX = value;
				}
				else if (fieldNumber == 7) {
					if (message == null) {
						Belsavel.Game.TutorialComponentDialogMessage created = new Belsavel.Game.TutorialComponentDialogMessage();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						message = created;
					}
					int value = reader.ReadInt32();
					message.tabletLandscapeY = value;
				}
				else if (fieldNumber == 8) {
					if (message == null) {
						Belsavel.Game.TutorialComponentDialogMessage created = new Belsavel.Game.TutorialComponentDialogMessage();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						message = created;
					}
					int value = reader.ReadInt32();
					message.tabletPortraitX = value;
				}
				else if (fieldNumber == 9) {
					if (message == null) {
						Belsavel.Game.TutorialComponentDialogMessage created = new Belsavel.Game.TutorialComponentDialogMessage();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						message = created;
					}
					int value = reader.ReadInt32();
					message.tabletPortraitY = value;
				}
				else if (fieldNumber == 10) {
					if (message == null) {
						Belsavel.Game.TutorialComponentDialogMessage created = new Belsavel.Game.TutorialComponentDialogMessage();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						message = created;
					}
					// A null string leaves the field as it already was, so merging into an
					// existing instance keeps its text.
					string text = reader.ReadString();
					if (text != null) {
						message.text = text;
					}
				}
				else if (fieldNumber == 11) {
					if (message == null) {
						Belsavel.Game.TutorialComponentDialogMessage created = new Belsavel.Game.TutorialComponentDialogMessage();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						message = created;
					}
					string headerText = reader.ReadString();
					if (headerText != null) {
						message.headerText = headerText;
					}
				}
				else if (fieldNumber == 12) {
					if (message == null) {
						Belsavel.Game.TutorialComponentDialogMessage created = new Belsavel.Game.TutorialComponentDialogMessage();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						message = created;
					}
					string dialogVideo = reader.ReadString();
					if (dialogVideo != null) {
						message.dialogVideo = dialogVideo;
					}
				}
				else if (fieldNumber == 13) {
					if (message == null) {
						Belsavel.Game.TutorialComponentDialogMessage created = new Belsavel.Game.TutorialComponentDialogMessage();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						message = created;
					}
					// Merge rule for the repeated field: when the message already holds a list,
					// new strings are appended to that same list; only when it is null is a fresh
					// list made and later assigned.
					List<string> images = message.dialogSequenceImages;
					List<string> list = images;
					if (images == null) {
						images = new List<string>();
					}
					// The current field number (13) is remembered so TryReadFieldHeader only
					// consumes a following header with that same number.
					int repeatedField = reader.FieldNumber;
					// The do-while reads the first value at once because its header is already
					// consumed; for example three back-to-back field-13 entries "a", "b", "c" are
					// appended in one pass, while a field-13 entry after some other field starts a
					// new pass that appends to the same list.
					do {
						images.Add(reader.ReadString());
					}
					while (reader.TryReadFieldHeader(repeatedField));
					// list still points at the original reference, so it becomes null when the
					// existing list was appended to in place, and the assignment below only runs
					// for a newly created list.
					list = ((list == images) ? null : images);
					if (list != null) {
						message.dialogSequenceImages = list;
					}
				}
				else {
					if (message == null) {
						Belsavel.Game.TutorialComponentDialogMessage created = new Belsavel.Game.TutorialComponentDialogMessage();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						message = created;
					}
					// Unknown field numbers are skipped without error, which keeps data from a
					// longer message layout readable.
					reader.SkipField();
				}
			}
			// Input with no fields at all (an empty message) still yields a new, registered
			// default instance instead of null.
			if (message == null) {
				Belsavel.Game.TutorialComponentDialogMessage created = new Belsavel.Game.TutorialComponentDialogMessage();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				message = created;
			}
			return message;
		}
		/// <summary>
		/// Encodes a components message: the repeated type list on field 1, then the four optional
		/// sub-messages on fields 2 to 5, in that order. The exact-type check means a derived
		/// instance is rejected instead of being written as its base type.
		/// </summary>
		private static void Write(Belsavel.Game.TutorialComponentsMessage message, ProtoBuf.ProtoWriter writer)
		{
			if (message.GetType() != typeof(Belsavel.Game.TutorialComponentsMessage)) {
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Game.TutorialComponentsMessage), message.GetType());
			}
			List<Belsavel.Game.TutorialComponentType> types = message.types;
			if (types != null) {
				// The list is written unpacked, with one field-1 varint header per element; for
				// example [1, 3] becomes header, 1, header, 3. An empty list writes nothing.
				foreach (Belsavel.Game.TutorialComponentType componentType in types)
				{
					ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
					// Only enum values 0 to 4 are mapped; any other value throws through
					// ThrowEnumException while the field header for that element has already been
					// written.
					if (componentType == (Belsavel.Game.TutorialComponentType)0) {
						ProtoBuf.ProtoWriter.WriteInt32(0, writer);
					}
					else if (componentType == (Belsavel.Game.TutorialComponentType)1) {
						ProtoBuf.ProtoWriter.WriteInt32(1, writer);
					}
					else if (componentType == (Belsavel.Game.TutorialComponentType)2) {
						ProtoBuf.ProtoWriter.WriteInt32(2, writer);
					}
					else if (componentType == (Belsavel.Game.TutorialComponentType)3) {
						ProtoBuf.ProtoWriter.WriteInt32(3, writer);
					}
					else if (componentType == (Belsavel.Game.TutorialComponentType)4) {
						ProtoBuf.ProtoWriter.WriteInt32(4, writer);
					}
					else {
						ProtoBuf.ProtoWriter.ThrowEnumException(writer, componentType);
					}
				}
			}
			// Each non-null sub-message is written as a length-delimited field. StartSubItem must
			// come before the nested Write and EndSubItem after it so the writer can fill in the
			// length; a null sub-message is left out entirely.
			Belsavel.Game.TutorialComponentArrowMessage arrow = message.arrow;
			if (arrow != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
				ProtoBuf.SubItemToken arrowToken = ProtoBuf.ProtoWriter.StartSubItem(arrow, writer);
				// Overload resolution on the sub-message's static type picks the matching Write
				// overload for the nested fields.
				Write(arrow, writer);
				ProtoBuf.ProtoWriter.EndSubItem(arrowToken, writer);
			}
			Belsavel.Game.TutorialComponentTooltipMessage tooltip = message.tooltip;
			if (tooltip != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
				ProtoBuf.SubItemToken tooltipToken = ProtoBuf.ProtoWriter.StartSubItem(tooltip, writer);
				Write(tooltip, writer);
				ProtoBuf.ProtoWriter.EndSubItem(tooltipToken, writer);
			}
			Belsavel.Game.TutorialComponentDialogMessage dialog = message.dialog;
			if (dialog != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
				ProtoBuf.SubItemToken dialogToken = ProtoBuf.ProtoWriter.StartSubItem(dialog, writer);
				// The dialog's own fields are written by the Write overload for the dialog type,
				// inside the bounds opened just above.
				Write(dialog, writer);
				ProtoBuf.ProtoWriter.EndSubItem(dialogToken, writer);
			}
			Belsavel.Game.TutorialComponentSpotlightMessage spotlight = message.spotlight;
			if (spotlight != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
				ProtoBuf.SubItemToken spotlightToken = ProtoBuf.ProtoWriter.StartSubItem(spotlight, writer);
				Write(spotlight, writer);
				ProtoBuf.ProtoWriter.EndSubItem(spotlightToken, writer);
			}
		}
		/// <summary>
		/// Decodes a components message into the given instance or a new one. The type list accepts
		/// both encodings of a repeated enum. Sub-messages are merged into any instance the message
		/// already holds, and an end-of-input with no fields still returns a new instance.
		/// </summary>
		private static Belsavel.Game.TutorialComponentsMessage Read(Belsavel.Game.TutorialComponentsMessage message, ProtoBuf.ProtoReader reader)
		{
			Belsavel.Game.TutorialComponentType componentType = default(Belsavel.Game.TutorialComponentType);
			int fieldNumber;
			while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
				if (fieldNumber == 1) {
					if (message == null) {
						Belsavel.Game.TutorialComponentsMessage created = new Belsavel.Game.TutorialComponentsMessage();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						message = created;
					}
					// As with the dialog image list, an existing list is appended to in place and
					// a missing one is created and assigned afterwards.
					List<Belsavel.Game.TutorialComponentType> types = message.types;
					List<Belsavel.Game.TutorialComponentType> list = types;
					if (types == null) {
						types = new List<Belsavel.Game.TutorialComponentType>();
					}
					// The wire type decides the encoding: a varint header means unpacked elements,
					// each with its own header, and a length-delimited header means a packed run.
					// This Write only produces the unpacked form, but this Read accepts either.
					if (reader.WireType != ProtoBuf.WireType.String) {
						int repeatedField = reader.FieldNumber;
						do {
							// Same mapping as the writer: 0 to 4 are accepted and anything else
							// throws before the Add, so no invalid value enters the list.
							int value = reader.ReadInt32();
							if (value == 0) {
								componentType = (Belsavel.Game.TutorialComponentType)0;
							}
							else if (value == 1) {
								componentType = (Belsavel.Game.TutorialComponentType)1;
							}
							else if (value == 2) {
								componentType = (Belsavel.Game.TutorialComponentType)2;
							}
							else if (value == 3) {
								componentType = (Belsavel.Game.TutorialComponentType)3;
							}
							else if (value == 4) {
								componentType = (Belsavel.Game.TutorialComponentType)4;
							}
							else {
								reader.ThrowEnumException(typeof(Belsavel.Game.TutorialComponentType), value);
							}
							types.Add(componentType);
						}
						while (reader.TryReadFieldHeader(repeatedField));
					}
					else {
						// Packed form: StartSubItem limits reading to the field's byte length, and
						// HasSubValue keeps returning true until that length is consumed; for
						// example a packed payload holding 2 and 4 adds two elements and then
						// stops.
						ProtoBuf.SubItemToken packedToken = ProtoBuf.ProtoReader.StartSubItem(reader);
						while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader)) {
							int value = reader.ReadInt32();
							if (value == 0) {
								componentType = (Belsavel.Game.TutorialComponentType)0;
							}
							else if (value == 1) {
								componentType = (Belsavel.Game.TutorialComponentType)1;
							}
							else if (value == 2) {
								componentType = (Belsavel.Game.TutorialComponentType)2;
							}
							else if (value == 3) {
								componentType = (Belsavel.Game.TutorialComponentType)3;
							}
							else if (value == 4) {
								componentType = (Belsavel.Game.TutorialComponentType)4;
							}
							else {
								reader.ThrowEnumException(typeof(Belsavel.Game.TutorialComponentType), value);
							}
							types.Add(componentType);
						}
						// EndSubItem returns the reader to the outer message; it must follow the
						// inner loop or the next header would be read from the wrong position.
						ProtoBuf.ProtoReader.EndSubItem(packedToken, reader);
					}
					// A list that already existed and was appended to needs no reassignment, so
					// list becomes null in that case.
					list = ((list == types) ? null : types);
					if (list != null) {
						message.types = list;
					}
				}
				else if (fieldNumber == 2) {
					if (message == null) {
						Belsavel.Game.TutorialComponentsMessage created = new Belsavel.Game.TutorialComponentsMessage();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						message = created;
					}
					// The current arrow, possibly null, is passed to the nested Read so a second
					// field-2 entry merges into the first one instead of replacing it.
					Belsavel.Game.TutorialComponentArrowMessage existingArrow = message.arrow;
					ProtoBuf.SubItemToken arrowToken = ProtoBuf.ProtoReader.StartSubItem(reader);
					// The nested Read runs between StartSubItem and EndSubItem, so its header loop
					// ends at the sub-message's length and not at the end of the outer message.
					Belsavel.Game.TutorialComponentArrowMessage readArrow = Read(existingArrow, reader);
					ProtoBuf.ProtoReader.EndSubItem(arrowToken, reader);
					Belsavel.Game.TutorialComponentArrowMessage arrow = readArrow;
					// The nested Read returns the instance it filled or created, so this
					// assignment also stores a newly created arrow.
					if (arrow != null) {
						message.arrow = arrow;
					}
				}
				else if (fieldNumber == 3) {
					if (message == null) {
						Belsavel.Game.TutorialComponentsMessage created = new Belsavel.Game.TutorialComponentsMessage();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						message = created;
					}
					Belsavel.Game.TutorialComponentTooltipMessage existingTooltip = message.tooltip;
					ProtoBuf.SubItemToken tooltipToken = ProtoBuf.ProtoReader.StartSubItem(reader);
					Belsavel.Game.TutorialComponentTooltipMessage readTooltip = Read(existingTooltip, reader);
					ProtoBuf.ProtoReader.EndSubItem(tooltipToken, reader);
					Belsavel.Game.TutorialComponentTooltipMessage tooltip = readTooltip;
					if (tooltip != null) {
						message.tooltip = tooltip;
					}
				}
				else if (fieldNumber == 4) {
					if (message == null) {
						Belsavel.Game.TutorialComponentsMessage created = new Belsavel.Game.TutorialComponentsMessage();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						message = created;
					}
					Belsavel.Game.TutorialComponentDialogMessage existingDialog = message.dialog;
					ProtoBuf.SubItemToken dialogToken = ProtoBuf.ProtoReader.StartSubItem(reader);
					// The dialog Read above is called with any dialog already on the message, so
					// its scalar fields are overwritten and its image list is appended to.
					Belsavel.Game.TutorialComponentDialogMessage readDialog = Read(existingDialog, reader);
					ProtoBuf.ProtoReader.EndSubItem(dialogToken, reader);
					Belsavel.Game.TutorialComponentDialogMessage dialog = readDialog;
					if (dialog != null) {
						message.dialog = dialog;
					}
				}
				else if (fieldNumber == 5) {
					if (message == null) {
						Belsavel.Game.TutorialComponentsMessage created = new Belsavel.Game.TutorialComponentsMessage();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						message = created;
					}
					Belsavel.Game.TutorialComponentSpotlightMessage existingSpotlight = message.spotlight;
					ProtoBuf.SubItemToken spotlightToken = ProtoBuf.ProtoReader.StartSubItem(reader);
					Belsavel.Game.TutorialComponentSpotlightMessage readSpotlight = Read(existingSpotlight, reader);
					ProtoBuf.ProtoReader.EndSubItem(spotlightToken, reader);
					Belsavel.Game.TutorialComponentSpotlightMessage spotlight = readSpotlight;
					if (spotlight != null) {
						message.spotlight = spotlight;
					}
				}
				else {
					if (message == null) {
						Belsavel.Game.TutorialComponentsMessage created = new Belsavel.Game.TutorialComponentsMessage();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						message = created;
					}
					// Unrecognised fields are skipped, as in the other readers.
					reader.SkipField();
				}
			}
			// With no fields present the result is an empty new instance, registered with the
			// reader like the others.
			if (message == null) {
				Belsavel.Game.TutorialComponentsMessage created = new Belsavel.Game.TutorialComponentsMessage();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				message = created;
			}
			return message;
		}
		/// <summary>
		/// Encodes a spotlight message, which holds a single enum on field 1. The field is written
		/// even when it holds the default value 0.
		/// </summary>
		private static void Write(Belsavel.Game.TutorialComponentSpotlightMessage message, ProtoBuf.ProtoWriter writer)
		{
			if (message.GetType() != typeof(Belsavel.Game.TutorialComponentSpotlightMessage)) {
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Game.TutorialComponentSpotlightMessage), message.GetType());
			}
			Belsavel.Game.TutorialHighlightType highlightType = message.highlightType;
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
			// Values 0 to 15 map to the same numbers on the wire; any other value throws through
			// ThrowEnumException after the field header has already been written.
			if (highlightType == (Belsavel.Game.TutorialHighlightType)0) {
				ProtoBuf.ProtoWriter.WriteInt32(0, writer);
			}
			else if (highlightType == (Belsavel.Game.TutorialHighlightType)1) {
				ProtoBuf.ProtoWriter.WriteInt32(1, writer);
			}
			else if (highlightType == (Belsavel.Game.TutorialHighlightType)2) {
				ProtoBuf.ProtoWriter.WriteInt32(2, writer);
			}
			else if (highlightType == (Belsavel.Game.TutorialHighlightType)3) {
				ProtoBuf.ProtoWriter.WriteInt32(3, writer);
			}
			else if (highlightType == (Belsavel.Game.TutorialHighlightType)4) {
				ProtoBuf.ProtoWriter.WriteInt32(4, writer);
			}
			else if (highlightType == (Belsavel.Game.TutorialHighlightType)5) {
				ProtoBuf.ProtoWriter.WriteInt32(5, writer);
			}
			else if (highlightType == (Belsavel.Game.TutorialHighlightType)6) {
				ProtoBuf.ProtoWriter.WriteInt32(6, writer);
			}
			else if (highlightType == (Belsavel.Game.TutorialHighlightType)7) {
				ProtoBuf.ProtoWriter.WriteInt32(7, writer);
			}
			else if (highlightType == (Belsavel.Game.TutorialHighlightType)8) {
				ProtoBuf.ProtoWriter.WriteInt32(8, writer);
			}
			else if (highlightType == (Belsavel.Game.TutorialHighlightType)9) {
				ProtoBuf.ProtoWriter.WriteInt32(9, writer);
			}
			else if (highlightType == (Belsavel.Game.TutorialHighlightType)10) {
				ProtoBuf.ProtoWriter.WriteInt32(10, writer);
			}
			else if (highlightType == (Belsavel.Game.TutorialHighlightType)11) {
				ProtoBuf.ProtoWriter.WriteInt32(11, writer);
			}
			else if (highlightType == (Belsavel.Game.TutorialHighlightType)12) {
				ProtoBuf.ProtoWriter.WriteInt32(12, writer);
			}
			else if (highlightType == (Belsavel.Game.TutorialHighlightType)13) {
				ProtoBuf.ProtoWriter.WriteInt32(13, writer);
			}
			else if (highlightType == (Belsavel.Game.TutorialHighlightType)14) {
				ProtoBuf.ProtoWriter.WriteInt32(14, writer);
			}
			else if (highlightType == (Belsavel.Game.TutorialHighlightType)15) {
				ProtoBuf.ProtoWriter.WriteInt32(15, writer);
			}
			else {
				ProtoBuf.ProtoWriter.ThrowEnumException(writer, highlightType);
			}
		}
		/// <summary>
		/// Decodes a spotlight message. Field 1 is mapped through the same 0 to 15 range as the
		/// writer, and every other field number is skipped.
		/// </summary>
		private static Belsavel.Game.TutorialComponentSpotlightMessage Read(Belsavel.Game.TutorialComponentSpotlightMessage message, ProtoBuf.ProtoReader reader)
		{
			// Like the dialog reader, every field-1 pass either assigns this local or throws
			// before it is stored.
			Belsavel.Game.TutorialHighlightType highlightType = default(Belsavel.Game.TutorialHighlightType);
			int fieldNumber;
			while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
				if (fieldNumber == 1) {
					if (message == null) {
						Belsavel.Game.TutorialComponentSpotlightMessage created = new Belsavel.Game.TutorialComponentSpotlightMessage();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						message = created;
					}
					int value = reader.ReadInt32();
					if (value == 0) {
						highlightType = (Belsavel.Game.TutorialHighlightType)0;
					}
					else if (value == 1) {
						highlightType = (Belsavel.Game.TutorialHighlightType)1;
					}
					else if (value == 2) {
						highlightType = (Belsavel.Game.TutorialHighlightType)2;
					}
					else if (value == 3) {
						highlightType = (Belsavel.Game.TutorialHighlightType)3;
					}
					else if (value == 4) {
						highlightType = (Belsavel.Game.TutorialHighlightType)4;
					}
					else if (value == 5) {
						highlightType = (Belsavel.Game.TutorialHighlightType)5;
					}
					else if (value == 6) {
						highlightType = (Belsavel.Game.TutorialHighlightType)6;
					}
					else if (value == 7) {
						highlightType = (Belsavel.Game.TutorialHighlightType)7;
					}
					else if (value == 8) {
						highlightType = (Belsavel.Game.TutorialHighlightType)8;
					}
					else if (value == 9) {
						highlightType = (Belsavel.Game.TutorialHighlightType)9;
					}
					else if (value == 10) {
						highlightType = (Belsavel.Game.TutorialHighlightType)10;
					}
					else if (value == 11) {
						highlightType = (Belsavel.Game.TutorialHighlightType)11;
					}
					else if (value == 12) {
						highlightType = (Belsavel.Game.TutorialHighlightType)12;
					}
					else if (value == 13) {
						highlightType = (Belsavel.Game.TutorialHighlightType)13;
					}
					else if (value == 14) {
						highlightType = (Belsavel.Game.TutorialHighlightType)14;
					}
					else if (value == 15) {
						highlightType = (Belsavel.Game.TutorialHighlightType)15;
					}
					else {
						// For example a wire value of 16 reaches here and throws instead of being
						// cast to an undefined enum value.
						reader.ThrowEnumException(typeof(Belsavel.Game.TutorialHighlightType), value);
					}
					// A repeated field 1 overwrites the earlier value, so the last occurrence
					// wins.
					message.highlightType = highlightType;
				}
				else {
					if (message == null) {
						Belsavel.Game.TutorialComponentSpotlightMessage created = new Belsavel.Game.TutorialComponentSpotlightMessage();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						message = created;
					}
					reader.SkipField();
				}
			}
			if (message == null) {
				Belsavel.Game.TutorialComponentSpotlightMessage created = new Belsavel.Game.TutorialComponentSpotlightMessage();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				message = created;
			}
			return message;
		}
		/// <summary>
		/// Encodes a tooltip message: eight integer coordinates on fields 1 to 8, followed by the
		/// text on field 9.
		/// </summary>
		private static void Write(Belsavel.Game.TutorialComponentTooltipMessage message, ProtoBuf.ProtoWriter writer)
		{
			if (message.GetType() != typeof(Belsavel.Game.TutorialComponentTooltipMessage)) {
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Game.TutorialComponentTooltipMessage), message.GetType());
			}
			// All eight integers are written on every call, zeros included, so the reader always
			// receives each coordinate.
			int portraitX = message.portraitX;
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(portraitX, writer);
			int portraitY = message.portraitY;
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(portraitY, writer);
			int retinaPortraitX = message.retinaPortraitX;
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(retinaPortraitX, writer);
			int retinaPortraitY = message.retinaPortraitY;
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(retinaPortraitY, writer);
			int tabletLandscapeX = message.tabletLandscapeX;
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(tabletLandscapeX, writer);
			int tabletLandscapeY = message.tabletLandscapeY;
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(tabletLandscapeY, writer);
			int tabletPortraitX = message.tabletPortraitX;
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(tabletPortraitX, writer);
			int tabletPortraitY = message.tabletPortraitY;
			ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(tabletPortraitY, writer);
			// The text is the only field that can be left out: a null string writes no header,
			// while an empty string still writes field 9 with zero length.
			string text = message.text;
			if (text != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(text, writer);
			}
		}
		/// <summary>
		/// Decodes a tooltip message using the same field numbers as its writer, 1 to 8 for
		/// integers and 9 for text. Unknown fields are skipped, and a null message argument means a
		/// new instance is created.
		/// </summary>
		private static Belsavel.Game.TutorialComponentTooltipMessage Read(Belsavel.Game.TutorialComponentTooltipMessage message, ProtoBuf.ProtoReader reader)
		{
			int fieldNumber;
			while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
				if (fieldNumber == 1) {
					if (message == null) {
						Belsavel.Game.TutorialComponentTooltipMessage created = new Belsavel.Game.TutorialComponentTooltipMessage();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						message = created;
					}
					// Each coordinate is stored as read, so a value repeated on the wire keeps its
					// last occurrence.
					int value = reader.ReadInt32();
					message.portraitX = value;
				}
				else if (fieldNumber == 2) {
					if (message == null) {
						Belsavel.Game.TutorialComponentTooltipMessage created = new Belsavel.Game.TutorialComponentTooltipMessage();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						message = created;
					}
					int value = reader.ReadInt32();
					message.portraitY = value;
				}
				else if (fieldNumber == 3) {
					if (message == null) {
						Belsavel.Game.TutorialComponentTooltipMessage created = new Belsavel.Game.TutorialComponentTooltipMessage();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						message = created;
					}
					int value = reader.ReadInt32();
					message.retinaPortraitX = value;
				}
				else if (fieldNumber == 4) {
					if (message == null) {
						Belsavel.Game.TutorialComponentTooltipMessage created = new Belsavel.Game.TutorialComponentTooltipMessage();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						message = created;
					}
					int value = reader.ReadInt32();
					message.retinaPortraitY = value;
				}
				else if (fieldNumber == 5) {
					if (message == null) {
						Belsavel.Game.TutorialComponentTooltipMessage created = new Belsavel.Game.TutorialComponentTooltipMessage();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						message = created;
					}
					int value = reader.ReadInt32();
					message.tabletLandscapeX = value;
				}
				else if (fieldNumber == 6) {
					if (message == null) {
						Belsavel.Game.TutorialComponentTooltipMessage created = new Belsavel.Game.TutorialComponentTooltipMessage();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						message = created;
					}
					int value = reader.ReadInt32();
					message.tabletLandscapeY = value;
				}
				else if (fieldNumber == 7) {
					if (message == null) {
						Belsavel.Game.TutorialComponentTooltipMessage created = new Belsavel.Game.TutorialComponentTooltipMessage();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						message = created;
					}
					int value = reader.ReadInt32();
					message.tabletPortraitX = value;
				}
				else if (fieldNumber == 8) {
					if (message == null) {
						Belsavel.Game.TutorialComponentTooltipMessage created = new Belsavel.Game.TutorialComponentTooltipMessage();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						message = created;
					}
					int value = reader.ReadInt32();
					message.tabletPortraitY = value;
				}
				else if (fieldNumber == 9) {
					if (message == null) {
						Belsavel.Game.TutorialComponentTooltipMessage created = new Belsavel.Game.TutorialComponentTooltipMessage();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						message = created;
					}
					// As in the dialog reader, a null result leaves any existing text unchanged.
					string text = reader.ReadString();
					if (text != null) {
						message.text = text;
					}
				}
				else {
					if (message == null) {
						Belsavel.Game.TutorialComponentTooltipMessage created = new Belsavel.Game.TutorialComponentTooltipMessage();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						message = created;
					}
					reader.SkipField();
				}
			}
			// An empty tooltip sub-item still yields a default instance, so the components reader
			// always gets a non-null tooltip back.
			if (message == null) {
				Belsavel.Game.TutorialComponentTooltipMessage created = new Belsavel.Game.TutorialComponentTooltipMessage();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				message = created;
			}
			return message;
		}
	}
}
