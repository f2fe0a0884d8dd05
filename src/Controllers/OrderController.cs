/*
 * Binds an order from request fields prefixed with order, stores it, and renders the
 * UpdateOrderReport view, which can use the JSON helper as Json.
 */
using Castle.Monorail.JSONSupport;
using Castle.MonoRail.Framework;
using Fenmefen.Net.MiniHomeBroker.Core.Model;
using Fenmefen.Net.MiniHomeBroker.Core.Repositories;

namespace Fenmefen.Net.MiniHomeBroker.Controllers
{
    [Helper(typeof(JSONHelper), "Json")]
    public class OrderController : SmartDispatcherController
    {
        private OrderRepository orderRepository;

        public OrderController()
        {
            orderRepository = new OrderRepository();
        }

        public void SendOrder([DataBind("order")] Order order, string pwd)
        {
            // The repository list is static, so this order also appears on later home page visits.
            orderRepository.Save(order);
            PropertyBag["order"] = order;
            RenderView("UpdateOrderReport");
        }

    }
}
