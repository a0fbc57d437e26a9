/*
 * One order line: which order and pizza, how many, and unit prices in dollars and euros.
 */
namespace PizzeriaApp1.DomainClass
{
    public class OrderDetail
    {
        public int OrderDetailId { get; set; }
        public int OrderId { get; set; }
        public int PizzaId { get; set; }
        public int Count { get; set; }
        public decimal PriceInDollar { get; set; }
        public decimal PriceInEuro { get; set; }
    }
}
