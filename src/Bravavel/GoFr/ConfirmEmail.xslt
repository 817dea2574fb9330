<?xml version="1.0" encoding="utf-8"?>
<!-- The mail that asks a user to confirm the e-mail: <data> with full-name, url, id and login. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" />
  <xsl:template match="/data">
    <html>
      <body>
        <p>Уважаемый(ая) <xsl:value-of select="full-name" />!</p>
        <p>Вы указали этот адрес на сайте (логин <xsl:value-of select="login" />). Чтобы подтвердить его, перейдите по ссылке:</p>
        <p><a href="{url}"><xsl:value-of select="url" /></a></p>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
