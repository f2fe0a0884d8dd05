/*
 * Immutable quote: id, symbol and price are fixed in the constructor and exposed only through
 * getters, so every price change needs a new instance.
 */
namespace Fenmefen.Net.MiniHomeBroker.Core.Model
{
    public class Quote
    {
        private readonly int id;
        private readonly string stockSymbol;
        private readonly int price;

        public Quote(int id, string stockSymbol, int price)
        {
            this.id = id;
            this.stockSymbol = stockSymbol;
            this.price = price;
        }

        public int Id
        {
            get { return id; }
        }

        public string StockSymbol
        {
            get { return stockSymbol; }
        }

        public int Price
        {
            get { return price; }
        }
    }
}
