/*
 * Code-behind for a page that inserts, edits, deletes and lists Visualizza records through
 * SUAPContext and shows them in a Telerik RadGrid. Every load marks a master-page navigation item
 * active. The first load also fills the id box from VisualizzaRepository. Insert builds a record
 * from the form fields and shows any save error in master-page panels. The grid gets its rows from
 * NeedDataSource, and insert and delete call Rebind so it asks for fresh rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using SUAP.Models;
using SUAP.DAL;
using System.Web.Security;
using System.Collections;
using Telerik.Web.UI;
using SUAP.Extensions;

namespace SUAP {
    public partial class Visualizza : System.Web.UI.Page {

        protected void Pre_Render() {
            HtmlControl visualizzaSuap = Master.FindControlRecursive("liVisualizza") as HtmlControl;
            visualizzaSuap.MakeItemActive("active");
        }

        protected void Page_Load(object sender, EventArgs e) {
            
            Pre_Render();
            // The id is filled only on the first request, so a value the user edited is not
            // overwritten on postback.
            if (!Page.IsPostBack) {
                VisualizzaRepository repo = new VisualizzaRepository();
                int currentId = repo.GetNextUniqueVisId();
                TextBoxId.Text = currentId.ToString();
                
            }
        }

        protected void buttonInsert_OnClick(object sender, EventArgs e) {
            // Save the data
            Models.Visualizza rec = new Models.Visualizza();
            // int.Parse throws on a non-numeric id, and it runs before the try block, so that
            // error does not reach the error panel.
            rec.VisId = int.Parse(TextBoxId.Text);
            rec.VisApertura = TextBoxApertura.Text;
            rec.VisIndirizzo = TextBoxIndirizzo.Text;
            rec.VisDenominazione = TextBoxDenominazione.Text;
            rec.VisGiorni = TextBoxGiorni.Text;
            rec.VisLatitude = TextBoxLatitude.Text;
            rec.VisLongitude = TextBoxLongitude.Text;
            rec.VisTelefono = TextBoxTelefono.Text;
            rec.VisContatti = TextBoxContatti.Text;
            rec.VisGiorni = TextBoxGiorni.Text;
            // Any selection other than "Si", including no selection, stores false.
            rec.VisStato = ((RadioButtonsStato.SelectedValue == "Si") ? true : false);


            using (var ctx = new SUAPContext()) {
                ctx.Visualizzas.Add(rec);
                try {

                    ctx.SaveChanges();
                    // Rebind makes the grid raise NeedDataSource again, so the new row is listed.
                    RadGrid_Visualizza.Rebind();
            
                } catch (Exception ex) {
                    ((HtmlGenericControl)Master.FindControl("errorDiv")).Visible = true;
                    ((HtmlGenericControl)Master.FindControl("successDiv")).Visible = false;
                    ((Label)Master.FindControl("lblError")).Text = ex.Message;
                }
            }
        }

        protected void GridUpdateCommand(object source, GridCommandEventArgs e) {

            GridEditableItem itemUpdated = e.Item as GridEditableItem;

            // ### get the GridEditableitem ##
            Hashtable newValues = new Hashtable();

            // Extract the modified item's new values.
            e.Item.OwnerTableView.ExtractValuesFromItem(newValues, itemUpdated);

            // Reads the edited row's "Id" data key, so the grid's data keys must include Id.
            var recordId = (int)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["Id"];
     
             SUAPContext ctx = new SUAPContext();

            Models.Visualizza recordToUpdate = ctx.Visualizzas.Where(i => i.Id == recordId).FirstOrDefault();

            // Only VisApertura is copied from the edited values, and other columns keep their
            // stored values. When no record matches, SaveChanges has nothing to write.
            if (recordToUpdate != null)
                recordToUpdate.VisApertura = newValues["VisApertura"].ToString();

             ctx.SaveChanges();
             ctx.Dispose();
    }

        protected void RadGrid_Visualizza_DeleteCommand(object sender, Telerik.Web.UI.GridCommandEventArgs e) {
            {



                var recordId = (int)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["Id"];

                SUAPContext ctx = new SUAPContext();

                Models.Visualizza recordToDelete = ctx.Visualizzas.Where(i => i.Id == recordId).FirstOrDefault();

                // A missing record is skipped silently rather than reported.
                if (recordToDelete != null)
                    ctx.Visualizzas.Remove(recordToDelete);

                ctx.SaveChanges();
                ctx.Dispose();

                RadGrid_Visualizza.Rebind();

            }
        }

        protected void RadGrid_Visualizza_NeedDataSource(object sender, GridNeedDataSourceEventArgs e) {
            RadGrid_Visualizza.DataSource = LoadVisualizzaRecords();
        }

        /// <summary>
        /// ToList loads every row inside the using block, because the context is disposed before
        /// the grid binds to the list.
        /// </summary>
        protected List<Models.Visualizza> LoadVisualizzaRecords() {
            List<Models.Visualizza> listRecords = new List<Models.Visualizza>();

            using (var ctx = new SUAPContext()) {
                listRecords = ctx.Visualizzas.ToList();
            }

            return listRecords;
        }

        protected void ImageButton2_Click(object sender, ImageClickEventArgs e) {
            RadGrid_Visualizza.MasterTableView.ExportToCSV();
        }
  
    }
}
