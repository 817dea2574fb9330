<%@ Page Language="C#" Inherits="Bravavel.GoFr.Chapter" MasterPageFile="~/MasterPages/Site1.Master" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolderCenterPanel" runat="server">
    <div id="DivTop" runat="server" class="breadcrumbs"><asp:Literal ID="LiteralTop" runat="server" /></div>
    <asp:Literal ID="LiteralTitle" runat="server" />
    <div class="text"><asp:Literal ID="LiteralBody" runat="server" /></div>
    <ul class="contents"><asp:Literal ID="LiteralRef" runat="server" /></ul>
    <div id="DivBottom" runat="server" class="breadcrumbs"><asp:Literal ID="LiteralBottom" runat="server" /></div>
</asp:Content>
