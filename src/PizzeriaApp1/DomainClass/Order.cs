/*
 * A customer's order: who owns it, whether it is finished, and stored totals in both currencies.
 */
namespace PizzeriaApp1.DomainClass
{
    public class Order
    {
        public int OrderId { get; set; }
        public string UserId { get; set; }
        public bool IsFinaly { get; set; }
        public decimal SumDollar { get; set; }
        public decimal SumEuro { get; set; }
    }
}
