/*
 * Interfaces for ground and wall tile sources: each supplies an item instantiator and approves
 * switching a tile from its original id.
 */
using Belsavel.Items;

public interface IGroundDataSource
{
  ItemInstantiator GetItemInstantiator();
  bool CanSwitchGroundTile(int tileId, int originalTileId);
}

public interface IWallDataSource
{
  ItemInstantiator GetItemInstantiator();
  bool CanSwitchWallTile(int tileId, int originalTileId);
}
