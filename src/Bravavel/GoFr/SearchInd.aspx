<%@ Page Language="C#" Inherits="Bravavel.GoFr.SearchInd" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>Индексация книги</title></head>
<body>
    <form id="form1" runat="server">
        <asp:Literal ID="Liter" runat="server" />
    </form>
</body>
</html>
