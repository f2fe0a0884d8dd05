/*
 * Mutable order record. The parameterless constructor and setters let the order controller's data
 * binder fill it from request fields, and the three-argument constructor seeds stored orders.
 */
namespace Fenmefen.Net.MiniHomeBroker.Core.Model
{
    public class Order
    {
        private int id;
        private string stockSymbol;
        private int price;

        public Order()
        {
        }

        public Order(int id, string stockSymbol, int price)
        {
            this.id = id;
            this.stockSymbol = stockSymbol;
            this.price = price;
        }

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public string StockSymbol
        {
            get { return stockSymbol; }
            set { stockSymbol = value; }
        }

        public int Price
        {
            get{return price; }
            set { price = value; }
        }
    }
}
