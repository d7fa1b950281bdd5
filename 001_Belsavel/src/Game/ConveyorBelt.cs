/*
 * Models a conveyor belt as an ordered loop of sections on the puzzle board and shifts tiles one
 * step along it. StartMoving works out every tile's next slot before reassigning any. The tile
 * leaving the last section is placed one cell upstream of the first section, so it visibly
 * re-enters there. Moved tiles are recorded so IsMoving can report until they are all idle.
 * CanAddSlot, Truncate and Clear edit the section list while a belt is built. Each
 * ConveyorBeltSection derives its direction from its neighbours and picks a portal prefab, a
 * material name and cached particle data from that direction.
 */
using UnityEngine;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Audio;

namespace Belsavel.Game
{
	public class ConveyorBelt
	{
		/// <summary>
		/// Order is belt order: each section feeds the next, and the last section feeds the first.
		/// </summary>
		public List<ConveyorBeltSection> sections = new List<ConveyorBeltSection>();
		/// <summary>
		/// Tiles moved by the latest StartMoving; IsMoving empties it once all of them are idle.
		/// </summary>
		private List<Tile> movingTiles = new List<Tile>();

		/// <summary>
		/// Two phases are needed because assigning inside the loop would overwrite a slot whose
		/// tile a later section has not read yet. Dictionary.Add relies on every section being a
		/// distinct slot, which CanAddSlot enforces; a repeated target slot would throw.
		/// </summary>
		public void StartMoving(AppPuzzleBoard board)
		{
			// we store where each tile ends up in a dictionary first
			// and assign them all afterwards
			var tilesToEndUpWithDic = new Dictionary<TileSlot,Tile>();
			for(int i = 0;i<sections.Count;i++)
			{
				ConveyorBeltSection section = sections[i];
				TileSlot slot = board.SlotAtPosition<TileSlot>( section.message.x, section.message.y );

				// cascade
				int nextSectionIndex = (i+1) % sections.Count;
				// Wraps around: with 3 sections, section 2 feeds section 0.
				ConveyorBeltSection nextSection = sections[nextSectionIndex];
				TileSlot nextSlot = board.SlotAtPosition<TileSlot>(nextSection.message.x,nextSection.message.y);
				// An empty source is recorded as null, so the destination slot ends up empty.
				if(!slot.HasTile())
				{
					tilesToEndUpWithDic.Add(nextSlot,null);
				}
				else
				{
					// we need to check if the last slot makes the pushed tile out of bounds
					// if it does we need to move the tile back to first section to match the visual
					if(nextSectionIndex == 0)
					{
						// if the direciton is from the border, we need to set the world position out of bounds as well
						Vector3 newWorldPosition = slot.TileObject.tileBehaviour.Position;
						// Up means decreasing y and Left means decreasing x (see
						// DirectionFromPrevious), so upstream is the opposite offset. Example:
						// first section at (2,5) facing Up places the tile at the world position
						// of (2,6). Other direction values keep the tile's current position.
						switch(sections[0].message.direction)
						{
						case ConveyorBeltDirection.Up:
							newWorldPosition =  board.WorldPositionFromGamePosition(sections[0].message.x,sections[0].message.y+1);
							break;
						case ConveyorBeltDirection.Down:
							newWorldPosition =  board.WorldPositionFromGamePosition(sections[0].message.x,sections[0].message.y-1);
							break;
						case ConveyorBeltDirection.Left:
							newWorldPosition =  board.WorldPositionFromGamePosition(sections[0].message.x+1,sections[0].message.y);
							break;
						case ConveyorBeltDirection.Right:
							newWorldPosition =  board.WorldPositionFromGamePosition(sections[0].message.x-1,sections[0].message.y);
							break;
						}
						slot.TileObject.tileBehaviour.Position = newWorldPosition;
					}
					tilesToEndUpWithDic.Add(nextSlot, slot.TileObject);
				}
			}

			// Assign all tiles in the dic
			foreach(KeyValuePair<TileSlot,Tile> pair in tilesToEndUpWithDic)
			{
				// A null entry clears the slot's tile instead of assigning one.
				if(pair.Value==null)
				{
					pair.Key.TileObject = null;
					continue;
				}
				
				// this needs to be permanent this is where we start a tile in conveyor belt
				pair.Value.AssignSlot(pair.Key);
				// Marks the tile as carried by the belt.
				pair.Value.TileState = Tile.State.ConveyorBelt;
	
				// Kept so IsMoving can wait for its animation to finish.
				movingTiles.Add(pair.Value);
			}

			AudioController.Instance.PlaySFXNoOverlap ("sfx_conveyorbelt_move_piece.wav", 10, 0.4f);
		}

		/// <summary>
		/// Returns true while any tracked tile is not idle. Once all are idle, the list is cleared,
		/// so later calls return false until the next StartMoving. An empty list returns false.
		/// </summary>
		public bool IsMoving() 
		{
			for(int i=0;i<movingTiles.Count;i++) 
			{
				Tile tile = movingTiles[i];
				
				if(!tile.IsIdle()) 
				{
					return true;
				}
			}
			movingTiles.Clear();
			return false;
		}

		/// <summary>
		/// An empty belt accepts any slot; otherwise the slot must be adjacent to the current last
		/// section and not already on the belt.
		/// </summary>
		public bool CanAddSlot (TileSlot slot) {
			if (sections.Count > 0) {
				ConveyorBeltSection lastSection = sections.GetLast ();
				if (!TileSlot.AreAdjacent(slot.X, slot.Y, lastSection.message.x, lastSection.message.y)) {
					return false;
				}
			}
			if (ContainsSlot (slot)) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Matches by board coordinates, not by slot reference.
		/// </summary>
		public bool ContainsSlot (TileSlot slot) {
			foreach (ConveyorBeltSection section in sections) {
				if (section.message.x == slot.X && section.message.y == slot.Y) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Null entries are skipped, and Unity's == also treats destroyed objects as null.
		/// </summary>
		public void Clear() {
			foreach (ConveyorBeltSection section in sections) {
				if (section == null) {
					continue;
				}
				GameObject.Destroy(section.gameObject);
			}
			sections.Clear();
		}

		/// <summary>
		/// Keeps sections 0..newEndIndex, which must be a valid index. Example: 5 sections and
		/// newEndIndex 2 destroys sections 3 and 4. Section 2's direction is then recomputed from
		/// section 1 and, when it touches it, section 0. Finally the list is cut to 3 entries.
		/// </summary>
		public void Truncate (int newEndIndex) {
			// Removed sections
			for (int i = newEndIndex + 1; i < sections.Count; i++) { 
				GameObject.Destroy(sections[i].gameObject);
			}

			// Update old last
			ConveyorBeltSection secondToLastSection = null;
			ConveyorBeltSection firstSection = null;
			// With newEndIndex 0 the kept section has no predecessor and becomes a start.
			if (newEndIndex >= 1) {
				secondToLastSection = sections[newEndIndex - 1];
			}
			// At least 3 sections are needed before the new end may link back to the first,
			// closing the loop.
			if (newEndIndex >= 2 && TileSlot.AreAdjacent(sections[newEndIndex].message.x, sections[newEndIndex].message.y,
			                                             sections[0].message.x, sections[0].message.y)) {
				firstSection = sections[0];
			}
			sections[newEndIndex].UpdateWithAdjacentSections (secondToLastSection, firstSection);

			// Remove
			sections.RemoveRange(newEndIndex + 1, sections.Count - newEndIndex - 1);
		}
	}

	public class ConveyorBeltSection : MonoBehaviour {
        /// <summary>
        /// Shared by every section; direction-to-material-name results are computed once and
        /// reused.
        /// </summary>
        private static Dictionary<ConveyorBeltDirection, string> _sectionMaterialNames = new Dictionary<ConveyorBeltDirection, string>();
        /// <summary>
        /// Shared cache of particle name and rotation per direction.
        /// </summary>
        private static Dictionary<ConveyorBeltDirection, ParticleInfo> _sectionParticleInfo = new Dictionary<ConveyorBeltDirection, ParticleInfo>();
		
		/// <summary>
		/// Stored by reference, so direction updates write into the caller's message.
		/// </summary>
		public ConveyorBeltSectionMessage message = null;

		/// <summary>
		/// Set only in the prefab loader callback; it stays null until then.
		/// </summary>
		private GameObject _portalGameObject = null;
		private GameObject _sectionGameObject = null;
        /// <summary>
        /// Remembered so a section prefab that loads later gets the latest direction's material.
        /// </summary>
        private string _sectionMaterialName = null;

		private GameObject _particleGameObject = null;

		/// <summary>
		/// A start portal is named after the side the belt comes from, opposite its direction; an
		/// end portal is named after the direction itself. Example: direction Right gives
		/// "Portal_Left_Out" at the start and "Portal_Right_In" at the end. Corner and other
		/// directions return null.
		/// </summary>
		static string PortalPrefabName (ConveyorBeltDirection direction, bool isStart) {
			if (isStart) {
				switch (direction) {
				case ConveyorBeltDirection.Right :
					return "Portal_Left_Out";
				case ConveyorBeltDirection.Left :
					return "Portal_Right_Out";
				case ConveyorBeltDirection.Down :
					return "Portal_Up_Out";
				case ConveyorBeltDirection.Up :
					return "Portal_Down_Out";
				}
			} else {
				switch (direction) {
				case ConveyorBeltDirection.Right :
					return "Portal_Right_In";
				case ConveyorBeltDirection.Left :
					return "Portal_Left_In";
				case ConveyorBeltDirection.Down :
					return "Portal_Down_In";
				case ConveyorBeltDirection.Up :
					return "Portal_Up_In";
				}
			}
			return null;
		}

        /// <summary>
        /// TryGetValue leaves name null on a miss, so the switch runs once per direction and its
        /// result is cached.
        /// </summary>
        static string SectionMaterialName(ConveyorBeltDirection direction) {
            string name;
            _sectionMaterialNames.TryGetValue(direction, out name);
            if (name != null) {
                return name;
            }
            switch (direction) {
            case ConveyorBeltDirection.Up:
                name = "conveyor_belt_up_material";
                break;
            case ConveyorBeltDirection.Right:
                name = "conveyor_belt_right_material";
                break;
            case ConveyorBeltDirection.Down:
                name = "conveyor_belt_down_material";
                break;
            case ConveyorBeltDirection.Left:
                name = "conveyor_belt_left_material";
                break;

            case ConveyorBeltDirection.UpRight:
                name = "conveyor_belt_up_right_material";
                break;
            case ConveyorBeltDirection.UpLeft:
                name = "conveyor_belt_up_left_material";
                break;
            case ConveyorBeltDirection.DownRight:
                name = "conveyor_belt_down_right_material";
                break;
            case ConveyorBeltDirection.DownLeft:
                name = "conveyor_belt_down_left_material";
                break;

            case ConveyorBeltDirection.RightUp:
                name = "conveyor_belt_right_up_material";
                break;
            case ConveyorBeltDirection.RightDown:
                name = "conveyor_belt_right_down_material";
                break;
            case ConveyorBeltDirection.LeftUp:
                name = "conveyor_belt_left_up_material";
                break;
            case ConveyorBeltDirection.LeftDown:
                name = "conveyor_belt_left_down_material";
                break;
            }

            _sectionMaterialNames.Add(direction, name);
            return name;
        }

		/// <summary>
		/// Maps a direction to a particle name and a rotation in degrees, caching the result.
		/// Example: Right gives "CONVEYOR_WIND" at 270; RightUp gives the left-turn particle at
		/// -90.
		/// </summary>
		static ParticleInfo SectionParticleName(ConveyorBeltDirection direction)
		{
			ParticleInfo particleInfo;
			_sectionParticleInfo.TryGetValue(direction, out particleInfo);
			if(particleInfo != null)
			{
				return particleInfo;
			}
			switch(direction)
			{
			case ConveyorBeltDirection.Up:
				particleInfo = new ParticleInfo("CONVEYOR_WIND", 0f);
				break;
			case ConveyorBeltDirection.Right:
				particleInfo = new ParticleInfo("CONVEYOR_WIND", 270f);
				break;
			case ConveyorBeltDirection.Down:
				particleInfo = new ParticleInfo("CONVEYOR_WIND", 180f);
				break;
			case ConveyorBeltDirection.Left:
				particleInfo = new ParticleInfo("CONVEYOR_WIND", 90f);
				break;
				
			case ConveyorBeltDirection.UpRight:
				particleInfo = new ParticleInfo("CONVEYOR_WIND_TURN_R", 0f);
				break;
			case ConveyorBeltDirection.UpLeft:
				particleInfo = new ParticleInfo("CONVEYOR_WIND_TURN_L", 0f);
				break;
			case ConveyorBeltDirection.DownRight:
				particleInfo = new ParticleInfo("CONVEYOR_WIND_TURN_L", 180f);
				break;
			case ConveyorBeltDirection.DownLeft:
				particleInfo = new ParticleInfo("CONVEYOR_WIND_TURN_R", 180f);
				break;
				
			case ConveyorBeltDirection.RightUp:
				particleInfo = new ParticleInfo("CONVEYOR_WIND_TURN_L", -90f);
				break;
			case ConveyorBeltDirection.RightDown:
				particleInfo = new ParticleInfo("CONVEYOR_WIND_TURN_R", -90f);
				break;
			case ConveyorBeltDirection.LeftUp:
				particleInfo = new ParticleInfo("CONVEYOR_WIND_TURN_R", 90f);
				break;
			case ConveyorBeltDirection.LeftDown:
				particleInfo = new ParticleInfo("CONVEYOR_WIND_TURN_L", 90f);
				break;
			}
			_sectionParticleInfo.Add(direction, particleInfo);
			return particleInfo;
		}

		/// <summary>
		/// Only creates the object and attaches the message; portal and section visuals are added
		/// later by SetupGameObjects.
		/// </summary>
		public static ConveyorBeltSection MakeSection(ConveyorBeltSectionMessage sectionMessage, ConveyorBeltType conveyorBeltType, Vector3 position) {
			var sectionObj = new GameObject("ConveyerBeltSection");
			sectionObj.AddComponent<ConveyorBeltSection>();
			sectionObj.transform.position = position;

			var section = sectionObj.GetComponent<ConveyorBeltSection>();
			section.message = sectionMessage;

			return section;
		}

        /// <summary>
        /// Start and end sections get a portal prefab. Every section gets the belt prefab, whose
        /// material can only be applied inside the loader callback, once the object exists.
        /// </summary>
        public void SetupGameObjects(bool isPortal, bool isStartPortal) {
            if (isPortal) {
				string prefabName = PortalPrefabName(message.direction, isStartPortal);
				PrefabLoader.InstantiateOnObject(this.gameObject, prefabName, 
				                                 delegate(GameObject loadedObject) {
					_portalGameObject = loadedObject;
				});
			}

            _sectionMaterialName = SectionMaterialName(message.direction);
			PrefabLoader.InstantiateOnObject(this.gameObject, "conveyor_belt_section", delegate(GameObject loadedObject) {
				_sectionGameObject = loadedObject;
                SetMeshRendererMaterial(_sectionGameObject, _sectionMaterialName);
                CreateParticle();
            });
        }

		/// <summary>
		/// Destroys any existing particle object and leaves the field null.
		/// </summary>
		private void CreateParticle() {
			if (_particleGameObject != null) {
                GameObject.Destroy(_particleGameObject);
            }
            _particleGameObject = null;
        }

        /// <summary>
        /// Does nothing when the object, the material name or a child MeshRenderer is missing.
        /// </summary>
        void SetMeshRendererMaterial(GameObject gameObject, string materialName) {
            if (gameObject == null) {
                return;
            }
            if (materialName == null) {
                return;
            }
            MeshRenderer meshRenderer = gameObject.GetComponentInChildren<MeshRenderer>();
            if (meshRenderer == null) {
                return;
            }
            MaterialLoader.LoadMaterialOnObjectWithRenderer(gameObject, materialName, meshRenderer);
        }

		/// <summary>
		/// Recomputes direction from the neighbours. A section without a predecessor gets a start
		/// portal, one without a successor gets an end portal, and a middle section loses any
		/// portal.
		/// </summary>
		public void UpdateWithAdjacentSections(ConveyorBeltSection previousSection, ConveyorBeltSection nextSection) {
			message.direction = Direction(previousSection, nextSection);

			if (previousSection == null) {
				UpdatePortal(true);
			} else if (nextSection == null) {
				UpdatePortal(false);
			} else if (_portalGameObject != null) {
				GameObject.Destroy(_portalGameObject);
				_portalGameObject = null;
			}
			
            // If the section prefab has not loaded yet, its pending callback picks up this updated
            // name instead.
            _sectionMaterialName = SectionMaterialName(message.direction);
            if (_sectionGameObject != null) {
            	SetMeshRendererMaterial(_sectionGameObject, _sectionMaterialName);
                CreateParticle();
            }
		}

		/// <summary>
		/// Destroys the old portal before requesting the new one; the field is reassigned when the
		/// new prefab loads.
		/// </summary>
		private void UpdatePortal(bool isStart) {
			string prefabName = PortalPrefabName(message.direction, isStart);
			
			if (_portalGameObject != null) {
				GameObject.Destroy(_portalGameObject);
			}

			PrefabLoader.InstantiateOnObject(this.gameObject, prefabName, 
			                                 delegate(GameObject loadedObject) {
				_portalGameObject = loadedObject;
			});
		}


		/// <summary>
		/// Assumes the two sections are adjacent; y grows downward here. Example: previous (3,4)
		/// and this (3,5) gives Down; identical coordinates give Up.
		/// </summary>
		public ConveyorBeltDirection DirectionFromPrevious(ConveyorBeltSection previousSection) {
			if (message.x == previousSection.message.x) {
				if (message.y > previousSection.message.y) {
					return ConveyorBeltDirection.Down;
				}
				return ConveyorBeltDirection.Up;
			}
			if (message.x > previousSection.message.x) {
				return ConveyorBeltDirection.Right;
			}
			return ConveyorBeltDirection.Left;
		}
		
		/// <summary>
		/// Combines the direction entering this section with the one leaving it. Example: previous
		/// (2,5), this (2,4), next (3,4) gives in Up and out Right, so the result is UpRight.
		/// </summary>
		public ConveyorBeltDirection Direction(ConveyorBeltSection previousSection, ConveyorBeltSection nextSection) {
			ConveyorBeltDirection inDirection = ConveyorBeltDirection.None;
			ConveyorBeltDirection outDirection = ConveyorBeltDirection.None;
			if (previousSection != null) {
				inDirection = DirectionFromPrevious(previousSection);
			}
			if (nextSection != null) {
				outDirection = nextSection.DirectionFromPrevious(this);			
			}
			// An isolated section keeps its stored direction.
			if (previousSection == null && nextSection == null) {
				return message.direction;
			}
			if (inDirection == ConveyorBeltDirection.None) {
				return outDirection;
			}
			if (outDirection == ConveyorBeltDirection.None) {
				return inDirection;
			}
			
			switch (inDirection) {
			case ConveyorBeltDirection.Up:
				switch (outDirection) {
				case ConveyorBeltDirection.Left:
					return ConveyorBeltDirection.UpLeft;
				case ConveyorBeltDirection.Right:
					return ConveyorBeltDirection.UpRight;
				}
				break;
			case ConveyorBeltDirection.Down:
				switch (outDirection) {
				case ConveyorBeltDirection.Left:
					return ConveyorBeltDirection.DownLeft;
				case ConveyorBeltDirection.Right:
					return ConveyorBeltDirection.DownRight;
				}
				break;
			case ConveyorBeltDirection.Left:
				switch (outDirection) {
				case ConveyorBeltDirection.Up:
					return ConveyorBeltDirection.LeftUp;
				case ConveyorBeltDirection.Down:
					return ConveyorBeltDirection.LeftDown;
				}
				break;
			case ConveyorBeltDirection.Right:
				switch (outDirection) {
				case ConveyorBeltDirection.Up:
					return ConveyorBeltDirection.RightUp;
				case ConveyorBeltDirection.Down:
					return ConveyorBeltDirection.RightDown;
				}
				break;					
			}
			// Straight runs, such as Up followed by Up, and any unlisted pair return the incoming
			// direction.
			return inDirection;
		}

        /// <summary>
        /// Pairs a particle prefab name with the rotation in degrees for one belt direction.
        /// </summary>
        private class ParticleInfo {
            public string particleName;
            public float rotation;

            public ParticleInfo(string particleName_, float rotation_) {
                particleName = particleName_;
                rotation = rotation_;
            }
        }

	}
}
