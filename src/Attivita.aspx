<%@ Page Title="Attivita" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="Attivita.aspx.cs" Inherits="SUAP.Attivita" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolderRight" runat="server">
    <h2>Attivita</h2>
</asp:Content>
