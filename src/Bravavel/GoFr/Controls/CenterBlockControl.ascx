<%@ Control Language="C#" Inherits="Bravavel.GoFr.Controls.CenterBlockControl" %>
<div class="center-block">
    <asp:Repeater ID="RepeaterCenterPanel" runat="server" OnItemCreated="RepeaterCenterPanelItemCreated">
        <ItemTemplate></ItemTemplate>
    </asp:Repeater>
</div>
