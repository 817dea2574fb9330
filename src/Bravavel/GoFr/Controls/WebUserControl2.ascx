<%@ Control Language="C#" Inherits="Bravavel.GoFr.Controls.WebUserControl2" %>
