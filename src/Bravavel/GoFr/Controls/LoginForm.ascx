<%@ Control Language="C#" Inherits="JalteTro.Controls.LoginForm" %>
<div id="loginForm" runat="server" class="login-form">
    <label>Логин <asp:TextBox ID="txtLogin" runat="server" ValidationGroup="login" /></label>
    <asp:RequiredFieldValidator ID="RequiredFieldValidator12" runat="server" ControlToValidate="txtLogin" ErrorMessage="Введите логин" ValidationGroup="login" Display="Dynamic" EnableClientScript="false" />
    <asp:RegularExpressionValidator ID="RegularExpressionValidator15" runat="server" ControlToValidate="txtLogin" ValidationExpression="^.{3,50}$" ErrorMessage="Логин: от 3 до 50 знаков" ValidationGroup="login" Display="Dynamic" EnableClientScript="false" />
    <label>Пароль <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" ValidationGroup="login" /></label>
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtPassword" ErrorMessage="Введите пароль" ValidationGroup="login" Display="Dynamic" EnableClientScript="false" />
    <asp:RegularExpressionValidator ID="RegularExpressionValidator16" runat="server" ControlToValidate="txtPassword" ValidationExpression="^.{6,50}$" ErrorMessage="Пароль: от 6 до 50 знаков" ValidationGroup="login" Display="Dynamic" EnableClientScript="false" />
    <asp:Button ID="btnLogin" runat="server" Text="Войти" OnClick="btnLogin_Click" ValidationGroup="login" />
    <a id="linkRegister" runat="server" href="~/Registrations.aspx">Регистрация</a>
</div>
<div id="regForm" runat="server" class="user-form">
    <asp:Label ID="lblUserName" runat="server" />
    <asp:LinkButton ID="btnChangePass" runat="server" Text="Сменить пароль" OnClick="btnbtnChangePass_Click" CausesValidation="false" />
    <a id="linkPayAccess" runat="server" href="~/BuyBook.aspx">Купить книгу</a>
    <asp:LinkButton ID="btnLogout" runat="server" Text="Выйти" OnClick="btnLogout_Click" CausesValidation="false" />
    <div id="changePassForm" runat="server" visible="false" class="change-password">
        <label>Новый пароль <asp:TextBox ID="txtNewPassword" runat="server" TextMode="Password" ValidationGroup="change" /></label>
        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtNewPassword" ErrorMessage="Введите пароль" ValidationGroup="change" Display="Dynamic" EnableClientScript="false" />
        <label>Ещё раз <asp:TextBox ID="txtNewPasswordConfirm" runat="server" TextMode="Password" ValidationGroup="change" /></label>
        <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtNewPasswordConfirm" ErrorMessage="Повторите пароль" ValidationGroup="change" Display="Dynamic" EnableClientScript="false" />
        <asp:Button ID="btnChangePassword" runat="server" Text="Сменить" OnClick="btnChangePassword_Click" ValidationGroup="change" />
    </div>
</div>
<asp:Label ID="labelMsg" runat="server" CssClass="red" />
