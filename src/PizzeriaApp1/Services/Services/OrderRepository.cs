/*
 * Implements the order contract over an injected Entity Framework Core context. Inserts, updates
 * and deletes are only marked in the change tracker and reach the database when Save calls
 * SaveChanges.
 */
using System.Collections.Generic;
using System.Linq;
using PizzeriaApp1.DataLayer;
using PizzeriaApp1.DomainClass;
using PizzeriaApp1.Services.Repositories;

namespace PizzeriaApp1.Services.Services
{
    public class OrderRepository : IOrderRepository
    {
        private PizzeriaDbContext _db;
        public OrderRepository(PizzeriaDbContext db)
        {
            _db = db;
        }

        public void DeleteOrder(Order order)
        {
            _db.Entry(order).State = Microsoft.EntityFrameworkCore.EntityState.Deleted;
        }

        public void DeleteOrder(int orderId)
        {
            var order = GetOrderById(orderId);
            DeleteOrder(order);
        }

        public List<Order> GetAllOrders()
        {
            return _db.orders.ToList();
        }

        public Order GetOrderById(int orderId)
        {
            return  _db.orders.Find(orderId);
        }

        public void InsertOrder(Order order)
        {
            _db.orders.Add(order);
        }

        public Order OrderExists(string id)
        {
            // Finds the user's order whose IsFinaly flag is false, returning null when there is
            // none and throwing if the user has more than one such order.
            return _db.orders.SingleOrDefault(p => p.UserId == id && p.IsFinaly==false);
        }

        public void Save()
        {
            _db.SaveChanges();
        }

        public void UpdateOrder(Order order)
        {
            // Modified state marks every property for update, not just the changed ones.
            _db.Entry(order).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
        }
    }
}
