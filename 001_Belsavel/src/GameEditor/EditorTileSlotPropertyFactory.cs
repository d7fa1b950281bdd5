/*
 * Builds tile slot properties for the editor. A Butterfly type is set up from the message, given a
 * game object and loaded with the butterfly prefab, while every other type goes to
 * TileSlotPropertyFactory.
 */
using Belsavel.Core.Protobuf;
using Belsavel.Core;
using Belsavel.Game;

namespace Belsavel.GameEditor
{
	public class EditorTileSlotPropertyFactory
	{
		public EditorTileSlotPropertyFactory ()
		{
		}

		public static TileSlotProperty TileSlotPropertyForProtobufMessage(TileSlotPropertyType type, ProtobufMessage msg)
		{
			TileSlotProperty property = null;
			switch (type) {
				case TileSlotPropertyType.Butterfly:
				{
					property = new TileSlotPropertyButterfly ();
					property.SetupWithMessage (msg);
					property.CreateGameObject ();
					PrefabLoader.InstantiateOnObject(property.gameObject, "butterfly");
				}
				return property;
			}

			return TileSlotPropertyFactory.TileSlotPropertyForProtobufMessage(type, msg);
		}
	}
}
