<%@ Page Language="C#" Inherits="ViewStateInSessionBasePage" %>
<%@ Register Assembly="Pridavex.Web.Controls" Namespace="Pridavex.Web.Controls" TagPrefix="pr" %>
<%@ Register Assembly="Pridavex.Web.Controls.TELSAVIA" Namespace="Pridavex.Web.Controls.TELSAVIA" TagPrefix="av" %>
<%@ Register Assembly="Telerik.WebControls" Namespace="Telerik.WebControls" TagPrefix="rad" %>
<%@ Import Namespace="System.Collections.Generic" %>
<%@ Import Namespace="Pridavex.Model" %>
<%@ Import Namespace="Pridavex.Model.Session" %>
<%@ Import Namespace="Pridavex.Web.Controls" %>
<%@ Import Namespace="Telerik.WebControls" %>
<script runat="server">
    // A grid column whose header holds a SortLinkButton on Name and whose cells show the name.
    public class NameColumn : GridColumn {
        public override GridColumn Clone() { return new NameColumn(); }
        public override void InitializeCell(TableCell cell, int columnIndex, GridItem inItem) {
            if (inItem is GridHeaderItem) {
                SortLinkButton link = new SortLinkButton();
                link.ID = "sortName";
                link.Text = "Name";
                link.Field = "Name";
                cell.Controls.Add(link);
            } else {
                cell.Controls.Add(new LiteralControl("<span class=\"name\">" + DataBinder.Eval(inItem.DataItem, "Name") + "</span>"));
            }
        }
    }

    public class Options {
        public string Name { get; set; }
        public int Days { get; set; }
        public bool Enabled { get; set; }
    }

    public class Node {
        public string Name { get; set; }
        public List<Node> Children { get; set; }
        public override string ToString() { return Name; }
    }

    private static Agent NewAgent(string id, string name, ConnectionStateType state) {
        Agent agent = new Agent();
        agent.Id = id;
        agent.Name = name;
        agent.Settings = new AgentSettings();
        agent.Stats.Agent = agent;
        agent.Stats.ConnectionState = state;
        agent.SystemInfo.LoginName = "user";
        return agent;
    }

    protected override void OnInit(EventArgs e) {
        base.OnInit(e);
        VSAContext.Server.MilitaryTime = true;
        AgentStatusGridColumn status = new AgentStatusGridColumn();
        status.SortAscImageUrl = "sort-asc.gif";
        status.SortDescImageUrl = "sort-desc.gif";
        grid.Columns.Add(status);
        grid.Columns.Add(new NameColumn());
        grid.NeedDataSource += delegate {
            grid.DataSource = new Agent[] {
                NewAgent("101", "beta", ConnectionStateType.Connected),
                NewAgent("102", "alpha", ConnectionStateType.Disconnected),
                NewAgent("103", "gamma", ConnectionStateType.Idle) };
        };
        entities.NeedEntities += delegate {
            Node leaf = new Node { Name = "leaf" };
            entities.Entities = new List<Node> { new Node { Name = "root", Children = new List<Node> { leaf } } };
        };
        paths.Selecting += delegate(object s, ObjectDataSourceSelectingEventArgs a) {
            a.InputParameters["list"] = new Iesi.Collections.Generic.SortedSet<string>((ICollection<string>) new[] { "C:\\temp", "D:\\cache" });
        };
    }

    protected void Page_Load(object sender, EventArgs e) {
        if (!IsPostBack) {
            grid.Rebind();
            binder.Bind(new Options { Name = "Default", Days = 7, Enabled = true });
        } else {
            Options read = binder.Extract<Options>();
            extracted.Text = read.Name + "/" + read.Days + "/" + read.Enabled;
        }
        filterRows.Text = filter.StartRowIndex + "-" + filter.MaximumRows;
        schedule.Text = JobScheduleLabel.FormattedDateTime(new DateTime(2020, 3, 5, 14, 5, 0));
        criteria.Text = Server.HtmlEncode(activeAgents.FilterCriteria.ToString());
    }
</script>
<html>
<body>
<form id="form1" runat="server">
  <rad:RadGrid ID="grid" runat="server" />
  <asp:Panel ID="options" runat="server">
    <asp:TextBox ID="_Name" runat="server" />
    <asp:TextBox ID="_Days" runat="server" />
    <asp:CheckBox ID="_Enabled" runat="server" />
  </asp:Panel>
  <pr:TwoWayBinder ID="binder" runat="server" ContainerId="options" />
  <p>extracted: <asp:Label ID="extracted" runat="server" /></p>
  <pr:EntityDataSourceControl ID="entities" runat="server" />
  <asp:TreeView ID="tree" runat="server" DataSourceID="entities" ExpandDepth="-1" />
  <asp:ObjectDataSource ID="paths" runat="server" TypeName="Pridavex.Web.Controls.ExcludePathsDataSource" SelectMethod="Get" />
  <asp:GridView ID="pathGrid" runat="server" DataSourceID="paths" />
  <pr:KServiceDataSource ID="services" runat="server" TypeName="Pridavex.Service.ISystemService" SelectMethod="GetAdhocHqlResults" />
  <pr:AgentFilterControl ID="filter" runat="server" />
  <p>filter rows: <asp:Label ID="filterRows" runat="server" /></p>
  <p>schedule: <pr:JobScheduleLabel ID="schedule" runat="server" /></p>
  <av:AgentTELSAVIAActiveDataSource ID="activeAgents" runat="server" />
  <p>active agents: <asp:Label ID="criteria" runat="server" /></p>
  <p>label: <av:XlateLabel ID="xlate" runat="server" Text="Antivirus" /></p>
  <asp:Button ID="post" runat="server" Text="Post" />
</form>
</body>
</html>
