/*
 * Declares lookup of dashboard part definitions, either all of them or one by reference id.
 */
using System.Collections.Generic;

namespace Pridavex.VSA2.Web.Controllers.Dashboards
{
    public interface IPartDefinitionRepository
    {
        IEnumerable<PartDefinition> GetAll();
        PartDefinition Get(string referenceId);
    }
}
