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
      switch(type) {
      case TileSlotPropertyType.TileSlotPropertyTypeDropTarget:
        tsp = new TileSlotPropertyDropTarget();
        break;
      case TileSlotPropertyType.TileSlotPropertyTypeHoney:
        tsp = new TileSlotPropertyHoney();
        break;
      case TileSlotPropertyType.TileSlotPropertyTypeTrapped:
        tsp = new TileSlotPropertyTrapped();
        break;
      case TileSlotPropertyType.TileSlotPropertyTypeButterfly:
        tsp = new TileSlotPropertyButterfly();
        break;
      case TileSlotPropertyType.TileSlotPropertyTypeWall:
      case TileSlotPropertyType.TileSlotPropertyTypeBigWall:
        tsp = new TileSlotPropertyWall();
        break;
      case TileSlotPropertyType.TileSlotPropertyTypeChain:
        tsp = new TileSlotPropertyChain();
        break;
      case TileSlotPropertyType.TileSlotPropertyTypePlate:
        tsp = new TileSlotPropertyPlate();
        break;
      default:
        return null;
      }
      if(tsp != null) {
        tsp.SetupWithMessage(msg);
        tsp.CreateGameObject();
      }
      return tsp;
    }
  }
}
