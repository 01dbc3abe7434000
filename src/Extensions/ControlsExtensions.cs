/*
 * Extension helpers for Web Forms navigation: a depth-first search for a control by ID, and a way
 * to mark an HTML element active through its class attribute.
 */
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace SUAP.Extensions
{
    public static class ControlsExtensions
    {
        public static Control FindControlRecursive(this Control root, string id)
        {
            if (id == string.Empty)
                return null;

            // Checks the node before its children, so the first match in depth-first order wins
            // and later duplicates of the ID are never reached.
            if (root.ID == id)
                return root;

            foreach (Control c in root.Controls)
            {
                Control t = FindControlRecursive(c, id);
                if (t != null)
                {
                    return t;
                }
            }
            return null;
        }

        public static void AddCssClass(this HtmlControl control, string cssClass)
        {
            // Sets the whole class attribute, so existing classes on the element are replaced, not
            // appended.
            control.Attributes.Add("class", cssClass);
        }

        public static void MakeItemActive(this HtmlControl control, string activeClass = "active")
        {
            control.AddCssClass(activeClass);
        }
    }
}
