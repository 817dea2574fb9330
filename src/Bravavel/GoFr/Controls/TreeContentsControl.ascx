<%@ Control Language="C#" Inherits="Bravavel.GoFr.Controls.TreeContentsControl" %>
<ul class="tree"><asp:Literal ID="LiteralTree" runat="server" /></ul>
