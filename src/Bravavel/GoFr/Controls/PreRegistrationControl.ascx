<%@ Control Language="C#" Inherits="Bravavel.GoFr.Controls.PreRegistrationControl" %>
<div class="pre-registration">
    <p><label>Фамилия* <asp:TextBox ID="txtLastName" runat="server" /></label> <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtLastName" ErrorMessage="Введите фамилию" Display="Dynamic" EnableClientScript="false" CssClass="red" /></p>
    <p><label>Имя* <asp:TextBox ID="txtFirstName" runat="server" /></label> <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtFirstName" ErrorMessage="Введите имя" Display="Dynamic" EnableClientScript="false" CssClass="red" /></p>
    <p><label>Отчество <asp:TextBox ID="txtMiddleName" runat="server" /></label></p>
    <p><label>E-mail* <asp:TextBox ID="txtEmail" runat="server" /></label> <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtEmail" ErrorMessage="Введите e-mail" Display="Dynamic" EnableClientScript="false" CssClass="red" /></p>
    <asp:Button ID="btnNext" runat="server" Text="Продолжить регистрацию" OnClick="btnNext_Click" />
</div>
