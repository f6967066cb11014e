using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.WebControls;
using Pridavex.Model;

namespace Pridavex.Web.Controls
{
    /// <summary>
    /// Grid column that renders each agent's connection state as a clickable image button; it is
    /// never editable and shows a blank header.
    /// </summary>
    public class AgentStatusGridColumn : GridColumn
    {
        private RadGrid theGrid;
        private Dictionary<string, bool> machChecked;

        [UrlProperty]
        public string NeverImage
        {
            set { _neverImage = value; }
            get { return _neverImage; }
        }
        public string OfflineImage
        {
            set { _offlineImage = value; }
            get { return _offlineImage; }
        }
        public string OnlineImage
        {
            set { _onlineImage = value; }
            get { return _onlineImage; }
        }
        public string UserLoggedInImage
        {
            set { _userLoggedInImage = value; }
            get { return _userLoggedInImage; }
        }
        public string SuspendImage
        {
            set { _suspendImage = value; }
            get { return _suspendImage; }
        }
        public string IdleImage
        {
            set { _idleImage = value; }
            get { return _idleImage; }
        }
        /// <summary>
        /// Key used to register the client script block once per page, no matter how many cells are
        /// initialized.
        /// </summary>
        private string showSingleMachineKey = "showSingleMachine";
        private string showSingleMachineScript =
            "<script language='JavaScript'>\n" +
            "function singleMach(evt, acctGuid) {\n" +
            "winName = String(acctGuid);\n" +
            " singleMachWin = window.open(\"/AgentTab/singleMachineFrame.asp?acctGuid=\"+acctGuid+\"&\"+String(Math.random()),winName);\n" +
            "if (!singleMachWin) {\n" +
            "<!--#include virtual = \"/inc/popupAlert.js\" -->\n" +
            "} else {\n" +
            "singleMachWin.focus();\n" +
            "}\n" +
            "}\n" + 
            "</script>\n";

        private string _neverImage = "/Images/stop_checkin.gif";
        private string _offlineImage = "/Images/stop_offline.gif";
        private string _onlineImage = "/Images/go.gif";
        private string _userLoggedInImage = "/Images/go_login.gif";
        private string _suspendImage = "/Images/SymbolStop2.png";
        private string _idleImage = "/Images/go_login.gif";
        /// <summary>
        /// The constructor overrides every image default above with theme paths, and replaces the
        /// inline popup script with a script tag that loads it from a file.
        /// </summary>
        public AgentStatusGridColumn()
        {
            machChecked = new Dictionary<string, bool>();
            NeverImage = "/vsaPres/App_Themes/0/images/SIZE16/General/stop_checkin.gif";
            OfflineImage = "/vsaPres/App_Themes/0/images/SIZE16/General/stop_offline.gif";
            OnlineImage = "/vsaPres/App_Themes/0/images/SIZE16/General/go.gif";
            UserLoggedInImage = "/vsaPres/App_Themes/0/images/SIZE16/General/go_login.gif";
            SuspendImage = "/vsaPres/App_Themes/0/images/SIZE16/General/SymbolStop2.png";
            IdleImage = "/vsaPres/App_Themes/0/images/SIZE16/General/go_login_idle.gif";
            showSingleMachineScript = "<script language='javascript' type='text/javascript' src='../inc/showIcon.js?<%=String(Math.random())%>'></script>";
        }
        /// <summary>
        /// Clone returns a fresh column with constructor defaults only; image URLs set on this
        /// instance are not copied to the clone.
        /// </summary>
        public override GridColumn Clone()
        {
            AgentStatusGridColumn column = new AgentStatusGridColumn();
            return column;
        }

        public override bool IsEditable
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// The owning grid is captured here, so it is only available after Initialize has run.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            theGrid = this.Owner.OwnerGrid;
        }

        public override void InitializeCell(TableCell cell, int columnIndex, GridItem inItem)
        {
            base.InitializeCell(cell, columnIndex, inItem);

            // Every cell calls this, and the check keeps the script block from being registered
            // more than once per page.
            if (!cell.Page.ClientScript.IsClientScriptBlockRegistered(showSingleMachineKey))
            {
                cell.Page.ClientScript.RegisterClientScriptBlock(typeof(void),
                    showSingleMachineKey, showSingleMachineScript);
            }

            // render header txt
            if (inItem is GridHeaderItem)
            {
                Literal headerl = new Literal();
                headerl.Text = "&nbsp;";
                cell.Controls.Add(headerl);
            }

            // render only data, no grouping
            if (inItem is GridDataItem)
            {
                // In the designer there is no data item, so a placeholder is rendered and no
                // binding handler is attached.
                if (DesignMode)
                {
                    cell.Controls.Add(new LiteralControl("<status>"));
                    return;
                }

                ImageButton imgButton = new ImageButton();
                cell.Controls.Add(imgButton);

                // The icon and tooltip depend on the row's data item, so they are filled in at
                // data-binding time rather than here.
                cell.DataBinding += new EventHandler(cell_DataBinding);
                
            }
        }

        /// <summary>
        /// Fills in the image button from the bound item. Agent rows, monitor-set rows and other
        /// objects are each read in their own way.
        /// </summary>
        private void cell_DataBinding(object sender, EventArgs e)
        {
            try
            {

                GridTableCell cell = (GridTableCell)sender;
                GridItem inItem = (GridItem)cell.Parent;

                ImageButton imgButton = null;

                // The cell may have lost its button (for example when rebuilt from view state), so
                // one is created if the cell has no controls.
                if (cell.Controls.Count == 0)
                {
                    imgButton = new ImageButton();
                    cell.Controls.Add(imgButton);
                }
                else
                {
                    imgButton = (ImageButton)cell.Controls[0];
                }

                
                // Defaults apply when the data item is null: Offline state, empty id, and the
                // Never image chosen below.
                ConnectionStateType statusType = ConnectionStateType.Disconnected;
                string agentId = "";
                object o = inItem.DataItem;
                string currentUser = "";
                DateTime lastActiveTime = new DateTime();
                bool isSuspended = false;
                int tzOffset = 0;
                bool hasTooltip = false;
                string tooltip = "";
                if (o != null)
                {
                    if (o is Agent)
                    {
                        statusType = (o as Agent).ConnectionState;
                        isSuspended = (o as Agent).Settings.Suspended == 1;
                        agentId = (o as Agent).Id;
                        currentUser = (o as Agent).CurrentLogin;
                        lastActiveTime = (o as Agent).Stats.LastActiveTime;
                        tzOffset = (o as Agent).TimezoneOffset;
                        hasTooltip = (o as Agent).Settings.ShowTooltip;
                        tooltip = (o as Agent).Settings.TooltipNotes;
                    }
                    else if (o is Pridavex.Model.Monitor.IMonitorSetGridItem)
                    {
                        statusType = (o as Pridavex.Model.Monitor.IMonitorSetGridItem).Agent.ConnectionState;
                        isSuspended = (o as Pridavex.Model.Monitor.IMonitorSetGridItem).Agent.Settings.Suspended == 1;
                        agentId = (o as Pridavex.Model.Monitor.IMonitorSetGridItem).Agent.Id;
                        currentUser = (o as Pridavex.Model.Monitor.IMonitorSetGridItem).Agent.CurrentLogin;
                        lastActiveTime = (o as Pridavex.Model.Monitor.IMonitorSetGridItem).Agent.Stats.LastActiveTime;
                        tzOffset = (o as Pridavex.Model.Monitor.IMonitorSetGridItem).Agent.TimezoneOffset;
                        hasTooltip = (o as Pridavex.Model.Monitor.IMonitorSetGridItem).Agent.Settings.ShowTooltip;
                        tooltip = (o as Pridavex.Model.Monitor.IMonitorSetGridItem).Agent.Settings.TooltipNotes;

                        // Only parent rows of a monitor set keep the button; child rows have it
                        // removed, but the properties below are still set on the detached button.
                        if (!((o as Pridavex.Model.Monitor.IMonitorSetGridItem).Parent))
                        {
                            cell.Controls.Remove(imgButton);
                        }
                    }
                    else
                    {
                        // Fallback for any other data item type: values are read by property name
                        // through reflection, so the item must expose these exact paths.
                        statusType = (ConnectionStateType)DataBinder.Eval(inItem.DataItem, "ConnectionState");
                        isSuspended = ((int)DataBinder.Eval(inItem.DataItem, "Settings.Suspended") == 1);
                        agentId = DataBinder.Eval(o, "Id").ToString();
                        currentUser = (DataBinder.Eval(inItem.DataItem, "CurrentLogin")).ToString();
                        // Goes through ToString and Parse, so the offset may be of any type whose
                        // text is an integer.
                        tzOffset = Int32.Parse(DataBinder.Eval(inItem.DataItem, "TimezoneOffset").ToString());
                        // Unlike the Agent branch, ShowTooltip is unboxed as an int here and
                        // compared with 1.
                        hasTooltip = ((int)DataBinder.Eval(inItem.DataItem, "Settings.ShowTooltip") == 1);
                        tooltip = (DataBinder.Eval(inItem.DataItem, "Settings.TooltipNotes")).ToString();
                    }
                }

                // When no case below matches, the Never image stays in place.
                string imageString = NeverImage;
                string extraMessage = "";
                DateTime userTime = DateTime.Now.ToUniversalTime();
                if (hasTooltip)
                {
                    extraMessage = "\n" + tooltip;
                }

                // Suspension takes precedence over the connection state when choosing the icon.
                if (isSuspended)
                {
                    imageString = SuspendImage;
                    userTime = DateTime.Now.ToUniversalTime();
                    // Agent local time is UTC minus the offset in minutes; for example, an offset
                    // of 300 turns 15:00 UTC into 10:00.
                    userTime = userTime.AddMinutes(-tzOffset);
                    // The formatted message is not assigned to anything, so no tooltip text
                    // results from it.
                    string.Format("Agent is suspended\nTime at agent: {0}{1}",
                    userTime, extraMessage.Replace("&#39;", "'"));

                }
                else
                {
                    switch (statusType)
                    {
                        case ConnectionStateType.NeverCheckedIn:
                            imageString = NeverImage;
                            break;
                        case ConnectionStateType.Disconnected:
                            imageString = OfflineImage;
                            userTime = DateTime.Now.ToUniversalTime();
                            userTime = userTime.AddMinutes(-tzOffset);
                            string.Format("Agent is offline since {0}\nTime at agent: {1}{2}",
                            String.Format("{0:r}", lastActiveTime), userTime, extraMessage.Replace("&#39;", "'"));
                            break;
                        case ConnectionStateType.Connected:
                            imageString = OnlineImage;
                            userTime = DateTime.Now.ToUniversalTime();
                            userTime = userTime.AddMinutes(-tzOffset);
                            string.Format("Agent is online\nTime at agent: {1}{2}",
                            currentUser.Replace("&#39;", "'"), userTime, extraMessage.Replace("&#39;", "'"));
                            break;
                        case ConnectionStateType.LoggedIn:
                            imageString = UserLoggedInImage;
                            userTime = DateTime.Now.ToUniversalTime();
                            userTime = userTime.AddMinutes(-tzOffset);
                            string.Format("{0} - currently logged in\nTime at agent: {1}{2}",
                            currentUser.Replace("&#39;", "'"), userTime, extraMessage.Replace("&#39;", "'"));
                            break;
                        case ConnectionStateType.Idle:
                            imageString = IdleImage;
                            userTime = DateTime.Now.ToUniversalTime();
                            userTime = userTime.AddMinutes(-tzOffset);
                            string.Format("{0} - currently logged in but inactive since {2}{1}{2}Time at agent: {3}{4}",
                            currentUser.Replace("&#39;", "'"), String.Format("{0:r}", lastActiveTime), Environment.NewLine, userTime, extraMessage.Replace("&#39;", "'"));
                            break;
                        default:
                            break;
                    }
                }

                // Returns the result of singleMach, which must be defined by the registered
                // script, so the value decides whether the postback goes ahead.
                imgButton.OnClientClick = "return singleMach(event, \"" + agentId + "\");";

                imgButton.ImageUrl = imageString;
                // enterIcon and exitIcon are expected to come from the loaded script file.
                imgButton.Attributes.Add("onmouseover", "enterIcon(\"" + agentId + "\", this)");
                imgButton.Attributes.Add("onmouseout", "exitIcon()");
                // Concatenating the button object adds its type name to the ID, with the item
                // index making it unique per row.
                imgButton.ID = "agentimg" + imgButton + inItem.ItemIndex;


            }
            catch (Exception)
            {
            }
        }       
    }
}
