/*
 * Highlights the master page's liCarica menu item on each load by giving it the active CSS class.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using SUAP.Extensions;

namespace SUAP
{
    public class Carica : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            HtmlControl liCarica = ControlsExtensions.FindControlRecursive(this.Master, "liCarica") as HtmlControl;
            ControlsExtensions.MakeItemActive(liCarica);
        }
    }
}
