/*
 * Serves quote refreshes: each GetQuotesUpdate call puts three quotes, all shifted by one shared
 * random offset, in the property bag for a view that can use Json.
 */
using Castle.Monorail.JSONSupport;
using Castle.MonoRail.Framework;
using Fenmefen.Net.MiniHomeBroker.Core.Repositories;

namespace Fenmefen.Net.MiniHomeBroker.Controllers
{
    /// <summary>
    /// Routes this controller as "Quote".
    /// </summary>
    [ControllerDetails("Quote")]
    [Helper(typeof(JSONHelper), "Json")]
    public class QuoteController : SmartDispatcherController
    {
        private QuoteRepository quoteRepository = new QuoteRepository();

        public void GetQuotesUpdate()
        {
            PropertyBag["quotes"] = quoteRepository.FetchUpdates();
        }
    }
}
