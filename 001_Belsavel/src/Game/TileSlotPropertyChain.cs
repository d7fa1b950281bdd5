/*
 * Marks a board slot as chained into one or more numbered regions and draws chain edges on the
 * slot's open sides. The factory builds it from the slot message, then CreateGameObject loads the
 * "chain" prefab, whose TextMesh later shows the region list. UpdateDirections takes every chain
 * on the board, finds the four grid neighbours by x and y, and keeps an edge only where no
 * neighbour holds all of this chain's regions. PlayRemovalParticles then spawns a break effect for
 * each edge still drawn. The chain is due for removal once its region list is empty, and it
 * otherwise opts out of matching, falling, swapping and targeting.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using Belsavel.Core;
using Belsavel.Core.Protobuf;
using Belsavel.Core.Utils;

namespace Belsavel.Game {
  public class TileSlotPropertyChain : TileSlotProperty {
    /// <summary>
    /// Holds regions, the region numbers this slot belongs to; they drive both the label text and
    /// which edges are drawn.
    /// </summary>
    public TileSlotPropertyChainMessage message;

    #region properties

    /// <summary>
    /// Grid column and row, compared with the neighbours' values in UpdateDirections; a smaller y
    /// counts as the top side.
    /// </summary>
    public int x;
    public int y;

    /// <summary>
    /// Child objects for the edge visuals on each side; null means no edge is drawn there, which
    /// both UpdateDirections and PlayRemovalParticles rely on.
    /// </summary>
    private GameObject _topChain;
    private GameObject _rightChain;
    private GameObject _leftChain;
    private GameObject _bottomChain;

    #endregion
    #region private properties

    /// <summary>
    /// Finds the label in the loaded prefab on first use and caches it; it stays null until the
    /// prefab callback has set _prefabGameObject.
    /// </summary>
    TextMesh _RegionText {
      get {
        if(this._regionText == null && this._prefabGameObject != null) {
          this._regionText = this._prefabGameObject.GetComponentInChildren<TextMesh>();
        }
        return this._regionText;
      }
    }

    TextMesh _regionText;
    List<TileSlotPropertyType> _blockedTileSlotPropertyTypes;

    #endregion
    #region public properties

    /// <summary>
    /// Holds every enum value except Chain; the list is built on first read and reused afterwards.
    /// </summary>
    public override List<TileSlotPropertyType> BlockedTileSlotPropertyTypes {
      get {
        if(this._blockedTileSlotPropertyTypes == null) {
          this._blockedTileSlotPropertyTypes = new List<TileSlotPropertyType>();
          foreach(TileSlotPropertyType type in Enum.GetValues(typeof(TileSlotPropertyType))) {
            // Chain can't block any other chains
            if(type == TileSlotPropertyType.Chain) {
              continue;
            }
            this._blockedTileSlotPropertyTypes.Add(type);
          }
        }
        return this._blockedTileSlotPropertyTypes;
      }
    }

    #endregion
    #region overridden from TileSlotProperty

    public override TileSlotPropertyType PropertyType {
      get {
        return TileSlotPropertyType.Chain;
      }
    }

    /// <summary>
    /// Wraps the incoming message in a new TileSlotPropertyChainMessage; the cast throws
    /// InvalidCastException if msg is another message type.
    /// </summary>
    public override void SetupWithMessage(ProtobufMessage msg) {
      message = new TileSlotPropertyChainMessage((TileSlotPropertyChainMessage)msg);
    }

    /// <summary>
    /// Fetches a holder object named "Chain" and loads the "chain" prefab onto it;
    /// _prefabGameObject, and with it the region label, exists only once the loader has run the
    /// callback.
    /// </summary>
    public override void CreateGameObject() {
      this.gameObject = GameObjectUtil.GetGameObjectWithName("Chain");
      PrefabLoader.InstantiateOnObject(this.gameObject, "chain",
                                       delegate(GameObject loadedObject) {
                                         this._prefabGameObject = loadedObject;
                                       });
    }

    public override ProtobufMessage MessageCopy() {
      return new TileSlotPropertyChainMessage(this.message);
    }

    /// <summary>
    /// Matches never change a chain, and the predicates that follow also return false, which keeps
    /// the chained slot out of matching, falling, swapping, reshuffling and every targeting effect.
    /// </summary>
    public override bool UpdateWithMatch(TileSlot slot, MatchedTiles match) {
      return false;
    }

    /// <summary>
    /// A chain with no regions left is due for removal.
    /// </summary>
    public override bool ShouldBeRemoved() {
      return this.message.regions.Count == 0;
    }

    /// <summary>
    /// Does nothing when no holder exists. Otherwise it releases the prefab within the pool limits,
    /// returns the holder to the pool, optionally reports a removal score, and clears gameObject so
    /// that a repeated call does nothing.
    /// </summary>
    public override void DestroyGameObject(bool isRecipe, bool shouldScore) {
      if(this.gameObject == null) {
        return;
      }
      PrefabLoader.DestroyObject(this._prefabGameObject, "chain", GameContextModel<AppConstantsMessage, AppConstants>.Instance.ObjectPoolLimits);
      GameObjectUtil.DestroyOrAddToObjectPool(this.gameObject);
      if(shouldScore) {
        ScoreCalculator.TriggerScoreUpdatedForType(ScoreCalculator.ScoreType.PropertyRemoval);
      }
      this.gameObject = null;
    }

    public override bool TileAffectsAdjacentMatch(TileSlot adjacentMatchSlot) {
      return false;
    }

    public override bool TileAffectedByAdjacentMatch() {
      return false;
    }

    public override bool TileAffectedBySpecialSwapType(SpecialSwapType swapType) {
      return false;
    }

    public override bool TileAffectedBySpecialTileType(SpecialTileType specialTileType) {
      return false;
    }

    public override bool TileCanBeUpdatedWithMatch(TileSlot slot, MatchedTiles match) {
      return false;
    }

    public override bool TileCanFall(Tile tile) {
      return false;
    }

    public override bool TilesCanBeSwapped(Tile tile, Tile otherTile) {
      return false;
    }

    public override bool CanMatch() {
      return false;
    }

    public override bool TileReshufflable() {
      return false;
    }

    /// <summary>
    /// Spawns one break effect for each edge that is still drawn, half a unit from the centre on
    /// that side. Top and bottom use the horizontal asset, left and right the vertical one. With
    /// only _leftChain set, a single CHAIN_BREAK_V appears at (-0.5, 0, 0).
    /// </summary>
    public override void PlayRemovalParticles(GameObject parent) {
      if(this._topChain != null) {
        string topChainBreakObjectPath = AssetRegistry.Instance.GetAssetName("CHAIN_BREAK_H");
        PrefabLoader.InstantiateOnObject(parent, topChainBreakObjectPath, delegate(GameObject loadedObject) {
          loadedObject.transform.localPosition = new Vector3(0, 0.5f, 0);
        });
      }
      if(this._bottomChain != null) {
        string bottomChainBreakObjectPath = AssetRegistry.Instance.GetAssetName("CHAIN_BREAK_H");
        PrefabLoader.InstantiateOnObject(parent, bottomChainBreakObjectPath, delegate(GameObject loadedObject) {
          loadedObject.transform.localPosition = new Vector3(0, -0.5f, 0);
        });
      }
      if(this._leftChain != null) {
        string leftChainBreakObjectPath = AssetRegistry.Instance.GetAssetName("CHAIN_BREAK_V");
        PrefabLoader.InstantiateOnObject(parent, leftChainBreakObjectPath, delegate(GameObject loadedObject) {
          loadedObject.transform.localPosition = new Vector3(-0.5f, 0, 0);
        });
      }
      if(this._rightChain != null) {
        string rightChainBreakObjectPath = AssetRegistry.Instance.GetAssetName("CHAIN_BREAK_V");
        PrefabLoader.InstantiateOnObject(parent, rightChainBreakObjectPath, delegate(GameObject loadedObject) {
          loadedObject.transform.localPosition = new Vector3(0.5f, 0, 0);
        });
      }
    }

    public override bool CanBeTargetedByBoss() {
      return false;
    }

    public override bool TileTriggeredByEndGameBonus() {
      return false;
    }

    public override bool CanBeTargetedByPinata() {
      return false;
    }

    public override bool CanBeTargetedBySplitter() {
      return false;
    }

    public override bool CanBeTargetedBySpreadable() {
      return false;
    }

    public override bool PrioritizedForFirework() {
      return false;
    }

    public override Tile.TileType TypeForQuestCounts() {
      return Tile.TileType.TileTypeNone;
    }

    public override bool FulfillsPlateType(int plateType) {
      return false;
    }
    #endregion
    /// <summary>
    /// Sorts regions in place, then writes them comma-separated to the label: regions [3, 1, 2]
    /// become "1,2,3". The label comes from the loaded prefab, so this needs CreateGameObject's
    /// callback to have run.
    /// </summary>
    public void UpdateRegions() {
      System.Text.StringBuilder builder = new System.Text.StringBuilder();
      this.message.regions.Sort();
      for(int i = 0; i<this.message.regions.Count; i++) {
        builder.Append(this.message.regions[i]);
        if(i < this.message.regions.Count-1) {
          builder.Append(",");
        }
      }

      this._RegionText.text = builder.ToString();
    }

    /// <summary>
    /// Expects every chain on the board, grouped in sets under int keys; the keys are not read. A
    /// side needs an edge when it has no neighbour or its neighbour lacks one of this chain's
    /// regions.
    /// </summary>
    public void UpdateDirections(Dictionary<int, HashSet<TileSlotPropertyChain>> chains) {
      var chainDirections = new List<ChainDirection>();
      TileSlotPropertyChain adjacentTopChain = null;
      TileSlotPropertyChain adjacentBottomChain = null;
      TileSlotPropertyChain adjacentLeftChain = null;
      TileSlotPropertyChain adjacentRightChain = null;

      // These start true so that a side with no neighbour at all counts as unmatched and gets an
      // edge.
      bool noMatchingTopRegion = true;
      bool noMatchingBottomRegion = true;
      bool noMatchingLeftRegion = true;
      bool noMatchingRightRegion = true;

      bool fullfilled = false;
      // Scanning stops as soon as all four neighbours are found, which breaks out of both loops.
      foreach(KeyValuePair<int, HashSet<TileSlotPropertyChain>> chain in chains) {
        foreach(TileSlotPropertyChain adjacentChain in chain.Value) {
          //Check to see if there is an adjacent top or bottom chain
          if(adjacentChain.x == this.x && adjacentChain.y == this.y-1) {
            adjacentTopChain = adjacentChain;
            noMatchingTopRegion = AdjacentChainContainsRegions(adjacentChain) == false;
          } else if(adjacentChain.x == this.x && adjacentChain.y == this.y+1) {
            adjacentBottomChain = adjacentChain;
            noMatchingBottomRegion = AdjacentChainContainsRegions(adjacentChain) == false;
            //Check to see if there is an adjacent left or right chain
          } else if(adjacentChain.x == this.x-1 && adjacentChain.y == this.y) {
            adjacentLeftChain = adjacentChain;
            noMatchingLeftRegion = AdjacentChainContainsRegions(adjacentChain) == false;
          } else if(adjacentChain.x == this.x+1 && adjacentChain.y == this.y) {
            adjacentRightChain = adjacentChain;
            noMatchingRightRegion = AdjacentChainContainsRegions(adjacentChain) == false;
          }
          //No sense in going through the loop if we have found all the potential matches
          fullfilled = adjacentTopChain != null && adjacentBottomChain != null && adjacentLeftChain != null && adjacentRightChain != null;
          if(fullfilled) {
            break;
          }
        }
        if(fullfilled) {
          break;
        }
      }
      // Each side is handled on its own: an edge is added only if none exists yet, and an existing
      // edge is destroyed once the neighbour shares all regions. Take this chain at (2,3) with
      // [1]. A neighbour at (2,2) with [1,4] removes the top edge. A neighbour at (3,3) with [2]
      // keeps the right edge. The empty left and bottom sides get edges.
      if(noMatchingTopRegion) {
        if(this._topChain == null) {
          chainDirections.Add(ChainDirection.Top);
        }
      } else if(this._topChain != null) {
        GameObject.Destroy(this._topChain);
        this._topChain = null;
      }
      if(noMatchingRightRegion) {
        if(this._rightChain == null) {
          chainDirections.Add(ChainDirection.Right);
        }
      } else if(this._rightChain != null) {
        GameObject.Destroy(this._rightChain);
        this._rightChain = null;
      }
      if(noMatchingLeftRegion) {
        if(this._leftChain == null) {
          chainDirections.Add(ChainDirection.Left);
        }
      } else if(this._leftChain != null) {
        GameObject.Destroy(this._leftChain);
        this._leftChain = null;
      }
      if(noMatchingBottomRegion) {
        if(this._bottomChain == null) {
          chainDirections.Add(ChainDirection.Bottom);
        }
      } else if(this._bottomChain != null) {
        GameObject.Destroy(this._bottomChain);
        this._bottomChain = null;
      }
      // Creates an empty child under the holder for each new side, stores it in that side's field
      // and loads the side's prefab onto it; the holder must already exist from CreateGameObject.
      foreach(ChainDirection direction in chainDirections) { 
        string directionPath = null;
        GameObject chainObject = null;
        switch(direction) {
        case ChainDirection.Top:
          directionPath = "chain_top";
          this._topChain = new GameObject();
          this._topChain.transform.SetParent(this.gameObject.transform, false);
          chainObject = this._topChain;
          break;
        case ChainDirection.Bottom:
          directionPath = "chain_bottom";
          this._bottomChain = new GameObject();
          this._bottomChain.transform.SetParent(this.gameObject.transform, false);
          chainObject = this._bottomChain;
          break;
        case ChainDirection.Left:
          directionPath = "chain_left";
          this._leftChain = new GameObject();
          this._leftChain.transform.SetParent(this.gameObject.transform, false);
          chainObject = this._leftChain;
          break;
        case ChainDirection.Right:
          directionPath = "chain_right";
          this._rightChain = new GameObject();
          this._rightChain.transform.SetParent(this.gameObject.transform, false);
          chainObject = this._rightChain;
          break;
        }
        PrefabLoader.InstantiateOnObject(chainObject, directionPath, null);
      }
    }

    /// <summary>
    /// Returns true only if every region of this chain is also in the neighbour's list, so the test
    /// is one-sided: [1] against [1,2] gives true, while [1,2] against [1] gives false. An empty
    /// region list on this chain gives true for any neighbour.
    /// </summary>
    bool AdjacentChainContainsRegions(TileSlotPropertyChain adjacentChain) {
      foreach(int region in this.message.regions) {
        /*
         * If the adjacent chain doesn't contain any of the regions in the current chain
        * the TileSlotPropertiyChain currently being checked needs to display which directions are open for it.
         */
        if(adjacentChain.message.regions.Contains(region) == false) {
          return false;
        }
      }
      return true;
    }
  }
}
