/*
 * Declares the data-access contract for order lines: lookups by id, by order, or by order and
 * pizza together; staged inserts, updates and deletes that Save commits; and recalculation of an
 * order's totals.
 */
using System.Collections.Generic;
using PizzeriaApp1.DomainClass;


namespace PizzeriaApp1.Services.Repositories
{
    public interface IOrderDetailRepository
    {
        List<OrderDetail> GetAllOrderDetails();
        OrderDetail GetOrderDetailById(int orderDetailId);
        void InsertOrderDetail(OrderDetail orderDetail);
        void UpdateOrderDetail(OrderDetail orderDetail);
        void DeleteOrderDetail(OrderDetail orderDetail);
        void DeleteOrderDetail(int orderDetailId);
        void Save();
        OrderDetail OrderDetailExists(int orderId,int pizzaId);
        List<OrderDetail> FindOrder(int orderId);
        void UpdateSum(int orderId);
    }
}
