<%@ Page Title="Registrazione" Language="C#" MasterPageFile="~/themes/_default.Master" AutoEventWireup="true" CodeBehind="Register.aspx.cs" Inherits="SUAP.Register" %>
<%@ Register Src="~/controls/create_account.ascx" TagPrefix="uc" TagName="create_account" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:create_account ID="RegisterWithRole1" runat="server" />
</asp:Content>
