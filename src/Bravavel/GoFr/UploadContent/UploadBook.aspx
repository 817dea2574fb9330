<%@ Page Language="C#" Inherits="Bravavel.GoFr.UploadContent.UploadBook" MasterPageFile="~/UploadContent/Upload.master" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolderCenterPanel" runat="server">
    <h2>Загрузка книги</h2>
    <p><label>Раздел <asp:DropDownList ID="DropDownListrazdel" runat="server" /></label></p>
    <p><label>Файл XML <asp:FileUpload ID="FileUploadXML" runat="server" /></label></p>
    <asp:Button ID="ButtonUploadContent" runat="server" Text="Загрузить" OnClick="ButtonUploadContent_Click" />
    <asp:Label ID="LabelMsg" runat="server" />
    <asp:Literal ID="lit" runat="server" />
</asp:Content>
