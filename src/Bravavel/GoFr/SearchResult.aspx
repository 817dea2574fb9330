<%@ Page Language="C#" Inherits="Bravavel.GoFr.SearchResult" MasterPageFile="~/MasterPages/Site1.Master" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolderCenterPanel" runat="server">
    <div id="DivBookSearchOk" runat="server" class="search-ok">
        <h2>Результаты поиска: <asp:Literal ID="LiteralSearchString" runat="server" /></h2>
        <div id="DivCount" runat="server" class="count">
            Показаны <asp:Literal ID="LiteralStart" runat="server" />–<asp:Literal ID="LiteralEnd" runat="server" /> из <asp:Literal ID="LiteralCount" runat="server" />
        </div>
        <ol start="<%= OlStart %>"><asp:PlaceHolder ID="PlaceHolderSearchresult" runat="server" /></ol>
        <div id="DivPaginator" runat="server" class="paginator">
            <asp:Literal ID="LiteralLeftControl" runat="server" />
            <asp:PlaceHolder ID="PlaceHolderListing" runat="server" />
            <asp:Literal ID="LiteralRightControl" runat="server" />
        </div>
    </div>
    <div id="DivBookEmty" runat="server" class="search-empty"><asp:Literal ID="LiteralEr" runat="server" /></div>
    <div id="DivBookNo" runat="server" class="search-none"><asp:Literal ID="LiteralNo" runat="server" /></div>
    <asp:PlaceHolder ID="PlaceHolderErrorBig" runat="server" />
</asp:Content>
