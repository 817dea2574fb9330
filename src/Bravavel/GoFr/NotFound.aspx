<%@ Page Language="C#" Inherits="Bravavel.GoFr.NotFound" MasterPageFile="~/MasterPages/Site1.Master" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolderCenterPanel" runat="server">
    <h2>Страница не найдена</h2>
    <p>Запрошенной страницы нет на сайте. Перейдите на <a href="Default.aspx">главную страницу</a>.</p>
</asp:Content>
