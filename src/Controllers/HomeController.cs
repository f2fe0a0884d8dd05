/*
 * Builds the home page: puts the current time, all stored orders and the fixed quote list in the
 * property bag, and shows exceptions through the generalerror rescue view.
 */
using System;
using Castle.MonoRail.Framework;
using Fenmefen.Net.MiniHomeBroker.Core.Repositories;

namespace Fenmefen.Net.MiniHomeBroker.Controllers
{
    [Rescue("generalerror")]
    [Layout("default")]
	public class HomeController : Controller
	{
	    private OrderRepository orderRepository = new OrderRepository();
	    private QuoteRepository quoteRepository = new QuoteRepository();

	    public void Index()
		{
			PropertyBag["now"] = DateTime.Now;
            PropertyBag["orders"] = orderRepository.FetchAll();
            PropertyBag["quotes"] = quoteRepository.FetchAll();
		}
	}
}
