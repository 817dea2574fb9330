<%@ Control Language="C#" Inherits="Bravavel.GoFr.Controls.MenuControl" %>
<ul id="menu">
    <asp:Repeater ID="RepeaterMenu" runat="server">
        <ItemTemplate><li><a href="<%# Eval("refer") %>"><%# Eval("titl") %></a></li></ItemTemplate>
    </asp:Repeater>
</ul>
