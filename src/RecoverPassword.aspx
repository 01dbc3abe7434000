<%@ Page Title="Recupero password" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="RecoverPassword.aspx.cs" Inherits="SUAP.RecoverPassword" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolderLogin" runat="server">
    <h2>Recupero password</h2>
    <p>Cerca per: <asp:DropDownList ID="DropDownListType" runat="server">
            <asp:ListItem Text="Email" Value="Email" />
            <asp:ListItem Text="Username" Value="Username" />
        </asp:DropDownList>
        <asp:TextBox ID="TextBoxInput" runat="server" /></p>
    <asp:Button ID="ButtonInvia" runat="server" Text="Invia" OnClick="ButtonInvia_OnClick" />
</asp:Content>
