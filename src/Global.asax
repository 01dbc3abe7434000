<%@ Application Codebehind="Global.asax.cs" Inherits="SUAP.Global" Language="C#" %>
