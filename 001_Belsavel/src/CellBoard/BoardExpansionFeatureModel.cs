/*
 * Data side of board expansions, read fresh on each access from the shared board, expansion list
 * and user singletons. User expansion records are stored in UserExpansions.data, keyed by
 * expansion id. AdjacentExpansions lists expansions that are enabled, can show a sign, are
 * unfinished, and touch one of the board's valid bounding rects. StartUserExpansion refuses any id
 * that already has a record, then runs the quest hook and raises OnExpansionStarted.
 * FinishUserExpansion only raises OnExpansionAdded, which BoardGround and BoardPathfinder listen
 * to in order to rebuild ground and resize the graph.
 */
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.Protobuf;
using Belsavel.Core.GameContext;
using Belsavel.Expansion;

namespace Belsavel.CellBoard
{
	public class BoardExpansionFeatureModel : IExpansionFeatureDatasource
	{
		/// <summary>
		/// Static and shared by every model instance. The empty starting handler means raising the
		/// event needs no null check.
		/// </summary>
		public static event ExpansionCallback OnExpansionAdded = (int aa) => {};
		public static event ExpansionCallback OnExpansionStarted = (int aa) => {};

		public delegate void ExpansionCallback (int expansionId);

		protected SharedBoard BoardModel                { get { return GameContextModel<BoardMessage, SharedBoard>.Instance; } }
		protected SharedExpansionList ExpansionListModel   { get { return GameContextModel<ExpansionDictionaryMessage, SharedExpansionList>.Instance; } }
		protected UserInfo UserModel                     { get { return GameContextModel<IUserInfoMessage, UserInfo>.Instance; } }
		protected IntRect BoundingRect                 { get { return BoardModel.BoundingRect; } }
		public UserExpansionDictionaryMessage UserExpansions { get { return BoardModel.UserExpansions; } }
		public GroundMessage Ground                { get { return BoardModel.Ground; } }

		public int NumUserExpansions ()
		{
			return UserExpansions.data.Count;
		}

		public UserExpansionMessage UserExpansion (int expansionId)
		{
			UserExpansionMessage expansion = null;
			if (UserExpansions != null && UserExpansions.data != null) {
				// Returns null when the user dictionary is missing, its data is missing, or the id
				// has no record.
				UserExpansions.data.TryGetValue(expansionId, out expansion);
			}
			return expansion;
		}

		public void AddUserExpansion (UserExpansionMessage expansion)
		{
			// Dictionary.Add throws if a record for this expansion id already exists.
			UserExpansions.data.Add(expansion.expansionId, expansion);
		}

		public List<IExpansionMessage> AdjacentExpansions ()
		{
			List<IExpansionMessage> adjacents = new List<IExpansionMessage>();
			foreach (IExpansionMessage expansion in ExpansionListModel.Expansions) {
				if (expansion.BaseExpansion.IsDisabled() ||
				    expansion.BaseExpansion.NeverHasSign())
					continue;
				
				UserExpansionMessage userExpansion = UserExpansion (expansion.BaseExpansion.expansionId);
				// A missing user record counts as unfinished, so expansions never started are also
				// offered as adjacent.
				if (UserExpansionNotFinished(userExpansion) &&
				    IsAdjacentExpansion (expansion)) {
					adjacents.Add (expansion);
				}
			}
			return adjacents;
		}

		/// <summary>
		/// A disabled or locked expansion is never adjacent. Otherwise the expansion is adjacent if
		/// its integer rect touches any valid bounding rect, and an empty list gives false.
		/// </summary>
		public virtual bool IsAdjacentExpansion (IExpansionMessage expansion)
		{
			if (expansion == null || expansion.BaseExpansion.IsDisabled () || expansion.BaseExpansion.IsLocked ()) {
				return false;
			}
			List<IntRect> boundRects = BoardModel.ValidBoundingRects;
			IntRect intRect = expansion.BaseExpansion.GetIntBoundingRect ();
			for (int i = 0; i < boundRects.Count; i++) {
				if (intRect.Adjacent (boundRects [i])) {
					return true;
				}
			}
			return false;
		}

		protected virtual bool UserExpansionNotFinished (UserExpansionMessage userExpansion)
		{
			return userExpansion == null || !userExpansion.IsComplete ();
		}

		/// <summary>
		/// Any existing record blocks a start, whatever state it is in.
		/// </summary>
		protected virtual bool CanStartUserExpansion (int expansionId)
		{
			// Already own expansion
			if (UserExpansions.data.ContainsKey (expansionId))
				return false;
			return true;
		}

		public virtual bool StartUserExpansion (int expansionId)
		{
			if (!CanStartUserExpansion (expansionId))
				return false;
			// The quest hook runs before listeners of OnExpansionStarted are told.
			BroadcastExpansionStartedForQuests (expansionId);
			OnExpansionStarted(expansionId);
			return true;
		}

		public virtual void FinishUserExpansion (int expansionId, int groundTileId)
		{
			OnExpansionAdded (expansionId);
		}
		
		/// <summary>
		/// Empty here, left for subclasses to override.
		/// </summary>
		protected virtual void BroadcastExpansionStartedForQuests (int expansionId)
		{
		}
	}
}
