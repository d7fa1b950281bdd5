/*
 * Drives a board cell's construction phase. On Awake it loads the build timing and cost model for
 * the cell, gives the cell's Animator a fresh copy of a controller loaded from Resources, and
 * points every CellBuildingStateMachineBehaviour in it back at this component. Once the cell's
 * item has loaded, the model's remaining time picks one of two paths: set the Animator's
 * timer-finished flag to false, or finalize the cell straight away. Fertilizing spends favor
 * points, queues a change event and resets the stored time so the build counts as mature.
 * Subclasses can change the model, the controller name and the Animator setup through the virtual
 * hooks.
 */
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Currency;
using Belsavel.InputHandling;
using Belsavel.Items;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.CellBoard
{
	[RequireComponent( typeof( TappableObject ) )]
	[RequireComponent( typeof( Cell ) )]
	public class CellBuildingBehaviour : MonoBehaviour
	{
		protected Cell _cell;
		protected ICellBuildingModel _cellBuildingModel;

		[SerializeField]
		protected Animator _animator;

		private void Awake()
		{
			// The model must exist before the Animator setup, because state behaviours may read it
			// through the back-reference.
			_cell = gameObject.GetRequiredComponent<Cell>();

			var cellId = _cell.CellId;
			_cellBuildingModel = LoadBuildingModel( cellId );

			// The controller is instantiated so each cell gets its own copy and does not share one
			// loaded asset.
			_animator = gameObject.GetOrAddComponent<Animator>();
			_animator.runtimeAnimatorController =
				Instantiate( Resources.Load<RuntimeAnimatorController>( AnimatorControllerName ) );

			CellBuildingStateMachineBehaviour[] behaviours = _animator.GetBehaviours<CellBuildingStateMachineBehaviour>();
			foreach ( CellBuildingStateMachineBehaviour behaviour in behaviours )
			{
				behaviour.BuildingBehaviour = this;
			}

			// Subclass setup runs after the model and Animator exist, but before any
			// load-dependent state is chosen.
			HandleAwake();

			// If the item is still loading, the state choice waits for CellItemLoaded; otherwise
			// it runs now, so it happens exactly once either way.
			if ( _cell.item.IsLoadingItem )
			{
				_cell.item.CellItemLoaded += OnCellItemLoaded;
			}
			else
			{
				OnCellItemLoaded();
			}
		}

		private void OnDestroy()
		{
			_cell.item.CellItemLoaded -= OnCellItemLoaded;
			HandleOnDestroy();
		}

		protected virtual void HandleAwake()
		{
		}

		protected virtual void HandleOnDestroy()
		{
		}

		protected virtual void OnCellItemLoaded()
		{
			// Unsubscribes itself so that later reloads of the item do not pick a building state
			// again; this is harmless when it was called directly.
			_cell.item.CellItemLoaded -= OnCellItemLoaded;

			if ( CellBuildingModel.IsBuilding )
			{
				SetupBuildingState();
			}
			else
			{
				FinalizeBuilding();
			}

			// Set last, so the Animator only leaves its loading state after the timer flag has
			// been set or the cell has been finalized.
			_animator.SetBool( "BuildingLoadDone", true );
		}

		public ICellBuildingModel CellBuildingModel
		{
			get { return _cellBuildingModel; }
		}

		public string BuildingItemName
		{
			get { return CellBuildingModel.BuildingItemName; }
		}

		public string BuildingItemImageName
		{
			get { return CellBuildingModel.BuildingItemImageName; }
		}

		public long MatureTime
		{
			get { return CellBuildingModel.MatureTime; }
		}

		public long BuildStartTime
		{
			get { return CellBuildingModel.BuildStartTime; }
		}

		public long TimeLeft
		{
			get { return CellBuildingModel.TimeLeft; }
		}

		public long Maturity
		{
			get { return CellBuildingModel.Maturity; }
		}

		public long TimeElapsed
		{
			get { return CellBuildingModel.TimeElapsed; }
		}

		public int FertilizeCost
		{
			get { return CellBuildingModel.FertilizeCost; }
		}

		public bool FertilizeBuilding()
		{
			// Returns false with nothing spent when the model refuses, for example when the player
			// cannot afford it; on success the visuals jump to the finished state.
			if ( !CellBuildingModel.FertilizeBuilding() )
			{
				return false;
			}

			FinishBuildingTimer();
			return true;
		}

		public int FertilizeCurrencyMissing
		{
			get { return CellBuildingModel.FertilizeCurrencyMissing; }
		}

		public virtual void FinishBuildingTimer()
		{
			// The finished flag is set before the cell is refreshed and finalized.
			SetupFinishBuildingState();
			FinalizeBuilding();
		}

		protected virtual CellBuildingModel LoadBuildingModel( ulong cellId )
		{
			return new CellBuildingModel( cellId );
		}

		protected virtual string AnimatorControllerName
		{
			get { return "CellBuildingStateMachine"; }
		}

		protected virtual void SetupBuildingState()
		{
			_animator.SetBool( "BuildingTimerFinished", false );
		}

		protected virtual void SetupFinishBuildingState()
		{
			_animator.SetBool( "BuildingTimerFinished", true );
		}

		protected void FinalizeBuilding()
		{
			_cell.RefreshCellItem();
			_cell.FinalizeBuilding();
		}

		protected void CleanupStateMachine()
		{
			gameObject.RemoveComponent<AnimatorStateMachineAdapter>();
			gameObject.RemoveComponent<Animator>();
		}

		public int ItemId
		{
			get { return _cell.ItemId; }
		}
	}

	/// <summary>
	/// Reads one cell's timing from the shared board and its item definition from the item list.
	/// Times are compared with TimeUtils.Now, so every derived value changes as time passes.
	/// </summary>
	public class CellBuildingModel : ICellBuildingModel
	{
		protected ICellMessage _cellMessage;
		protected ICellBoardItemMessage _itemMessage;


		public CellBuildingModel( ulong cellId )
		{
			_cellMessage = SharedBoard.Instance.GetCellById( cellId );
			_itemMessage = CellBoardItemList.Instance.LoadById( _cellMessage.BaseCell.itemId );
		}

		public ICellMessage CellMessage
		{
			get { return _cellMessage; }
		}

		public ICellBoardItemMessage ItemMessage
		{
			get { return _itemMessage; }
		}

		public string BuildingItemName
		{
			get { return ItemMessage.BaseItem.name; }
		}

		public string BuildingItemImageName
		{
			get { return ItemMessage.CellBoardItem.thumbnail; }
		}

		public long MatureTime
		{
			// The cell's startTime field is treated here as the moment the build matures.
			get { return CellMessage.BaseCell.startTime; }
		}

		public long BuildStartTime
		{
			// Example: with buildMaturity 3600 and a stored time of Now+1200, TimeLeft is 1200,
			// BuildStartTime is Now-2400 and TimeElapsed is 2400.
			get { return MatureTime - Maturity; }
		}

		public long TimeLeft
		{
			get { return MatureTime - TimeUtils.Now; }
		}

		public long Maturity
		{
			get { return ItemMessage.CellBoardItem.buildMaturity; }
		}

		public long TimeElapsed
		{
			get { return TimeUtils.Now - BuildStartTime; }
		}

		public virtual int FertilizeCost
		{
			get
			{
				int baseCost = ItemMessage.CellBoardItem.buildFertilizeCost;
				// A base cost of zero or less is returned unchanged; a positive one is scaled
				// through the currency converter using the total maturity and the time left, with
				// both cast to int.
				if ( baseCost > 0 )
				{
					baseCost = CurrencyConverterFactory.GetFactory().
						ProratedFertilizeCost((int)Maturity, baseCost , (int)TimeLeft , 1 );
				}

				return baseCost;
			}
		}

		public virtual bool FertilizeBuilding()
		{
			if ( !CanFertilizeBuilding() )
			{
				return false;
			}

			//Spend the currency
			CurrencyManager.Instance.SpendCurrency( FertilizeCost, CurrencyType.FAVORPOINTS );

			SendFertilizeChangeEvent();

			// Setting the stored time to Now makes TimeLeft zero, so IsBuilding becomes false.
			CellMessage.BaseCell.startTime = TimeUtils.Now;
			return true;
		}

		public bool IsBuilding
		{
			// Exactly at the maturity moment (TimeLeft 0) the build is already treated as
			// finished.
			get { return TimeLeft > 0; }
		}

		public int FertilizeCurrencyMissing
		{
			get { return CurrencyManager.Instance.CurrencyMissing( FertilizeCost, CurrencyType.FAVORPOINTS ); }
		}

		protected virtual bool CanFertilizeBuilding()
		{
			// Affordability is the only condition checked; subclasses override this to add more.
			if ( !CurrencyManager.Instance.CheckIfUserCanAfford( FertilizeCost, CurrencyType.FAVORPOINTS ) )
			{
				return false;
			}

			return true;
		}

		protected void SendFertilizeChangeEvent()
		{
			var event_ =
				new FertilizeBuildingChangeEventMessage( CellMessage.BaseCell.cellId, FertilizeCost );
			ChangeEventController.Instance.AddChangeEvent( event_ );
		}
	}
}
