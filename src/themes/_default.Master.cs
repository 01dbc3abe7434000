/*
 * Code-behind for the default master page; its Page_Load is empty, so it adds no server-side
 * behavior.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.Odbc;
using System.Security.Principal;
using System.Net.Mail;

namespace SUAP.themes {
    public partial class _default : System.Web.UI.MasterPage {
        protected void Page_Load(object sender, EventArgs e) {
            
        }
    }
}
