// B6: scheduled item grants, orders (deliver, complete, discard, speed up) and crafting through their managers,
// which the game that uses the core supplies: here test subclasses of the abstract managers.
using System.Collections.Generic;
using System.Linq;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Protobuf;
using Belsavel.Crafting;
using Belsavel.Currency;
using Belsavel.GlobalCraftQueue;
using Belsavel.Items;
using Belsavel.Items.ChangeEvents;
using Belsavel.OrderBoard;
using Belsavel.OrderEntityComponentSystem;
using Xunit;

namespace Belsavel.Tests.CellBoard
{
    // The game's grant rules: every schedule has reached its thresholds 1 and 2.
    public class TestGrants : ScheduledItemGrantsManager<TestGrants>
    {
        /// <summary>
        /// This returns a new list for any schedule key, and the keys of the schedule data in the
        /// grant test are these threshold ids.
        /// </summary>
        protected override List<int> GetRecalculatedThresholdsToGrantForSchedule(string scheduleKey)
        {
            return new List<int> { 1, 2 };
        }
    }

    // The game's order: its message, delivery, maturity, discard and reward components.
    public class TestOrder : Order
    {
        /// <summary>
        /// The order's parts are built from its message: delivery and discard components, a
        /// maturity component timed by maturityDurationSeconds, and a rewards component configured
        /// from the message's item rewards. The tests read these components back by type.
        /// </summary>
        public TestOrder(OrderMessage message) : base(message)
        {
            AddComponent(new OrderDeliveryComponent());
            var maturity = new OrderMaturityComponent();
            maturity.maturityDuration = message.maturityDurationSeconds;
            AddComponent(maturity);
            AddComponent(new OrderDiscardComponent());
            var rewards = new OrderItemRewardsComponent();
            rewards.Configure(new OrderItemRewardsComponentMessage { itemRewards = message._itemRewards });
            AddComponent(rewards);
        }

        /// <summary>
        /// Both properties read what the constructor set up: the contained message and the rewards
        /// component.
        /// </summary>
        public override OrderMessage BaseOrder { get { return GetContainedObject(); } }
        public override ItemQuantity[] ItemRewards { get { return GetComponent<OrderItemRewardsComponent>().ItemRewards; } }
    }

    public class TestOrderFactory : IOrderFactory
    {
        /// <summary>
        /// The cast throws InvalidCastException for anything that is not an OrderMessage. The order
        /// test installs this factory with OrderFactory.SetOrderFactory before it boots.
        /// </summary>
        public IOrder MakeOrder(object orderMessage) { return new TestOrder((OrderMessage)orderMessage); }
    }

    /// <summary>
    /// These are closed generic types that the manager's type parameters need.
    /// </summary>
    public class TestActiveOrders : ActiveOrdersPerBoard<TestOrder> { }
    public class TestBufferedOrders : BufferedOrders<TestOrder> { }

    // The game's order manager: a speed-up is worth 10 coins, buying the missing items 1 coin apiece.
    public class TestOrderManager : OrderManager<TestOrder, TestActiveOrders, TestBufferedOrders, TestOrderManager>
    {
        /// <summary>
        /// This is the active-orders system the test adds to the manager, found by its type.
        /// </summary>
        public OrderManagerActiveOrdersPerBoardSystem<TestOrder, TestActiveOrders> Active
        {
            get { return GetSystem<OrderManagerActiveOrdersPerBoardSystem<TestOrder, TestActiveOrders>>(); }
        }

        /// <summary>
        /// These public wrappers expose the protected manager calls and pass null for each call's
        /// remaining arguments.
        /// </summary>
        public bool Deliver(TestOrder order) { return DeliverOrder(order, null); }
        public bool Complete(TestOrder order, string next, bool discard) { return CompleteOrder(order, next, discard, null); }
        public bool SpeedUp(TestOrder order) { return FertilizeCooldownOnOrder(order, null, null); }
        public bool BuyMissing(TestOrder order) { return BuyMissingItemsForOrder(order, null); }

        /// <summary>
        /// The base speed-up cost is 10, so order c's speed-up takes coins from 499 to 489.
        /// </summary>
        protected override int GetBaseFertilizeCostToSpeedUpCooldown() { return 10; }

        /// <summary>
        /// This sums, over the order's requirements, how many of each item storage lacks, clamped
        /// at 0 so that a surplus of one item never offsets another. Order a needs 2 beams with 1
        /// stored, giving 1, and buying it takes coins from 500 to 499.
        /// </summary>
        protected override int GetPartialCompleteFavorCost(TestOrder order)
        {
            return order.BaseOrder.ItemRequirements.Sum(r => System.Math.Max(0, r.quantity - BoardStorageManager.Instance.GetNumberInStorage(r.itemId)));
        }
    }

    public class OrderJobTests : BoardTestBase
    {
        private const int Beam = 500, Plank = 501;

        /// <summary>
        /// Beam and Plank go into the item dictionary here, before any test calls BootBoard, which
        /// hands the items to the item models.
        /// </summary>
        public OrderJobTests()
        {
            AddItem(Beam, 1, 1);
            AddItem(Plank, 1, 1);
        }

        /// <summary>
        /// Each order needs requiredBeams beams and rewards 3 planks, and its assigned time is set
        /// 10 seconds in the past.
        /// </summary>
        private static OrderMessage Order(string hash, int requiredBeams, int cooldown = 0)
        {
            return new OrderMessage
            {
                hash = hash, cooldownDurationSeconds = cooldown, assignedTime = TimeUtils.Now - 10,
                _itemRequirements = new[] { new ItemQuantityMessage(Beam, requiredBeams) },
                _itemRewards = new[] { new ItemQuantityMessage(Plank, 3) },
            };
        }

        [Fact]
        public void ScheduledItemsAreGrantedOnce()
        {
            // Both models are registered before the boot so the bootstrap response fills them, and
            // the grants manager is checked to exist before the data arrives.
            ItemGrantSchedules.Instance.InitGameContextModel(Context, "ItemGrantSchedules", Belsavel.Core.GameContext.CacheDataType.System);
            UserScheduledItemGrantList.Instance.InitGameContextModel(Context, "UserScheduledItemGrant", Belsavel.Core.GameContext.CacheDataType.User);
            Assert.NotNull(TestGrants.Instance);
            var schedule = new ItemGrantScheduleMessage();
            schedule.data[1] = new ItemGrantsAtThresholdMessage { thresholdValue = 5, itemsToGrant = new List<ItemQuantityMessage> { new ItemQuantityMessage(Beam, 2) } };
            schedule.data[2] = new ItemGrantsAtThresholdMessage { thresholdValue = 10, itemsToGrant = new List<ItemQuantityMessage> { new ItemQuantityMessage(Beam, 1), new ItemQuantityMessage(Plank, 4) } };
            var schedules = new ItemGrantSchedulesMessage();
            schedules.data["level"] = schedule;
            // The user was already given one of the planks of threshold 2.
            var granted = new UserScheduledItemGrantsMessage();
            granted.data["level"] = new UserScheduledItemGrantsPerScheduleMessage();
            granted.data["level"].data[2] = new UserScheduledItemGrantPerThresholdMessage { itemQuantities = new List<ItemQuantityMessage> { new ItemQuantityMessage(Plank, 1) } };
            GameData["ItemGrantSchedules"] = schedules;
            GameData["UserScheduledItemGrant"] = granted;

            BootBoard();

            // Threshold 1 grants 2 beams. Threshold 2 grants one beam and 4 planks, less the plank
            // already given. That makes 3 beams and 3 planks, and three grant events are expected.
            Assert.Equal(3, BoardStorageManager.Instance.GetNumberInStorage(Beam));
            Assert.Equal(3, BoardStorageManager.Instance.GetNumberInStorage(Plank));
            Assert.Equal(3, Queued<GrantScheduledItemChangeEventMessage>().Count);
            Assert.True(UserScheduledItemGrantList.Instance.HasThresholdBeenGranted("level", 2));
        }

        [Fact]
        public void OrdersAreDeliveredCompletedDiscardedAndSpedUp()
        {
            // The factory and the four systems are set up before the boot so that the active and
            // buffered orders in the bootstrap response load into them.
            OrderFactory.SetOrderFactory(new TestOrderFactory());
            TestOrderManager manager = TestOrderManager.Instance;
            manager.AddSystem(new OrderManagerActiveOrdersPerBoardSystem<TestOrder, TestActiveOrders>(), Context);
            manager.AddSystem(new OrderManagerBufferedOrdersSystem<TestOrder, TestBufferedOrders>(), Context);
            manager.AddSystem(new OrderManagerDeliverySystem(), Context);
            manager.AddSystem(new OrderManagerDiscardSystem(), Context);
            var active = new UserActiveOrdersPerBoardDictionaryMessage();
            active.data[1] = new ActiveOrdersDictionaryMessage();
            // Board 1 holds active order a, which needs 2 beams. Orders b and c wait in the
            // buffer, c with a 300-second cooldown, and the user owns 1 beam.
            active.data[1].data["a"] = Order("a", 2);
            var buffered = new UserBufferedOrdersMessage();
            buffered.BufferedOrders.Add(Order("b", 1));
            buffered.BufferedOrders.Add(Order("c", 1, cooldown: 300));
            GameData["ActiveOrdersPerBoard"] = active;
            GameData["BufferedOrders"] = buffered;
            BoardData.userItems.data[Beam] = new UserItemMessage(Beam, 1);

            BootBoard();

            TestOrder a = manager.Active.GetActiveOrder("a");
            Assert.False(manager.Deliver(a)); // one beam short
            // Buying the missing beam costs 1 coin (500 to 499). Delivery then takes both beams
            // and records a delivery start time.
            Assert.True(manager.BuyMissing(a));
            Assert.Equal(499, Coins);
            Assert.True(manager.Deliver(a));
            Assert.False(BoardStorageManager.Instance.HasItem(Beam));
            Assert.True(a.GetComponent<OrderDeliveryComponent>().HasOrderDeliveryStartedTime());

            // Completing a with b as the next order pays 3 planks, removes a and activates b,
            // whose predecessor was not discarded.
            Assert.True(manager.Complete(a, "b", false));
            Assert.Equal(3, BoardStorageManager.Instance.GetNumberInStorage(Plank));
            Assert.Null(manager.Active.GetActiveOrder("a"));
            TestOrder b = manager.Active.GetActiveOrder("b");
            Assert.False(b.GetComponent<OrderDiscardComponent>().PreviousOrderWasDiscarded);

            // An undelivered order completes only as a discard, which pays no reward, so planks
            // stay at 3 and c records that its predecessor was discarded.
            Assert.False(manager.Complete(b, "c", false)); // not delivered
            Assert.True(manager.Complete(b, "c", true));
            Assert.Equal(3, BoardStorageManager.Instance.GetNumberInStorage(Plank));
            TestOrder c = manager.Active.GetActiveOrder("c");
            Assert.True(c.GetComponent<OrderDiscardComponent>().PreviousOrderWasDiscarded);

            // Order c needs one beam. Even with it stored, delivery fails inside the 300-second
            // cooldown until the speed-up charges 10 coins, 499 to 489.
            BoardStorageManager.Instance.StoreBoardItem(Beam);
            Assert.False(manager.Deliver(c)); // cooling down
            Assert.True(manager.SpeedUp(c));
            Assert.Equal(489, Coins);
            Assert.True(manager.Deliver(c));
        }

        [Fact]
        public void CraftsSpeedUpCostIsProratedAndAGlobalCraftSpeedUpIsQueued()
        {
            BootBoard();
            // The speed-up cost is prorated over the 600-second maturity: 150 seconds gives 12 ×
            // 150 / 600 = 3, 900 seconds gives the full 12, and 0 gives 0. No currency cost is
            // set, so that cost reads as invalid.
            var craft = new CraftMessage { craftId = 7, maturity = 600, fertilizeCost = 12 };
            Assert.Equal(3, craft.GetFertilizeCost(150));
            Assert.Equal(12, craft.GetFertilizeCost(900));
            Assert.Equal(0, craft.GetFertilizeCost(0));
            Assert.False(craft.GetCurrencyCost().IsValid());

            // The factories are initialised first so that the added message is queued as a
            // FertilizeGlobalCraftChangeEvent wrapper. The last queued event is expected to be
            // that wrapper, with craft id 7 and a favor cost of 2.
            ChangeEventFactoryInit.Init();
            ChangeEvents.AddChangeEvent(new FertilizeGlobalCraftChangeEventMessage(3, 7, 0, 2));
            var queued = (FertilizeGlobalCraftChangeEvent)ChangeEvents.ChangeEvents.Last();
            Assert.Equal(7, queued.CraftId);
            Assert.Equal(2, Queued<FertilizeGlobalCraftChangeEventMessage>().Single().favorCost);
        }
    }
}
