/*
 * Tests the three repositories against a real SQLite database held in memory. xUnit creates a new
 * instance of the class for every test, so each test has its own connection and therefore starts
 * with an empty database. The tests cover menu lookup, finding a user's open order until it is
 * finished, finding lines by order and pizza, and the per-order totals that UpdateSum writes.
 */
using System.Linq;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using PizzeriaApp1.DataLayer;
using PizzeriaApp1.DomainClass;
using PizzeriaApp1.Services.Services;
using Xunit;

namespace PizzeriaApp1.Tests
{
    public class RepositoryTests
    {
        /// <summary>
        /// An in-memory SQLite database exists only while its connection is open, so every context
        /// in a test must share this one connection.
        /// </summary>
        private readonly SqliteConnection _connection = new SqliteConnection("DataSource=:memory:");

        /// <summary>
        /// Gives a new context over the shared connection, with the schema created on first use.
        /// </summary>
        private PizzeriaDbContext NewDb()
        {
            _connection.Open();
            var db = new PizzeriaDbContext(new DbContextOptionsBuilder<PizzeriaDbContext>().UseSqlite(_connection).Options);
            db.Database.EnsureCreated();
            return db;
        }

        [Fact]
        public void Menu_ListsPizzasAndFindsOneById()
        {
            var db = NewDb();
            db.pizzas.AddRange(new Pizza { PizzaId = 1 }, new Pizza { PizzaId = 2 });
            db.SaveChanges();
            var repository = new PizzaRepository(db);

            Assert.Equal(new[] { 1, 2 }, repository.GetAllPizzas().Select(p => p.PizzaId));
            Assert.Equal(2, repository.GetPizzaById(2).PizzaId);
            // An id with no pizza yields null rather than an exception.
            Assert.Null(repository.GetPizzaById(3));
        }

        [Fact]
        public void Orders_OpenOrderIsFoundUntilFinalThenDeleted()
        {
            var repository = new OrderRepository(NewDb());
            var order = new Order { UserId = "ann" };
            repository.InsertOrder(order);
            repository.Save();

            // Same, not Equal: the repository hands back the very instance the context is
            // tracking.
            Assert.Same(order, repository.OrderExists("ann"));
            Assert.Null(repository.OrderExists("bob"));

            order.IsFinaly = true;
            repository.UpdateOrder(order);
            repository.Save();
            // Once the order is finished it no longer counts as open, but GetOrderById below still
            // finds it.
            Assert.Null(repository.OrderExists("ann"));
            Assert.Same(order, repository.GetOrderById(order.OrderId));

            repository.DeleteOrder(order.OrderId);
            repository.Save();
            Assert.Empty(repository.GetAllOrders());
        }

        [Fact]
        public void OrderLines_FoundByOrderAndPizza_UpdatedAndDeleted()
        {
            var repository = new OrderDetailDetailRepository(NewDb());
            var line = new OrderDetail { OrderId = 1, PizzaId = 2, Count = 1 };
            repository.InsertOrderDetail(new OrderDetail { OrderId = 1, PizzaId = 1 });
            repository.InsertOrderDetail(line);
            repository.InsertOrderDetail(new OrderDetail { OrderId = 2, PizzaId = 2 });
            repository.Save();

            // Lines are matched on both keys. The pair (2, 1) below matches neither seeded line,
            // because order 1 has pizza 1 and order 2 has pizza 2.
            Assert.Same(line, repository.OrderDetailExists(1, 2));
            Assert.Null(repository.OrderDetailExists(2, 1));
            // Only order 1's two lines come back, so the line for order 2 is excluded.
            Assert.Equal(new[] { 1, 2 }, repository.FindOrder(1).Select(d => d.PizzaId));

            line.Count = 3;
            repository.UpdateOrderDetail(line);
            repository.Save();
            Assert.Equal(3, repository.GetOrderDetailById(line.OrderDetailId).Count);

            repository.DeleteOrderDetail(line.OrderDetailId);
            repository.Save();
            Assert.Null(repository.OrderDetailExists(1, 2));
            // Deleting one of the three seeded lines leaves two.
            Assert.Equal(2, repository.GetAllOrderDetails().Count);
        }

        [Fact]
        public void UpdateSum_StoresTheSumsOfThatOrdersLinesOnly()
        {
            var db = NewDb();
            var order = new Order { UserId = "ann" };
            var other = new Order { UserId = "bob" };
            db.orders.AddRange(order, other);
            // Saving first gives both orders their generated OrderIds, which the lines below need.
            db.SaveChanges();
            // The other order's line carries large values, so it would inflate the totals if
            // UpdateSum did not filter by order.
            db.orderDetails.AddRange(
                new OrderDetail { OrderId = order.OrderId, PizzaId = 1, Count = 2, PriceInDollar = 10.50m, PriceInEuro = 9.75m },
                new OrderDetail { OrderId = order.OrderId, PizzaId = 2, Count = 1, PriceInDollar = 8m, PriceInEuro = 7.25m },
                new OrderDetail { OrderId = other.OrderId, PizzaId = 1, Count = 5, PriceInDollar = 100m, PriceInEuro = 90m });
            db.SaveChanges();

            new OrderDetailDetailRepository(db).UpdateSum(order.OrderId);

            // A second, fresh context tracks nothing yet, so Find has to query the database, which
            // proves that UpdateSum saved its totals.
            var stored = NewDb().orders.Find(order.OrderId);
            // 2×10.50 + 1×8 = 29.00 dollars, and 2×9.75 + 7.25 = 26.75 euros.
            Assert.Equal(29.00m, stored.SumDollar);
            Assert.Equal(26.75m, stored.SumEuro);
        }
    }
}
