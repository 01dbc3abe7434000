<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="create_account.ascx.cs" Inherits="SUAP.controls.create_account" %>
<asp:Literal ID="InvalidUserNameOrPasswordMessage" runat="server" Visible="false" EnableViewState="false" />
<asp:CreateUserWizard ID="CreateUserWizard1" runat="server" OnCreatingUser="CreateUserWizard1_CreatingUser" OnCreatedUser="CreateUserWizard1_CreatedUser" ContinueDestinationPageUrl="~/Attivita.aspx">
    <WizardSteps>
        <asp:CreateUserWizardStep ID="CreateUserWizardStep1" runat="server">
            <ContentTemplate>
                <h2>Registrazione</h2>
                <p>Nome utente: <asp:TextBox ID="UserName" runat="server" />
                    <asp:RequiredFieldValidator ControlToValidate="UserName" runat="server" ErrorMessage="*" ValidationGroup="CreateUserWizard1" /></p>
                <p>Password: <asp:TextBox ID="Password" runat="server" TextMode="Password" />
                    <asp:RequiredFieldValidator ControlToValidate="Password" runat="server" ErrorMessage="*" ValidationGroup="CreateUserWizard1" /></p>
                <p>Conferma password: <asp:TextBox ID="ConfirmPassword" runat="server" TextMode="Password" />
                    <asp:CompareValidator ControlToCompare="Password" ControlToValidate="ConfirmPassword" runat="server" ErrorMessage="Le password non coincidono." ValidationGroup="CreateUserWizard1" /></p>
                <p>Email: <asp:TextBox ID="Email" runat="server" />
                    <asp:RequiredFieldValidator ControlToValidate="Email" runat="server" ErrorMessage="*" ValidationGroup="CreateUserWizard1" /></p>
                <p>Telefono: <asp:TextBox ID="txbContactPhone" runat="server" /></p>
                <p><asp:Literal ID="ErrorMessage" runat="server" EnableViewState="false" /></p>
            </ContentTemplate>
        </asp:CreateUserWizardStep>
        <asp:CompleteWizardStep ID="CompleteWizardStep1" runat="server" />
    </WizardSteps>
</asp:CreateUserWizard>
