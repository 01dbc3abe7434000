/*
 * Marks the master page's navigation item liAttivita as active on each load, finding it anywhere
 * in the master's control tree.
 */
using System;
using System.Web.UI;
using SUAP.Extensions;
using System.Web.UI.HtmlControls;

namespace SUAP
{
    public class Attivita : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            HtmlControl liAttivita = ControlsExtensions.FindControlRecursive(this.Master, "liAttivita") as HtmlControl;
            ControlsExtensions.MakeItemActive(liAttivita);
        }
    }
}
