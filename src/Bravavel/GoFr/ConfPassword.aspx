<%@ Page Language="C#" Inherits="Bravavel.GoFr.ConfPassword" MasterPageFile="~/MasterPages/Site1.Master" %>
<%@ Register TagPrefix="uc" TagName="CenterBlockControl" Src="~/Controls/CenterBlockControl.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolderCenterPanel" runat="server">
    <uc:CenterBlockControl ID="CenterBlockControl1" runat="server" />
</asp:Content>
