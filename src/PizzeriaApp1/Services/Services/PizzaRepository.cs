/*
 * Reads pizzas from an injected Entity Framework Core context; Save commits whatever that context
 * tracks.
 */
using System.Collections.Generic;
using System.Linq;
using PizzeriaApp1.DataLayer;
using PizzeriaApp1.DomainClass;
using PizzeriaApp1.Services.Repositories;

namespace PizzeriaApp1.Services.Services
{
    public class PizzaRepository : IPizzaRepository
    {
        private PizzeriaDbContext _db;
        public PizzaRepository(PizzeriaDbContext db)
        {
            _db = db;
        }

        public List<Pizza> GetAllPizzas()
        {
            return _db.pizzas.ToList();
        }

        public Pizza GetPizzaById(int pizzaId)
        {
            // Find returns an already tracked instance without a query, otherwise queries by key,
            // and gives null when nothing matches.
            return _db.pizzas.Find(pizzaId);
        }

        public void Save()
        {
            _db.SaveChanges();
        }
    }
}
