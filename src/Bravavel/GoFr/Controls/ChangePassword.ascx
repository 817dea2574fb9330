<%@ Control Language="C#" Inherits="Bravavel.GoFr.Controls.ChangePassword" %>
<asp:Button ID="btnChange" runat="server" Text="Сменить пароль" OnClick="btnChange_Click" />
