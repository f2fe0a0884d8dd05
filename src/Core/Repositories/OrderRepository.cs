/*
 * Holds orders in one static list that is seeded with one order and shared by all repository
 * instances.
 */
using System.Collections.Generic;
using Fenmefen.Net.MiniHomeBroker.Core.Model;

namespace Fenmefen.Net.MiniHomeBroker.Core.Repositories
{
    public class OrderRepository
    {
        private static readonly List<Order> orders = new List<Order> {new Order(1, "MR", 10)};

        public Order[]  FetchAll()
        {
            // Returns a copy taken under the lock, so callers never iterate the live list while
            // Save adds to it.
            lock (orders) return orders.ToArray();
        }

        public void Save(Order order)
        {
            lock (orders) orders.Add(order);
        }
    }
}
