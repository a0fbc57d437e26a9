/*
 * Runs an end-to-end demo against a SQLite file. It rebuilds the database and seeds three pizzas,
 * then takes the pizza, order and order-line repositories through one order's life, printing each
 * result. All three repositories share one context, so rows saved through one are visible to the
 * next. The order object fetched back is later changed in place and saved again.
 */
using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using PizzeriaApp1.DataLayer;
using PizzeriaApp1.DomainClass;
using PizzeriaApp1.Services.Services;

namespace PizzeriaApp1.Example
{
    public static class Program
    {
        public static void Main()
        {
            var options = new DbContextOptionsBuilder<PizzeriaDbContext>().UseSqlite("Data Source=pizzeria.db").Options;
            using var db = new PizzeriaDbContext(options);
            // Dropping the old file matters because the pizzas are seeded with fixed ids 1 to 3,
            // and a second run would otherwise try to insert duplicate keys.
            db.Database.EnsureDeleted();
            db.Database.EnsureCreated();
            db.pizzas.AddRange(new Pizza { PizzaId = 1 }, new Pizza { PizzaId = 2 }, new Pizza { PizzaId = 3 });
            db.SaveChanges();

            var pizzas = new PizzaRepository(db);
            Console.WriteLine("Menu: pizzas " + string.Join(", ", pizzas.GetAllPizzas().Select(p => p.PizzaId)));

            var orders = new OrderRepository(db);
            orders.InsertOrder(new Order { UserId = "user-1" });
            orders.Save();
            // The order is read back by user so the program has the database-assigned OrderId to
            // put on the order lines.
            var order = orders.OrderExists("user-1");
            Console.WriteLine($"Open order {order.OrderId} for user-1");

            var lines = new OrderDetailDetailRepository(db);
            lines.InsertOrderDetail(new OrderDetail { OrderId = order.OrderId, PizzaId = 1, Count = 2, PriceInDollar = 12.50m, PriceInEuro = 11.60m });
            lines.InsertOrderDetail(new OrderDetail { OrderId = order.OrderId, PizzaId = 3, Count = 1, PriceInDollar = 9.00m, PriceInEuro = 8.35m });
            lines.Save();
            var line = lines.OrderDetailExists(order.OrderId, 3);
            Console.WriteLine($"Line for pizza 3: {line.Count} x ${line.PriceInDollar}");
            // By the rule the tests check (count times unit price, summed over this order's
            // lines), the totals here are 2×12.50 + 9.00 = 34.00 dollars and 2×11.60 + 8.35 =
            // 31.55 euros.
            lines.UpdateSum(order.OrderId);
            Console.WriteLine($"Total: ${order.SumDollar:0.00} / {order.SumEuro:0.00} EUR");

            order.IsFinaly = true;
            orders.UpdateOrder(order);
            orders.Save();
            // A finished order no longer counts as the user's open order, so this prints "none".
            Console.WriteLine("Open order for user-1 after finishing: " + (orders.OrderExists("user-1") == null ? "none" : "still open"));
        }
    }
}
