/*
 * EF Core context that exposes pizzas, orders and order lines as tables. The caller supplies the
 * options, such as the SQLite source.
 */
using Microsoft.EntityFrameworkCore;
using PizzeriaApp1.DomainClass;

namespace PizzeriaApp1.DataLayer
{
    public class PizzeriaDbContext : DbContext
    {
        public PizzeriaDbContext(DbContextOptions<PizzeriaDbContext> options) : base(options)
        {
        }

        public DbSet<Pizza> pizzas { get; set; }
        public DbSet<Order> orders { get; set; }
        public DbSet<OrderDetail> orderDetails { get; set; }
    }
}
