/*
 * Supplies three fixed quotes, or the same three shifted by one random offset for live updates.
 */
using System;
using Fenmefen.Net.MiniHomeBroker.Core.Model;

namespace Fenmefen.Net.MiniHomeBroker.Core.Repositories
{
    public class QuoteRepository
    {
        public Quote[] FetchAll()
        {
            return new Quote[]
                       {
                           new Quote(1, "CASTLE", 15),
                           new Quote(2, "STRONG", 18),
                           new Quote(3, "HOLD", 13)
                       };
        }

        public Quote[] FetchUpdates()
        {
            Random gen = new Random();
            // Next excludes its upper bound, so the offset runs from -5 to 4 and applies to every
            // quote; for example, -5 gives prices of 10, 13 and 8.
            int updateValue = gen.Next(-5, 5);
            return new Quote[]
                         {
                             new Quote(1, "CASTLE", 15 + updateValue),
                             new Quote(2, "STRONG", 18 + updateValue),
                             new Quote(3, "HOLD", 13 + updateValue)
                         };
        }
    }
}
