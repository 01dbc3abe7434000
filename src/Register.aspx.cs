/*
 * Registration page whose work is done by the embedded create_account user control
 * RegisterWithRole1.
 */
using System;
using System.Web.UI;

namespace SUAP
{
    public class Register : System.Web.UI.Page
    {
        protected SUAP.controls.create_account RegisterWithRole1;

        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
    }
}
