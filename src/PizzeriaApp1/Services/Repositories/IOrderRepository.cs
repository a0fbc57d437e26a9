/*
 * Declares the data-access contract for orders, with staged changes committed by Save and a lookup
 * of a user's open order by user id.
 */
using System;
using System.Collections.Generic;
using PizzeriaApp1.DomainClass;


namespace PizzeriaApp1.Services.Repositories
{
    public interface IOrderRepository
    {
        List<Order> GetAllOrders();
        Order GetOrderById(int orderId); 
        void InsertOrder(Order order);
        void UpdateOrder(Order order);
        void DeleteOrder(Order order);
        void DeleteOrder(int orderId);
        void Save();
        Order OrderExists(String id);
    }
}
