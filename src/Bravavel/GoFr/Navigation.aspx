<%@ Page Language="C#" Inherits="Bravavel.GoFr.Navigation" MasterPageFile="~/MasterPages/Navigation.Master" %>
<%@ Register TagPrefix="uc" TagName="TreeContentsControl" Src="~/Controls/TreeContentsControl.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:TreeContentsControl ID="TreeControl" runat="server" />
</asp:Content>
