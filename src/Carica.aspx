<%@ Page Title="Carica" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="Carica.aspx.cs" Inherits="SUAP.Carica" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolderRight" runat="server">
    <h2>Carica</h2>
</asp:Content>
