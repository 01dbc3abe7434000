/*
 * Master page whose fields are bound to controls in its markup; content pages reach some of them
 * by ID at run time.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using SUAP.Library.Security;

namespace SUAP
{
    public class Site : System.Web.UI.MasterPage
    {
        /// <summary>
        /// errorDiv, successDiv, lblError and lblSuccess are looked up by these IDs through
        /// Master.FindControl, and liAttivita and liCarica through FindControlRecursive, so
        /// renaming them in the markup breaks those pages.
        /// </summary>
        protected HtmlGenericControl errorDiv;
        protected Label lblError;
        protected HtmlGenericControl successDiv;
        protected Label lblSuccess;
        protected HtmlForm form1;
        protected HtmlImage ImageLogo;
        protected HtmlGenericControl BackgroundType;
        protected ContentPlaceHolder ContentPlaceHolderLogin;
        protected ContentPlaceHolder ContentPlaceHolderNavigationSuap;
        protected HtmlGenericControl ULNavigationSuap;
        protected HtmlGenericControl liAttivita;
        protected HtmlGenericControl liCarica;
        protected HtmlGenericControl liVisualizza;
        protected HtmlGenericControl liSignOutG;
        protected ContentPlaceHolder ContentPlaceHolderRight;
        protected ContentPlaceHolder PageScripts;

        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
    }
}
