/*
 * Contract for getting, listing, deleting and saving dashboards keyed by Guid; SaveOrUpdate
 * returns a Dashboard rather than void.
 */
using Pridavex.VSA2.Model.Dashboards;
using System;
using System.Collections.Generic;

namespace Pridavex.VSA2.AppServices.Repositories
{
    public interface IDashboardRepository
    {
        Dashboard Get(Guid id);
        IEnumerable<Dashboard> GetAll();
        Dashboard SaveOrUpdate(Dashboard dashboard);
        void Delete(Guid id);
    }
}
