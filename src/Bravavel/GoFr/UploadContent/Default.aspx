<%@ Page Language="C#" Inherits="Bravavel.GoFr.UploadContent.Default" MasterPageFile="~/UploadContent/Upload.master" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolderCenterPanel" runat="server">
    <h2>Загрузка содержимого</h2>
    <ul>
        <li><a href="UploadBook.aspx">Загрузить книгу (XML)</a></li>
        <li><a href="Upload.aspx">Загрузить список агентств (XML)</a></li>
    </ul>
</asp:Content>
