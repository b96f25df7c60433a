<?xml version="1.0" encoding="utf-8"?>
<!-- Печатная форма запроса на формирование отчета СОЭД: получатель и параметры запроса -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8"/>
  <xsl:template match="/">
    <html>
      <head><title>Запрос на формирование отчета</title></head>
      <body>
        <h3>Запрос на формирование отчета</h3>
        <p>Получатель: <xsl:value-of select="//Получатель/@Наименование"/> (<xsl:value-of select="//Получатель/@Email"/>)</p>
        <table border="1" cellspacing="0" cellpadding="3">
          <xsl:for-each select="//Документ/*">
            <tr><td><xsl:value-of select="name()"/></td><td><xsl:value-of select="."/></td></tr>
          </xsl:for-each>
        </table>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
