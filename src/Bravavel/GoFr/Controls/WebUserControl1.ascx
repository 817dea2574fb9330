<%@ Control Language="C#" Inherits="Bravavel.GoFr.Controls.WebUserControl1" %>
<asp:PlaceHolder ID="PlaceHolderAnswer" runat="server"><div class="answer"><%= SelectAnswer %></div></asp:PlaceHolder>
<asp:PlaceHolder ID="PlaceHolderLogin" runat="server">
    <p>Войдите на сайт, чтобы подтвердить e-mail.</p>
    <cac:LoginForm ID="LoginFormForLoginPage1" runat="server" />
</asp:PlaceHolder>
