/*
 * Component for one wall tile. InitWithData places it from a WallMessage and stores the listener
 * and data sources. Taps in wall edit mode swap it for a newly instantiated tile, and decorations
 * are parented to it. Changes are written into the shared WallMessage and reported to the
 * listener, so InitWithData must run before tile switching or decoration calls.
 */
#region


using Belsavel.Core;
using Belsavel.GameModes;
using Belsavel.InputHandling;
using Belsavel.Items;

using UnityEngine;

#endregion

namespace Belsavel.CellBoard
{
    [RequireComponent( typeof( Collider ) )]
    public class WallBlock : MonoBehaviour
	{
		/// <summary>
		/// Pushes the wall half a unit back along its forward axis after placement.
		/// </summary>
		private const float kWallOffsetMultiplier = -0.5f;
		public const string kLayerName = "Walls";
		
		private IWallListener _listener;
		protected IWallDataSource _dataSource;
		private IWallDecoDataSource _decoDataSource;
		
		private WallMessage _wallMessage;

		private int _tileId;
		
		private Vector3 _position;
		
		#region Properties

		public int TileId 
		{
			get
			{
				return _tileId;
			}
		}

		public WallOrientation Orientation 
		{
			get
			{
				// Exactly 0 degrees of local y rotation means X; any other angle, such as 90 or
				// 180, gives Z.
				if ( this.gameObject.transform.localRotation.eulerAngles.y == 0)
				{
					return WallOrientation.X;
				}
				else
				{
					return WallOrientation.Z;
				}
			}
		}

		#endregion

		#region Instance methods
		
		public void InitWithData(WallMessage wallMessage, 
								 Vector3 inPosition, 
								 Quaternion rotation,
		                         int itemId, 
		                         IWallListener listener,
		                         IWallDataSource dataSource,
		                         IWallDecoDataSource decoDataSource )
		{
			_tileId = itemId;
			_wallMessage = wallMessage;
			// Keeps the unshifted local position, so a replacement block built from it applies the
			// back offset only once.
			_position = inPosition;
			
			gameObject.transform.localPosition = _position;
			gameObject.transform.localRotation = rotation;
			this.name = string.Format("Wall x:{0} z:{1}",_wallMessage.ServerX, _wallMessage.ServerZ);

			// Adjust z index: 
			gameObject.transform.position += gameObject.transform.forward * kWallOffsetMultiplier;

			gameObject.layer = LayerMask.NameToLayer( kLayerName );

			_listener = listener;
			_dataSource = dataSource;
			_decoDataSource = decoDataSource;
		}		
		
		#endregion

		#region Public access
		
		void Awake()
		{
			// Shared
			var tappableObject = gameObject.GetOrAddComponent<TappableObject>();
			tappableObject.listener = gameObject;

			// Deselects when tapped outside object
			gameObject.GetOrAddComponent<DeselectionTrigger>();
		}

		public void DestroyBlock()
		{
			GameObject.Destroy( gameObject );
		}
		
		public virtual bool WallEditModeOnObjectTapEnded( TappableObject tapObject )
		{
			var selectedTileId = WallEditMode.tileId;
			
			// A refused swap leaves the tile untouched and returns false.
			if (!_dataSource.CanSwitchWallTile( selectedTileId, _tileId ))
			{
				return false;
			}
			
			this.SwitchWallTile( selectedTileId, _dataSource.GetItemInstantiator() );
			return true;
		}

		public void SwitchWallTile( int tileId, ItemInstantiator instantiator = null )
		{
			if (instantiator == null) 
			{
				instantiator = gameObject.GetOrAddComponent<ItemInstantiator>();
			}

			// The message is updated before the new object exists, and the replacement is
			// initialised with this same message instance.
			_wallMessage.itemId = tileId;

			instantiator.InstantiateItem( tileId, newObject => 
			      {
				newObject.transform.SetParent( this.transform.parent, false );
				var newBlock = newObject.GetOrAddComponent<WallBlock>();

				newBlock.InitWithData( 
					_wallMessage, 
					this._position,
					gameObject.transform.localRotation,
					tileId, 
					_listener, 
					_dataSource, 
					_decoDataSource );

				if (_listener != null) {
					// This block isn't destroyed here; the listener receives both the old and the
					// new block.
					_listener.WallTileSwitched( this, newBlock );
				}
				return;
			} );
		}
		
		public WallDecoBlock decorBlock;
		
		public bool HasDecoration()
		{
			return decorBlock != null;
		}

		public WallDecoBlock GetDecoration()
		{
			return decorBlock;
		}
		
		public void RemoveDecoration( bool destroy = true)
		{
			if ( decorBlock != null )
			{
				// Decoration components are told before the link is cut, while decorBlock still
				// points at them.
				var decoComponents = decorBlock.GetComponents<IWallDecoration>();
				
				foreach(var decoComponent in decoComponents)
				{
					decoComponent.OnDeparentDecoration( this );
				}
				
				// AddDecoration passes false when it moves a decoration from another wall, so the
				// decoration survives.
				if (destroy)
				{
					decorBlock.DestroyBlock();
				}
				
				// Kept because decorBlock is cleared before the listener is notified.
				var removedBlock = decorBlock;
				
				decorBlock.SetWall( null );
				decorBlock = null;

				_wallMessage.decoration = null;

				_listener.WallDecoRemoved( removedBlock );
			}
		}

		public void AddDecoration( WallDecoBlock inDecorBlock )
		{
			if (decorBlock != null && decorBlock != inDecorBlock) 
			{
				RemoveDecoration();
			}

			// Detaches the decoration from its current wall without destroying it; if that wall is
			// this one, WallDecoRemoved fires before the decoration is re-added.
			if ( inDecorBlock.Wall != null )
			{
				inDecorBlock.Wall.RemoveDecoration( false );
			}
			
			inDecorBlock.gameObject.transform.parent = this.gameObject.transform;
			inDecorBlock.gameObject.transform.localPosition = Vector3.zero;
			inDecorBlock.gameObject.transform.localRotation = Quaternion.identity;

			inDecorBlock.SetWall( this );

			// Shifts the decoration along local x by its size: size.x 3 on an X wall gives 1, and
			// size.y 2 on a Z wall gives -0.5.
			float offset = 0;
			if (Orientation == WallOrientation.Z)
			{
				offset = (1 - inDecorBlock.Size.y) / 2f;
			} 
			else 
			{
				offset = (inDecorBlock.Size.x - 1) / 2f;
			}

			inDecorBlock.gameObject.transform.localPosition = new Vector3(offset, 0, 0);
			decorBlock = inDecorBlock;

			var decoComponents = decorBlock.GetComponents<IWallDecoration>();
			
			foreach(var decoComponent in decoComponents)
			{
				decoComponent.OnParentDecoration( this );
			}
			
			_wallMessage.decoration = decorBlock.WallDecorationMessage;
			_listener.WallDecoAdded( decorBlock );
		}

		#endregion
	}
}
