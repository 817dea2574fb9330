<%@ Page Language="C#" Inherits="Bravavel.GoFr.PopUpWindow" %>
<%@ Register TagPrefix="uc" TagName="CenterBlockControl" Src="~/Controls/CenterBlockControl.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>Бюджетные учреждения</title></head>
<body class="popup">
    <form id="form1" runat="server">
        <uc:CenterBlockControl ID="CenterBlockControl1" runat="server" />
    </form>
</body>
</html>
