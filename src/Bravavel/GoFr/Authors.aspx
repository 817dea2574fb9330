<%@ Page Language="C#" Inherits="Bravavel.GoFr.Authors" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolderCenterPanel" runat="server">
    <h2>Авторы</h2>
</asp:Content>
