<%@ Page Language="C#" Inherits="Bravavel.GoFr.Article" MasterPageFile="~/MasterPages/Site1.Master" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolderCenterPanel" runat="server">
    <div id="DivTop" runat="server" class="breadcrumbs"><asp:Literal ID="LiteralTop" runat="server" /></div>
    <asp:Literal ID="LiteralTitle" runat="server" />
    <div class="text"><asp:Literal ID="LiteralBody" runat="server" /></div>
    <div id="DivBottom" runat="server" class="breadcrumbs"><asp:Literal ID="LiteralBottom" runat="server" /></div>
</asp:Content>
