<%@ Page Language="C#" Inherits="Bravavel.GoFr.ReportingForms" %>
<%@ Register TagPrefix="uc" TagName="CenterBlockControl" Src="~/Controls/CenterBlockControl.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolderCenterPanel" runat="server">
    <uc:CenterBlockControl ID="CenterBlockControl1" runat="server" />
</asp:Content>
