<%@ Page Language="C#" %>
<%-- Mono's FormsAuthentication.RedirectFromLoginPage sends to Default.aspx, not to defaultUrl: pass it on. --%>
<% Response.Redirect(FormsAuthentication.DefaultUrl); %>
