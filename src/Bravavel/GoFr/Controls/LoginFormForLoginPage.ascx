<%@ Control Language="C#" Inherits="Bravavel.GoFr.Controls.LoginFormForLoginPage" %>
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
    <ContentTemplate>
        <div id="panelRegistration" runat="server" class="login-form">
            <label>Логин <asp:TextBox ID="txtLogin" runat="server" /></label>
            <label>Пароль <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></label>
            <asp:Button ID="btnLogin" runat="server" Text="Войти" CausesValidation="false" />
            <asp:Label ID="labelMsg" runat="server" CssClass="red" />
            <a href="Registrations.aspx">Регистрация</a> <a href="PasswordRecovery.aspx">Забыли пароль?</a>
        </div>
    </ContentTemplate>
</asp:UpdatePanel>
