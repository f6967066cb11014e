/*
 * Declares storage and lookup of columnset definitions for items of type T. It returns properties,
 * restrictions, user views and all definitions, saves one definition, and finds a definition
 * either by full name or by a pair of strings.
 */
using System.Collections.Generic;
using Pridavex.VSA2.Commons.Views;
using Pridavex.VSA2.Model.Context;

namespace Pridavex.VSA2.Web.Controllers.ItemContext
{
    public interface IColumnsetRepository<T>
    {
        ICollection<ColumnsetProperty<T>> GetProperties();
        ICollection<ColumnsetRestriction<T>> GetRestrictions();
        ICollection<ColumnsetDefinition> GetUserViews();
        void Save(ColumnsetDefinition toSave);
        ICollection<ColumnsetDefinition> FindAll();
        ColumnsetDefinition GetByFullName(string name);
        ColumnsetDefinition GetByName(string s, string name);
    }
}
