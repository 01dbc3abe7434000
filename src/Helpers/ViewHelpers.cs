/*
 * Declares an empty helper class with only a parameterless constructor.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.Profile;
using System.Data.SqlClient;

namespace SUAP.Helpers
{
    public class ViewHelpers
    {
        public ViewHelpers()
        {
            
        }

    }
}
