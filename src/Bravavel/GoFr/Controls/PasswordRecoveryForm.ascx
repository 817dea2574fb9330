<%@ Control Language="C#" Inherits="Bravavel.GoFr.Controls.PasswordRecoveryForm" %>
<%@ Register TagPrefix="uc" TagName="ChangePassword" Src="~/Controls/ChangePassword.ascx" %>
<asp:Label ID="labelMsg" runat="server" CssClass="red" />
<asp:Panel ID="panelStepRequest" runat="server">
    <p>Укажите логин и e-mail: на него придет контрольное слово для смены пароля.</p>
    <p><label>Логин <asp:TextBox ID="txtLogin" runat="server" /></label></p>
    <p><label>E-mail <asp:TextBox ID="txtEmail" runat="server" /></label></p>
    <asp:Button ID="btnRequest" runat="server" Text="Выслать контрольное слово" OnClick="btnRequest_Click" />
</asp:Panel>
<asp:Panel ID="panelStepConfirm" runat="server" Visible="false">
    <p><label>Логин <asp:TextBox ID="txtLoginConfirm" runat="server" /></label></p>
    <p><label>Контрольное слово <asp:TextBox ID="txtCode" runat="server" /></label></p>
    <p><label>Новый пароль <asp:TextBox ID="txtNewPass" runat="server" TextMode="Password" /></label></p>
    <p><label>Новый пароль ещё раз <asp:TextBox ID="txtNewPassConfirm" runat="server" TextMode="Password" /></label></p>
    <uc:ChangePassword ID="ChangePassword1" runat="server" />
</asp:Panel>
