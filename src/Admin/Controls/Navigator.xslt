<?xml version="1.0" encoding="utf-8"?>
<!-- Renders a menu file as a row of sections; the current page's entry is bold. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" omit-xml-declaration="yes" />
  <xsl:param name="CurrentPage" />
  <xsl:param name="BaseRef" />
  <xsl:template match="/menu">
    <table class="menu" cellpadding="4">
      <tr>
        <xsl:for-each select="section">
          <td valign="top">
            <b><xsl:value-of select="@title" /></b>
            <xsl:for-each select="item">
              <br />
              <a href="{$BaseRef}/{@page}">
                <xsl:choose>
                  <xsl:when test="substring(@page, string-length(@page) - string-length($CurrentPage) + 1) = $CurrentPage and string-length($CurrentPage) &gt; 0">
                    <b><xsl:value-of select="@title" /></b>
                  </xsl:when>
                  <xsl:otherwise><xsl:value-of select="@title" /></xsl:otherwise>
                </xsl:choose>
              </a>
            </xsl:for-each>
          </td>
        </xsl:for-each>
      </tr>
    </table>
  </xsl:template>
</xsl:stylesheet>
