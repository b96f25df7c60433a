<?xml version="1.0" encoding="utf-8"?>
<!-- Печатная форма отчета СОЭД: параметры запроса и строки отчета (атрибуты каждой строки - столбцы) -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8"/>
  <xsl:template match="/">
    <html>
      <head><title>Отчет</title></head>
      <body>
        <h3>Отчет <xsl:value-of select="//Инфо/@Код"/> от <xsl:value-of select="//Отчет/@датаОтчета"/></h3>
        <table border="1" cellspacing="0" cellpadding="3">
          <xsl:for-each select="//Документ/*">
            <tr><td><xsl:value-of select="name()"/></td><td><xsl:value-of select="."/></td></tr>
          </xsl:for-each>
        </table>
        <p/>
        <table border="1" cellspacing="0" cellpadding="3">
          <tr><xsl:for-each select="(//Отчет/*[@*])[1]/@*"><th><xsl:value-of select="name()"/></th></xsl:for-each></tr>
          <xsl:for-each select="//Отчет/*[@*]">
            <tr><xsl:for-each select="@*"><td><xsl:value-of select="."/></td></xsl:for-each></tr>
          </xsl:for-each>
        </table>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
