/*
 * Builds the slot property object for a type: it picks the class, lets the object read the
 * message, then has it create its game object.
 */
using UnityEngine;
using Belsavel.Core.Protobuf;
using Belsavel.Core;

namespace Belsavel.Game
{
  public class TileSlotPropertyFactory
  {
    public static TileSlotProperty TileSlotPropertyForProtobufMessage(TileSlotPropertyType type, ProtobufMessage msg)
    {
      TileSlotProperty tsp = null;
      // WallRight and WallTop share one class; types without a case return null before any setup.
      switch(type) {
      case TileSlotPropertyType.DropTarget:
        tsp = new TileSlotPropertyDropTarget();
        break;
      case TileSlotPropertyType.Honey:
        tsp = new TileSlotPropertyHoney();
        break;
      case TileSlotPropertyType.Trapped:
        tsp = new TileSlotPropertyTrapped();
        break;
      case TileSlotPropertyType.Butterfly:
        tsp = new TileSlotPropertyButterfly();
        break;
      case TileSlotPropertyType.WallRight:
      case TileSlotPropertyType.WallTop:
        tsp = new TileSlotPropertyWall();
        break;
      case TileSlotPropertyType.Chain:
        tsp = new TileSlotPropertyChain();
        break;
      case TileSlotPropertyType.Plate:
        tsp = new TileSlotPropertyPlate();
        break;
      default:
        return null;
      }
      // SetupWithMessage must run before CreateGameObject, because a prefab callback such as the
      // plate's reads the message.
      if(tsp != null) {
        tsp.SetupWithMessage(msg);
        tsp.CreateGameObject();
      }
      return tsp;
    }
  }
}
