/*
 * Builds palette lists of AppTileMessage, each wrapping one property message in a
 * TilePrimaryPropertyMessage set by property type. TileMessages covers colored and special tiles,
 * ObstacleMessagesForLevelType covers obstacles, morphers and vortices, TileAttributesMessages
 * covers colors, three obstacles and morphers, and TileQueueMessages joins the tile set with those
 * obstacles and morphers. Each call builds new message objects, so a caller can change entries
 * without touching another list. ClearContainer empties a GameObject of its PrefabLoader and
 * children at once.
 */
using UnityEngine;
using System.Collections.Generic;
using Belsavel.Game;
using Belsavel.Core.Protobuf;
using Belsavel.Game.UI;
using Belsavel.Core;

namespace Belsavel.GameEditor
{
	public class LevelEditUtils
	{
		/// <summary>
		/// Yields 6 plain colored tiles, 7 × 4 = 28 specials (including colorless ones for
		/// Color.None) and one TypeDestroyer: 35 entries.
		/// </summary>
		public static List<AppTileMessage> TileMessages()
		{
			List<AppTileMessage> messages = new List<AppTileMessage>();
			
			Belsavel.Game.Tile.Color[] colors = new Belsavel.Game.Tile.Color[] 
			{
				Belsavel.Game.Tile.Color.Color1,
				Belsavel.Game.Tile.Color.Color2,
				Belsavel.Game.Tile.Color.Color3,
				Belsavel.Game.Tile.Color.Color4,
				Belsavel.Game.Tile.Color.Color5,
				Belsavel.Game.Tile.Color.Color6,
				Belsavel.Game.Tile.Color.None,
			};
			
			SpecialTileType[] specialTileTypes = new SpecialTileType[]
			{
				SpecialTileType.None,
				SpecialTileType.ColumnBlaster,
				SpecialTileType.RowBlaster,
				SpecialTileType.Bomb,
				SpecialTileType.CrossBlaster,
			};
			
			// Colors form the outer loop, so entries are grouped by color: Color1 plain, Color1
			// column, row, bomb and cross, then the same for Color2, and so on.
			foreach(var color in colors)
			{
				foreach(SpecialTileType specialTileType in specialTileTypes)
				{
					// A None special means a plain colored tile; there is no plain tile without a
					// color, so Color.None with None is skipped.
					if(specialTileType == SpecialTileType.None)
					{
						if(color == Belsavel.Game.Tile.Color.None)
						{
							continue;
						}
						
						TilePrimaryPropertyColoredMessage tileColoredMessage = new TilePrimaryPropertyColoredMessage() 
						{
							color = (int)color,
						};
						
						TilePrimaryPropertyMessage tilePrimaryPropertyMessage = new TilePrimaryPropertyMessage();
						tilePrimaryPropertyMessage.SetProperty(TilePrimaryPropertyType.Colored, tileColoredMessage);
						
						AppTileMessage tileMessage = new AppTileMessage() 
						{
							primary = tilePrimaryPropertyMessage,
						};
						
						messages.Add(tileMessage);
					} 
					else
					{
						// Special tiles carry their color in tileColor, so Color.None with Bomb,
						// for example, yields a colorless bomb.
						TilePrimaryPropertySpecialMessage tileSpecialMessage = new TilePrimaryPropertySpecialMessage() 
						{
							tileColor = (int)color,
							specialType = (int)specialTileType,
						};
						
						TilePrimaryPropertyMessage tilePrimaryPropertyMessage = new TilePrimaryPropertyMessage();
						tilePrimaryPropertyMessage.SetProperty(TilePrimaryPropertyType.Special, tileSpecialMessage);
						
						AppTileMessage tileMessage = new AppTileMessage() 
						{
							primary = tilePrimaryPropertyMessage,
						};
						
						messages.Add(tileMessage);
					}
				}
			}
			
			// TypeDestroyer is added once, with Color.None, after the loop rather than once per
			// color.
			TilePrimaryPropertySpecialMessage rainbowMessage = new TilePrimaryPropertySpecialMessage() 
			{
				tileColor = (int)Belsavel.Game.Tile.Color.None,
				specialType = (int)SpecialTileType.TypeDestroyer,
			};
			
			TilePrimaryPropertyMessage rainbowPropertyMessage = new TilePrimaryPropertyMessage();
			rainbowPropertyMessage.SetProperty(TilePrimaryPropertyType.Special, rainbowMessage);
			
			AppTileMessage rainbowTileMessage = new AppTileMessage() 
			{
				primary = rainbowPropertyMessage,
			};
			
			messages.Add(rainbowTileMessage);
			
			return messages;
		}
		
		/// <summary>
		/// Returns the 11 obstacle types in array order, then 7 morphers and 7 vortices, one per
		/// color with None first: 25 entries.
		/// </summary>
		public static List<AppTileMessage> ObstacleMessagesForLevelType(LevelType levelType)
		{
			List<AppTileMessage> messages = new List<AppTileMessage>();
			
			TilePrimaryPropertyType[] tilePropertyTypes = new TilePrimaryPropertyType[]
			{
				TilePrimaryPropertyType.Alarm,
				TilePrimaryPropertyType.Breakable,
				TilePrimaryPropertyType.SuperBreakable,
				TilePrimaryPropertyType.BreakableOrangutan,
				TilePrimaryPropertyType.BreakableSpillable,
				TilePrimaryPropertyType.Gopher,
				TilePrimaryPropertyType.BreakableMining,
				TilePrimaryPropertyType.BreakableMiningRecipe,
				TilePrimaryPropertyType.SuperBreakableMining,
				TilePrimaryPropertyType.FallingObstacle,
				TilePrimaryPropertyType.Spreadable,
			};
			
			// One entry per obstacle type; the switch only decides what data that entry carries.
			foreach(var tilePropertyType in tilePropertyTypes)
			{
				ProtobufMessage message = null;
				
				switch(tilePropertyType)
				{
				// All breakable kinds, Gopher included, start with count 1 and color 0.
				case TilePrimaryPropertyType.Breakable:
				case TilePrimaryPropertyType.SuperBreakable:
				case TilePrimaryPropertyType.BreakableOrangutan:
				case TilePrimaryPropertyType.BreakableSpillable:
				case TilePrimaryPropertyType.BreakableMining:
				case TilePrimaryPropertyType.BreakableMiningRecipe:
				case TilePrimaryPropertyType.SuperBreakableMining:
				case TilePrimaryPropertyType.Gopher:
				{
					message = new TilePrimaryPropertyBreakableMessage()
					{
						count = 1,
						color = 0,
					};
					
					break;
				}
				// Alarm starts at value 0 out of maxValue 1.
				case TilePrimaryPropertyType.Alarm:
				{					
					message = new TilePrimaryPropertyAlarmMessage()
					{
						value = 0,
						maxValue = 1,
					};
					
					break;
				}
				// FallingObstacle and Spreadable get no data, so SetProperty receives a null
				// message for them.
				default:
					{
						break;
					}
				}
				
				TilePrimaryPropertyMessage tilePrimaryPropertyMessage = new TilePrimaryPropertyMessage();
				tilePrimaryPropertyMessage.SetProperty(tilePropertyType, message);
				
				AppTileMessage tileMessage = new AppTileMessage() 
				{
					primary = tilePrimaryPropertyMessage,
				};
				
				messages.Add(tileMessage);
			}
			
			// Add the morpher blocks
			
			Belsavel.Game.Tile.Color[] colors = new Belsavel.Game.Tile.Color[] 
			{
				Belsavel.Game.Tile.Color.None, 
				Belsavel.Game.Tile.Color.Color1,
				Belsavel.Game.Tile.Color.Color2,
				Belsavel.Game.Tile.Color.Color3,
				Belsavel.Game.Tile.Color.Color4,
				Belsavel.Game.Tile.Color.Color5,
				Belsavel.Game.Tile.Color.Color6,
			};
			
			//Morpher
			foreach (var color in colors)
			{
				// Morphers take the color's enum value as is, so Color.None yields a morpher of
				// its own.
				TilePrimaryPropertyMorphMessage tilePrimaryPropertyMorphMessage = new TilePrimaryPropertyMorphMessage()
				{
					color = (int)color,
				};
				
				TilePrimaryPropertyMessage tilePrimaryPropertyMessage = new TilePrimaryPropertyMessage();
				tilePrimaryPropertyMessage.SetProperty(TilePrimaryPropertyType.Morph, tilePrimaryPropertyMorphMessage);
				
				AppTileMessage tileMessage = new AppTileMessage() 
				{
					primary = tilePrimaryPropertyMessage,
				};
				
				messages.Add(tileMessage);
			}
			
			// Vortex
			foreach (var color in colors)
			{
				// Every vortex has count 4 and no slot property; Color.None maps to color 0 and
				// each other color to its enum value.
				TilePrimaryPropertyVortexMessage tilePrimaryPropertyVortexMessage = new TilePrimaryPropertyVortexMessage()
				{
					count = 4,
				};
				
				if(color == Belsavel.Game.Tile.Color.None) {
					tilePrimaryPropertyVortexMessage.color = 0;
					tilePrimaryPropertyVortexMessage.tileSlotPropertyType = (int)TileSlotPropertyType.None;
				} else {
					tilePrimaryPropertyVortexMessage.color = (int)color;
					tilePrimaryPropertyVortexMessage.tileSlotPropertyType = (int)TileSlotPropertyType.None;
				}
				
				TilePrimaryPropertyMessage tilePrimaryPropertyMessage = new TilePrimaryPropertyMessage();
				tilePrimaryPropertyMessage.SetProperty(TilePrimaryPropertyType.Vortex, tilePrimaryPropertyVortexMessage);
				
				AppTileMessage tileMessage = new AppTileMessage() 
				{
					primary = tilePrimaryPropertyMessage,
				};
				
				messages.Add(tileMessage);
			}
			
			return messages;
		}
		
		/// <summary>
		/// Returns 6 colored tiles, FallingObstacle, Breakable and Gopher, then 7 morphers starting
		/// with Color.None: 16 entries.
		/// </summary>
		public static List<AppTileMessage> TileAttributesMessages()
		{
			List<AppTileMessage> messages = new List<AppTileMessage>();
			
			// None comes first here, so the colored loop must skip it while the morph loop keeps
			// it.
			var colors = new[] 
			{
				Belsavel.Game.Tile.Color.None, 
				Belsavel.Game.Tile.Color.Color1,
				Belsavel.Game.Tile.Color.Color2,
				Belsavel.Game.Tile.Color.Color3,
				Belsavel.Game.Tile.Color.Color4,
				Belsavel.Game.Tile.Color.Color5,
				Belsavel.Game.Tile.Color.Color6,
			};
			
			foreach (var color in colors)
			{
				// There is no colored tile without a color, unlike a morpher.
				if(color == Belsavel.Game.Tile.Color.None) {
					continue;
				}
				
				TilePrimaryPropertyColoredMessage tileColoredMessage = new TilePrimaryPropertyColoredMessage() {
					color = (int)color,
				};
				
				TilePrimaryPropertyMessage tilePrimaryPropertyMessage = new TilePrimaryPropertyMessage();
				tilePrimaryPropertyMessage.SetProperty(TilePrimaryPropertyType.Colored, tileColoredMessage);
				
				AppTileMessage tileMessage = new AppTileMessage() 
				{
					primary = tilePrimaryPropertyMessage,
				};
				
				messages.Add(tileMessage);
			}
			
			// Only these three obstacle kinds, in this order.
			TilePrimaryPropertyType[] tilePropertyTypes = new TilePrimaryPropertyType[]
			{
				TilePrimaryPropertyType.FallingObstacle,
				TilePrimaryPropertyType.Breakable,
				TilePrimaryPropertyType.Gopher,
			};
			
			foreach(var tilePropertyType in tilePropertyTypes)
			{
				ProtobufMessage message = null;
				
				switch(tilePropertyType)
				{
				case TilePrimaryPropertyType.Breakable:
				case TilePrimaryPropertyType.Gopher:
				{
					message = new TilePrimaryPropertyBreakableMessage()
					{
						count = 1,
						color = 0,
					};
					
					break;
				}
					
				// FallingObstacle falls through to here and gets a null message.
				default:
				{
					break;
				}
				}
				
				TilePrimaryPropertyMessage tilePrimaryPropertyMessage = new TilePrimaryPropertyMessage();
				tilePrimaryPropertyMessage.SetProperty(tilePropertyType, message);
				
				AppTileMessage tileMessage = new AppTileMessage() 
				{
					primary = tilePrimaryPropertyMessage,
				};
				
				messages.Add(tileMessage);
			}
			
			//Morpher
			foreach (var color in colors)
			{
				TilePrimaryPropertyMorphMessage tilePrimaryPropertyMorphMessage = new TilePrimaryPropertyMorphMessage()
				{
					color = (int)color,
				};
				
				TilePrimaryPropertyMessage tilePrimaryPropertyMessage = new TilePrimaryPropertyMessage();
				tilePrimaryPropertyMessage.SetProperty(TilePrimaryPropertyType.Morph, tilePrimaryPropertyMorphMessage);
				
				AppTileMessage tileMessage = new AppTileMessage() 
				{
					primary = tilePrimaryPropertyMessage,
				};
				
				messages.Add(tileMessage);
			}
			
			return messages;
		}
		
		/// <summary>
		/// Joins TileMessages' 35 entries with FallingObstacle, Breakable and Gopher and 7
		/// morphers, for 45 entries.
		/// </summary>
		public static List<AppTileMessage> TileQueueMessages()
		{
			List<AppTileMessage> messages = new List<AppTileMessage>();
			
			// None is last here, so the morphers below come as Color1 to Color6 and then None,
			// unlike TileAttributesMessages.
			Belsavel.Game.Tile.Color[] colors = new Belsavel.Game.Tile.Color[] 
			{
				Belsavel.Game.Tile.Color.Color1,
				Belsavel.Game.Tile.Color.Color2,
				Belsavel.Game.Tile.Color.Color3,
				Belsavel.Game.Tile.Color.Color4,
				Belsavel.Game.Tile.Color.Color5,
				Belsavel.Game.Tile.Color.Color6,
				Belsavel.Game.Tile.Color.None,
			};
			
			SpecialTileType[] specialTileTypes = new SpecialTileType[]
			{
				SpecialTileType.None,
				SpecialTileType.ColumnBlaster,
				SpecialTileType.RowBlaster,
				SpecialTileType.Bomb,
				SpecialTileType.CrossBlaster,
			};
			
			foreach(var color in colors)
			{
				foreach(SpecialTileType specialTileType in specialTileTypes)
				{
					if(specialTileType == SpecialTileType.None)
					{
						if(color == Belsavel.Game.Tile.Color.None)
						{
							continue;
						}
						
						TilePrimaryPropertyColoredMessage tileColoredMessage = new TilePrimaryPropertyColoredMessage() 
						{
							color = (int)color,
						};
						
						TilePrimaryPropertyMessage tilePrimaryPropertyMessage = new TilePrimaryPropertyMessage();
						tilePrimaryPropertyMessage.SetProperty(TilePrimaryPropertyType.Colored, tileColoredMessage);
						
						AppTileMessage tileMessage = new AppTileMessage() 
						{
							primary = tilePrimaryPropertyMessage,
						};
						
						messages.Add(tileMessage);
					} 
					else
					{
						TilePrimaryPropertySpecialMessage tileSpecialMessage = new TilePrimaryPropertySpecialMessage() 
						{
							tileColor = (int)color,
							specialType = (int)specialTileType,
						};
						
						TilePrimaryPropertyMessage tilePrimaryPropertyMessage = new TilePrimaryPropertyMessage();
						tilePrimaryPropertyMessage.SetProperty(TilePrimaryPropertyType.Special, tileSpecialMessage);
						
						AppTileMessage tileMessage = new AppTileMessage() 
						{
							primary = tilePrimaryPropertyMessage,
						};
						
						messages.Add(tileMessage);
					}
				}
			}
			
			// The single TypeDestroyer follows the colored and special tiles, before the
			// obstacles.
			TilePrimaryPropertySpecialMessage rainbowMessage = new TilePrimaryPropertySpecialMessage() 
			{
				tileColor = (int)Belsavel.Game.Tile.Color.None,
				specialType = (int)SpecialTileType.TypeDestroyer,
			};
			
			TilePrimaryPropertyMessage rainbowPropertyMessage = new TilePrimaryPropertyMessage();
			rainbowPropertyMessage.SetProperty(TilePrimaryPropertyType.Special, rainbowMessage);
			
			AppTileMessage rainbowTileMessage = new AppTileMessage() 
			{
				primary = rainbowPropertyMessage,
			};
			
			messages.Add(rainbowTileMessage);
			
			TilePrimaryPropertyType[] tilePropertyTypes = new TilePrimaryPropertyType[]
			{
				TilePrimaryPropertyType.FallingObstacle,
				TilePrimaryPropertyType.Breakable,
				TilePrimaryPropertyType.Gopher,
			};
			
			foreach(var tilePropertyType in tilePropertyTypes)
			{
				ProtobufMessage message = null;
				
				switch(tilePropertyType)
				{
				case TilePrimaryPropertyType.Breakable:
				case TilePrimaryPropertyType.Gopher:
				{
					message = new TilePrimaryPropertyBreakableMessage()
					{
						count = 1,
						color = 0,
					};
					
					break;
				}
					
				// FallingObstacle again gets a null message.
				default:
				{
					break;
				}
				}
				
				TilePrimaryPropertyMessage tilePrimaryPropertyMessage = new TilePrimaryPropertyMessage();
				tilePrimaryPropertyMessage.SetProperty(tilePropertyType, message);
				
				AppTileMessage tileMessage = new AppTileMessage() 
				{
					primary = tilePrimaryPropertyMessage,
				};
				
				messages.Add(tileMessage);
			}
			
			// Seven morphers in this method's color order, ending with Color.None.
			foreach (var color in colors)
			{
				TilePrimaryPropertyMorphMessage tilePrimaryPropertyMorphMessage = new TilePrimaryPropertyMorphMessage()
				{
					color = (int)color,
				};
				
				TilePrimaryPropertyMessage tilePrimaryPropertyMessage = new TilePrimaryPropertyMessage();
				tilePrimaryPropertyMessage.SetProperty(TilePrimaryPropertyType.Morph, tilePrimaryPropertyMorphMessage);
				
				AppTileMessage tileMessage = new AppTileMessage() 
				{
					primary = tilePrimaryPropertyMessage,
				};

				messages.Add(tileMessage);
			}
			
			return messages;
		}
		
		/// <summary>
		/// DestroyImmediate takes effect at once, so the object is empty when this returns, also
		/// when the editor is not playing.
		/// </summary>
		public static void ClearContainer(GameObject obj)
		{
			PrefabLoader prefabLoader = obj.GetComponent<PrefabLoader>();

			if(prefabLoader != null)
			{
				GameObject.DestroyImmediate(prefabLoader);
			}

			// Walking children from last to first keeps the indices still to visit valid as each
			// child is removed.
			for(int i = obj.transform.childCount - 1; i >= 0; i--)
			{
				Transform transform = obj.transform.GetChild(i);
				GameObject.DestroyImmediate(transform.gameObject);
			}
		}
	}
}
