/*
 * Label that replaces its text with the Xlate.Translate result just before rendering, so markup
 * can hold untranslated text.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

using Pridavex.Globalization;

namespace Pridavex.Web.Controls.TELSAVIA
{
	public class XlateLabel : System.Web.UI.WebControls.Label
	{
		protected override void OnPreRender(EventArgs e)
		{
			this.Text = Xlate.Translate(this.Text);
			base.OnPreRender(e);
		}
	}
}
