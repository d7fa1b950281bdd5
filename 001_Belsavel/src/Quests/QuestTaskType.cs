/*
 * Value-like class that wraps an integer task-type code, with named instances for the known codes.
 * Equality and hashing both use the integer, so a QuestTaskType built from a message code, such as
 * new QuestTaskType(241), equals QuestTaskHarvestCraft. Such an instance also finds the same entry
 * when used as a dictionary key, which the registry and the factory rely on.
 */
namespace Belsavel.Quests
{
	public class QuestTaskType
	{
		/// <summary>
		/// Code 0, the type that NotImplementedQuestTask returns.
		/// </summary>
		public static readonly QuestTaskType QuestTaskNone                  = new QuestTaskType(0);

		public static readonly QuestTaskType QuestTaskItemGain              = new QuestTaskType(10);
		public static readonly QuestTaskType QuestTaskItemHave              = new QuestTaskType(11);
		public static readonly QuestTaskType QuestTaskItemPlace             = new QuestTaskType(12);
		public static readonly QuestTaskType QuestTaskItemUpgrade           = new QuestTaskType(13);
		public static readonly QuestTaskType QuestTaskOnBoardCompleteItemHave = new QuestTaskType(14);
		public static readonly QuestTaskType QuestTaskItemHaveOnce = new QuestTaskType(19);

		public static readonly QuestTaskType QuestTaskGiftSend              = new QuestTaskType(50);
		public static readonly QuestTaskType QuestTaskGiftReceive           = new QuestTaskType(51);

		public static readonly QuestTaskType QuestTaskUserFBConnect         = new QuestTaskType(62);

		public static readonly QuestTaskType QuestTaskExpandBlock           = new QuestTaskType(81);
		public static readonly QuestTaskType QuestTaskExpandHave            = new QuestTaskType(82);
		public static readonly QuestTaskType QuestTaskExpandOwn             = new QuestTaskType(83);

		public static readonly QuestTaskType QuestTaskSpendCoins            = new QuestTaskType(100);
		public static readonly QuestTaskType QuestTaskSpendInventoryItems   = new QuestTaskType(102);

		public static readonly QuestTaskType QuestTaskInstallBinary = new QuestTaskType(150);
		public static readonly QuestTaskType QuestTaskLevelUpBinary = new QuestTaskType(151);
		public static readonly QuestTaskType QuestTaskLoginBinary = new QuestTaskType(152);
		public static readonly QuestTaskType QuestTaskReachIslandBinary = new QuestTaskType(153);

		public static readonly QuestTaskType QuestTaskCompletePuzzleLevelWithRating = new QuestTaskType(224);
		public static readonly QuestTaskType QuestTaskPlayAnyLevel          = new QuestTaskType(225);

		public static readonly QuestTaskType QuestTaskStartCraft            = new QuestTaskType(240);
		public static readonly QuestTaskType QuestTaskHarvestCraft          = new QuestTaskType(241);

		public static readonly QuestTaskType QuestTaskSubmitOrder           = new QuestTaskType(424);

		public static readonly QuestTaskType QuestTaskEarnCoins             = new QuestTaskType(571);

		public static readonly QuestTaskType QuestTaskDestroyTiles = new QuestTaskType (960);
		public static readonly QuestTaskType QuestTaskDestroyTilesSingleMove = new QuestTaskType (961);
		public static readonly QuestTaskType QuestTaskDestroyTilesAndWin = new QuestTaskType (962);

		public static readonly QuestTaskType QuestTaskHaveStarsOnWorld = new QuestTaskType (966);

        public static readonly QuestTaskType QuestTaskCollectBabies = new QuestTaskType(967);

		public static readonly QuestTaskType QuestTaskHarvestGlobalCraftProduct          = new QuestTaskType(1205);
		
		/// <summary>
		/// The only state: it is assigned in the constructor and read by equality, hashing and
		/// GetIntValue.
		/// </summary>
		protected int _internalValue;

		public QuestTaskType(int value)
		{
			this._internalValue = value;
		}

		public override bool Equals(System.Object rhs)
		{
			// A matching reference short-circuits to true and a null argument is unequal;
			// otherwise the codes decide, so two separate instances with code 424 are equal.
			if(object.ReferenceEquals(this,rhs)) {
				return true;
			}

			if(rhs == null) {
				return false;
			}

			return this._internalValue == ((QuestTaskType)rhs)._internalValue;
		}

		public override int GetHashCode ()
		{
			// Returning the code itself keeps equal instances in the same hash bucket, as
			// dictionary keys require.
			return _internalValue;
		}

		/// <summary>
		/// Returns the raw code, for example 571 for QuestTaskEarnCoins.
		/// </summary>
		public int GetIntValue()
		{
			return this._internalValue;
		}

		/// <summary>
		/// Gives value equality rather than reference equality by delegating to Equals on the left
		/// operand.
		/// </summary>
		public static bool operator ==(QuestTaskType lhs, QuestTaskType rhs) {
			return lhs.Equals(rhs);
		}

		public static bool operator !=(QuestTaskType lhs, QuestTaskType rhs) {
			// Defined as the negation of ==, so the two operators always agree.
			return !(lhs == rhs);
		}
	}
}
