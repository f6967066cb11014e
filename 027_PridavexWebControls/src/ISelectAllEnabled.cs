/*
 * Declares SelectAllKeys, which returns a non-generic sequence of keys for implementing controls.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data.SqlTypes;

using Pridavex.Model.Session;
using Pridavex.Model;
using System.Web.UI.Design;
using Pridavex.Service;

namespace Pridavex.Web.Controls
{
    public interface ISelectAllEnabled
    {
        System.Collections.IEnumerable SelectAllKeys();
    }
}
