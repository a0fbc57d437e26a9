/*
 * A menu entry identified only by its numeric id.
 */
namespace PizzeriaApp1.DomainClass
{
    public class Pizza
    {
        public int PizzaId { get; set; }
    }
}
