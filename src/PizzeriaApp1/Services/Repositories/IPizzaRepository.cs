/*
 * Declares read-only pizza lookups, plus Save to commit tracked context changes.
 */
using System.Collections.Generic;
using PizzeriaApp1.DomainClass;

namespace PizzeriaApp1.Services.Repositories
{
    public interface IPizzaRepository
    {
        List<Pizza> GetAllPizzas();
        Pizza GetPizzaById(int pizzaId);
        void Save();
    }
}
