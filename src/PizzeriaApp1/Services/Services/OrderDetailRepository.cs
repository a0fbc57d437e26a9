/*
 * Implements the order-line contract over an injected Entity Framework Core context. Insert,
 * update and delete only mark entities in the change tracker, so nothing reaches the database
 * until Save runs. UpdateSum saves at once, which also commits any other pending changes on that
 * context.
 */
using System.Collections.Generic;
using System.Linq;
using PizzeriaApp1.DataLayer;
using PizzeriaApp1.DomainClass;
using PizzeriaApp1.Services.Repositories;

namespace PizzeriaApp1.Services.Services
{
    public class OrderDetailDetailRepository : IOrderDetailRepository
    {
        private PizzeriaDbContext _db;
        public OrderDetailDetailRepository(PizzeriaDbContext db)
        {
            _db = db;
        }

        public void DeleteOrderDetail(OrderDetail orderDetail)
        {
            // Setting the state attaches a detached entity, and the row is removed on the next
            // SaveChanges.
            _db.Entry(orderDetail).State = Microsoft.EntityFrameworkCore.EntityState.Deleted;
        }

        public void DeleteOrderDetail(int orderDetailId)
        {
            var orderDetail = GetOrderDetailById(orderDetailId);
            DeleteOrderDetail(orderDetail);
        }

        public List<OrderDetail> FindOrder(int orderId)
        {
            return _db.orderDetails.Where(d => d.OrderId == orderId).ToList();
        }

        public List<OrderDetail> GetAllOrderDetails()
        {
            return _db.orderDetails.ToList();
        }

        public OrderDetail GetOrderDetailById(int orderDetailId)
        {
            return _db.orderDetails.Find(orderDetailId);
        }

        public void InsertOrderDetail(OrderDetail orderDetail)
        {
            _db.orderDetails.Add(orderDetail);
        }

        public OrderDetail OrderDetailExists(int orderId, int pizzaId)
        {
            // Returns null when the order has no line for this pizza, and throws if several lines
            // match.
            return _db.orderDetails.SingleOrDefault(p=> p.OrderId == orderId && p.PizzaId == pizzaId);
        }

        public void Save()
        {
            _db.SaveChanges();
        }

        public void UpdateOrderDetail(OrderDetail orderDetail)
        {
            _db.Entry(orderDetail).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
        }

        public void UpdateSum(int orderId)
        {
            var order = _db.orders.Find(orderId);
            // Each total sums Count times unit price over rows already in the database, so unsaved
            // lines are left out; lines of 2 at 5 and 1 at 8 give 18.
            order.SumDollar = _db.orderDetails.Where(d=>d.OrderId == order.OrderId).Select(d=> d.Count * d.PriceInDollar).Sum();
            order.SumEuro = _db.orderDetails.Where(d => d.OrderId == order.OrderId).Select(d => d.Count * d.PriceInEuro).Sum();
            _db.Update(order);
            _db.SaveChanges();
        }
    }
}
