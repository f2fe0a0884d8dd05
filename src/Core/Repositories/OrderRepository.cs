using Fenmefen.Net.MiniHomeBroker.Core.Model;

namespace Fenmefen.Net.MiniHomeBroker.Core.Repositories
{
    public class OrderRepository
    {
        /// <summary>
        /// Always returns one fixed order; saved orders are never returned.
        /// </summary>
        public Order[]  FetchAll()
        {
            return new Order[] {new Order(1, "MR", 10)};
        }

        public void Save(Order order)
        {
        }
    }
}
