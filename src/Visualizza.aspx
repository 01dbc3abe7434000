<%@ Page Title="Visualizza" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="Visualizza.aspx.cs" Inherits="SUAP.Visualizza" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolderRight" runat="server">
    <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
    <div id="DivMainComune" runat="server">
        <asp:ValidationSummary ID="ValidationSummary1" runat="server" ValidationGroup="Inserimento" />
        <p>Id: <asp:TextBox ID="TextBoxId" runat="server" />
            <asp:RequiredFieldValidator ID="IdRequired" runat="server" ControlToValidate="TextBoxId" ErrorMessage="Id obbligatorio" Text="*" ValidationGroup="Inserimento" /></p>
        <p>Denominazione: <asp:TextBox ID="TextBoxDenominazione" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBoxDenominazione" ErrorMessage="Denominazione obbligatorio" Text="*" ValidationGroup="Inserimento" /></p>
        <p>Indirizzo: <asp:TextBox ID="TextBoxIndirizzo" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TextBoxIndirizzo" ErrorMessage="Indirizzo obbligatorio" Text="*" ValidationGroup="Inserimento" /></p>
        <p>Latitudine: <asp:TextBox ID="TextBoxLatitude" runat="server" /></p>
        <p>Longitudine: <asp:TextBox ID="TextBoxLongitude" runat="server" /></p>
        <p>Giorni: <asp:TextBox ID="TextBoxGiorni" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="TextBoxGiorni" ErrorMessage="Giorni obbligatorio" Text="*" ValidationGroup="Inserimento" /></p>
        <p>Apertura: <asp:TextBox ID="TextBoxApertura" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="TextBoxApertura" ErrorMessage="Apertura obbligatorio" Text="*" ValidationGroup="Inserimento" /></p>
        <p>Telefono: <asp:TextBox ID="TextBoxTelefono" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="TextBoxTelefono" ErrorMessage="Telefono obbligatorio" Text="*" ValidationGroup="Inserimento" /></p>
        <p>Contatti: <asp:TextBox ID="TextBoxContatti" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="TextBoxContatti" ErrorMessage="Contatti obbligatorio" Text="*" ValidationGroup="Inserimento" /></p>
        <p>Stato: <asp:RadioButtonList ID="RadioButtonsStato" runat="server" RepeatDirection="Horizontal">
                <asp:ListItem Text="Si" Value="Si" />
                <asp:ListItem Text="No" Value="No" />
            </asp:RadioButtonList>
            <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="RadioButtonsStato" ErrorMessage="Stato obbligatorio" Text="*" ValidationGroup="Inserimento" /></p>
        <asp:Button ID="buttonInsert" runat="server" Text="Inserisci" OnClick="buttonInsert_OnClick" ValidationGroup="Inserimento" />
        <asp:ImageButton ID="ImageButton2" runat="server" ImageUrl="~/images/export.gif" AlternateText="Esporta CSV" OnClick="ImageButton2_Click" CausesValidation="false" />
        <telerik:RadGrid ID="RadGrid_Visualizza" runat="server" OnNeedDataSource="RadGrid_Visualizza_NeedDataSource"
            OnUpdateCommand="GridUpdateCommand" OnDeleteCommand="RadGrid_Visualizza_DeleteCommand">
            <MasterTableView DataKeyNames="Id" />
        </telerik:RadGrid>
    </div>
</asp:Content>
