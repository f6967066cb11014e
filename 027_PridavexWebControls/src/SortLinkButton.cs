using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using Pridavex.Globalization;
using Pridavex.Model;
using Telerik.WebControls;

namespace Pridavex.Web.Controls {
    [ToolboxData("<{0}:SortLinkButton runat=server></{0}:SortLinkButton>")]
    [DefaultProperty("Text")]
public class SortLinkButton : WebControl {
	LinkButton linker;
	Image image;
	
	protected override void OnInit(EventArgs e) {
		base.OnInit (e);

		linker = new LinkButton ();
		image = new Image();
		image.Visible = false;
		
		//Let the grid handle our sort commands
        linker.CommandName = "Sort";

		//Set the required fields
		linker.Text = this.Text;
		linker.CommandArgument = this.Field;
		linker.ToolTip = this.ToolTip;

		this.Controls.Add (linker);
		this.Controls.Add (image);
	}

	protected override void OnLoad(EventArgs e) {
		base.OnLoad (e);
		// Text may change after Init, for example through binding, so it is copied to the link
		// again.
		linker.Text = this.Text;
	}
    
	[
	Localizable(true),
	Bindable(true),
	Category("Appearance"),
	DefaultValue("")
	]
	public string Text {
		get {
			string s = ViewState["Text"] as string;
			return ((s == null) ? String.Empty : s);
		}
		set {
			ViewState["Text"] = value;
		}
	}

	public string Field {
		get {
			string s = ViewState["Field"] as string;
			return ((s == null) ? String.Empty : s);
	}
	set {
			ViewState["Field"] = value;
		}
	}

	protected override void RenderContents (HtmlTextWriter output) {
		//Search for sorting
		Control parent = this.Parent;
        
		// Walks up to the nearest grid item; outside a grid, no sort indicator is shown.
		while ((!(parent is GridItem)) && (parent != null))
			parent = parent.Parent;

  		if (parent != null) {
			GridItem item = parent as GridItem;
	
	  		if (item.OwnerTableView.SortExpressions.ContainsExpression(this.Field)) {
				//Sorting detected, show an indicator
		  		GridSortExpression expression = item.OwnerTableView.SortExpressions.GetExpression(this.Field);

		  		if (expression.SortOrder == GridSortOrder.Ascending) {
			  		// The sort images are taken from the first render column, so that column's
			  		// image URLs are used for every header.
			  		image.ImageUrl = item.OwnerTableView.RenderColumns[0].SortAscImageUrl;
			  		image.Visible = true;
                } else if (expression.SortOrder == GridSortOrder.Descending) {
			  		image.ImageUrl = item.OwnerTableView.RenderColumns[0].SortDescImageUrl;
			  		image.Visible = true;
		  		} else {
			  		image.ImageUrl = "";
			  		image.Visible = false;
				}
	  		}
  		}

        // Text is translated only at render time; the default tooltip uses the untranslated text.
        this.linker.Text = Xlate.Translate(this.Text);
        this.linker.CommandArgument = this.Field;
        this.linker.ToolTip = string.IsNullOrEmpty(this.ToolTip) ? "Sort on " + this.Text : this.ToolTip;

        this.RenderChildren (output);
	}
}
}
