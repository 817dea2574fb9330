<?xml version="1.0" encoding="utf-8"?>
<!-- The administrator's mail about a new client: the <data> of Default.aspx and FullRegistrationControl. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" />
  <xsl:template match="/data">
    <html>
      <body>
        <h3>Новый клиент на сайте</h3>
        <table border="1" cellpadding="4">
          <tr><td>Логин</td><td><xsl:value-of select="login" /></td></tr>
          <tr><td>Дата</td><td><xsl:value-of select="date" /></td></tr>
          <tr><td>Номер на сайте</td><td><xsl:value-of select="id" /></td></tr>
          <tr><td>Номер в службе пользователей</td><td><xsl:value-of select="bitrixId" /></td></tr>
          <tr><td>ФИО</td><td><xsl:value-of select="full-name" /></td></tr>
          <tr><td>E-mail</td><td><xsl:value-of select="email" /></td></tr>
          <tr><td>Телефон</td><td><xsl:value-of select="phone" /></td></tr>
          <tr><td>Регион</td><td><xsl:value-of select="region" /></td></tr>
          <tr><td>Индекс</td><td><xsl:value-of select="index" /></td></tr>
          <tr><td>Город</td><td><xsl:value-of select="city" /></td></tr>
          <tr><td>Улица</td><td><xsl:value-of select="street" /></td></tr>
          <tr><td>Дом</td><td><xsl:value-of select="home" /></td></tr>
          <tr><td>Форма</td><td><xsl:value-of select="form" /></td></tr>
          <tr><td>Организация</td><td><xsl:value-of select="company" /></td></tr>
          <tr><td>ИНН</td><td><xsl:value-of select="inn" /></td></tr>
        </table>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
