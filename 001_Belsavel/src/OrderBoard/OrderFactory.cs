
/*
 * Static entry point that forwards MakeOrder to a replaceable IOrderFactory, which starts as a
 * factory whose orders are always null.
 */
namespace Belsavel.OrderBoard
{
    public class OrderFactory
    {
        static IOrderFactory _instance = new NullOrderFactory();
        public static bool SetOrderFactory(IOrderFactory factory)
        {
            _instance = factory;
            // Passing null stores null and returns false.
            return (_instance != null);
        }

        public static IOrder MakeOrder(object orderMessage)
        {
            return _instance.MakeOrder(orderMessage);
        }
    }

    public class NullOrderFactory : IOrderFactory
    {
        public IOrder MakeOrder(object orderMessage)
        {
            return null;
        }
    }
}
