<%@ Page Language="C#" Inherits="Bravavel.GoFr.PasswordRecovery" MasterPageFile="~/MasterPages/Site1.Master" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolderCenterPanel" runat="server">
    <h2>Восстановление пароля</h2>
    <asp:PlaceHolder ID="PlaceHolderCC" runat="server" />
</asp:Content>
