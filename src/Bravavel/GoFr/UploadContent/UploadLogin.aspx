<%@ Page Language="C#" Inherits="VELSABEX.UploadContent.UploadLogin" MasterPageFile="~/UploadContent/Upload.master" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolderCenterPanel" runat="server">
    <h2>Вход в раздел загрузки</h2>
    <p><label>Логин <asp:TextBox ID="txtLogin" runat="server" /></label>
        <asp:RegularExpressionValidator ID="RegularExpressionValidator15" runat="server" ControlToValidate="txtLogin" ValidationExpression="^.{1,50}$" ErrorMessage="Не длиннее 50 знаков" Display="Dynamic" EnableClientScript="false" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator12" runat="server" ControlToValidate="txtLogin" ErrorMessage="Введите логин" Display="Dynamic" EnableClientScript="false" /></p>
    <p><label>Пароль <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></label>
        <asp:RegularExpressionValidator ID="RegularExpressionValidator16" runat="server" ControlToValidate="txtPassword" ValidationExpression="^.{1,50}$" ErrorMessage="Не длиннее 50 знаков" Display="Dynamic" EnableClientScript="false" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtPassword" ErrorMessage="Введите пароль" Display="Dynamic" EnableClientScript="false" /></p>
    <asp:Button ID="btnLogin" runat="server" Text="Войти" OnClick="btnLogin_Click" />
    <asp:Label ID="labelMsg" runat="server" CssClass="red" />
</asp:Content>
