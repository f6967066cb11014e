using System;
using System.Web.UI;
using Pridavex.Service;
using Rhino.Commons;

namespace Pridavex.App.TELSAVIA.AntivirusTab
{
    /// <summary>
    /// /AntivirusTab/ScriptCallback.aspx: an agent reports the end of a script run (parameters
    /// agent, scriptId, summary); the result goes to the script's callback handler.
    /// </summary>
    public class ScriptCallback : Page
    {
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Response.ContentType = "text/plain";
            string agent = Request.Params["agent"];
            int scriptId;
            if (string.IsNullOrEmpty(agent) || !int.TryParse(Request.Params["scriptId"], out scriptId))
            {
                Response.StatusCode = 400;
                Response.Write("agent and scriptId are required");
                return;
            }
            using (UnitOfWork.Start())
            {
                ServiceLocator.Instance.GetEscalatedService<ISystemService>().ProcessScriptCallback(agent, scriptId, Request.Params["summary"] ?? "");
            }
            Response.Write("OK");
        }
    }
}
