<%@ Page Title="Login" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="SUAP.Login" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolderLogin" runat="server">
    <h2>Accesso</h2>
    <p>Nome utente: <asp:TextBox ID="txtUserName" runat="server" /></p>
    <p>Password: <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></p>
    <asp:Button ID="btnLogin" runat="server" Text="Accedi" OnClick="btnLogin_Click" />
    <p><a href="Register.aspx">Registrati</a> | <a href="RecoverPassword.aspx">Password dimenticata?</a></p>
</asp:Content>
