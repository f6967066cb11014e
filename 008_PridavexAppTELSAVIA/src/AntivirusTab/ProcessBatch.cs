using System;
using System.Web.UI;
using Pridavex.Service.ScheduledTasks;

namespace Pridavex.App.TELSAVIA.AntivirusTab
{
    /// <summary>
    /// /AntivirusTab/ProcessBatch.aspx: the periodic batch; runs the scheduled tasks that are due
    /// and lists their messages.
    /// </summary>
    public class ProcessBatch : Page
    {
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Response.ContentType = "text/plain";
            foreach (string message in TaskRunner.Instance.RunDueTasks())
            {
                Response.Write(message + "\n");
            }
            Response.Write("OK");
        }
    }
}
