<?xml version="1.0" encoding="UTF-8"?>
<!-- CDA (urn:hl7-org:v3) to HTML: header data, then each section with its title and narrative text. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:n1="urn:hl7-org:v3" exclude-result-prefixes="n1">
  <xsl:output method="html" encoding="UTF-8" indent="yes"/>

  <xsl:template match="/">
    <html>
      <head>
        <title><xsl:value-of select="n1:ClinicalDocument/n1:title"/></title>
        <style>
          body { font-family: sans-serif; margin: 1em; }
          table { border-collapse: collapse; }
          td, th { border: 1px solid #ccc; padding: 2px 6px; }
          .header td { border: none; }
        </style>
      </head>
      <body>
        <xsl:apply-templates select="n1:ClinicalDocument"/>
      </body>
    </html>
  </xsl:template>

  <xsl:template match="n1:ClinicalDocument">
    <h1><xsl:value-of select="n1:title"/></h1>
    <table class="header">
      <xsl:for-each select="n1:recordTarget/n1:patientRole">
        <tr>
          <td>Patient</td>
          <td>
            <xsl:apply-templates select="n1:patient/n1:name[1]"/>
            <xsl:if test="n1:patient/n1:birthTime/@value">
              <xsl:text>, geb. </xsl:text>
              <xsl:call-template name="date"><xsl:with-param name="value" select="n1:patient/n1:birthTime/@value"/></xsl:call-template>
            </xsl:if>
          </td>
        </tr>
      </xsl:for-each>
      <xsl:for-each select="n1:author/n1:assignedAuthor">
        <tr>
          <td>Verfasser</td>
          <td>
            <xsl:apply-templates select="n1:assignedPerson/n1:name[1]"/>
            <xsl:if test="n1:representedOrganization/n1:name">
              <xsl:text>, </xsl:text><xsl:value-of select="n1:representedOrganization/n1:name"/>
            </xsl:if>
          </td>
        </tr>
      </xsl:for-each>
      <xsl:if test="n1:effectiveTime/@value">
        <tr>
          <td>Datum</td>
          <td><xsl:call-template name="date"><xsl:with-param name="value" select="n1:effectiveTime/@value"/></xsl:call-template></td>
        </tr>
      </xsl:if>
    </table>
    <xsl:apply-templates select="n1:component/n1:structuredBody/n1:component/n1:section"/>
    <xsl:apply-templates select="n1:component/n1:nonXMLBody"/>
  </xsl:template>

  <xsl:template match="n1:section">
    <div class="section">
      <h2><xsl:value-of select="n1:title"/></h2>
      <xsl:apply-templates select="n1:text"/>
      <xsl:apply-templates select="n1:component/n1:section"/>
    </div>
  </xsl:template>

  <xsl:template match="n1:nonXMLBody">
    <p>Das Dokument enthält keinen strukturierten Text.</p>
  </xsl:template>

  <xsl:template match="n1:name">
    <!-- A birth name (qualifier BR) is not part of the name shown. -->
    <xsl:for-each select="n1:prefix | n1:given | n1:family[not(@qualifier = 'BR')] | n1:suffix">
      <xsl:if test="position() &gt; 1"><xsl:text> </xsl:text></xsl:if>
      <xsl:value-of select="."/>
    </xsl:for-each>
    <xsl:if test="not(*)"><xsl:value-of select="."/></xsl:if>
  </xsl:template>

  <!-- yyyyMMdd[HHmm] as dd.MM.yyyy [HH:mm] -->
  <xsl:template name="date">
    <xsl:param name="value"/>
    <xsl:value-of select="concat(substring($value, 7, 2), '.', substring($value, 5, 2), '.', substring($value, 1, 4))"/>
    <xsl:if test="string-length($value) &gt;= 12">
      <xsl:value-of select="concat(' ', substring($value, 9, 2), ':', substring($value, 11, 2))"/>
    </xsl:if>
  </xsl:template>

  <!-- Narrative block -->
  <xsl:template match="n1:text"><div class="text"><xsl:apply-templates/></div></xsl:template>
  <xsl:template match="n1:paragraph"><p><xsl:apply-templates/></p></xsl:template>
  <xsl:template match="n1:content"><span><xsl:apply-templates/></span></xsl:template>
  <xsl:template match="n1:br"><br/></xsl:template>
  <xsl:template match="n1:list[@listType='ordered']"><ol><xsl:apply-templates/></ol></xsl:template>
  <xsl:template match="n1:list"><ul><xsl:apply-templates/></ul></xsl:template>
  <xsl:template match="n1:item"><li><xsl:apply-templates/></li></xsl:template>
  <xsl:template match="n1:caption"><b><xsl:apply-templates/></b></xsl:template>
  <xsl:template match="n1:table | n1:thead | n1:tbody | n1:tfoot | n1:tr | n1:th | n1:td">
    <xsl:element name="{local-name()}"><xsl:apply-templates/></xsl:element>
  </xsl:template>
  <xsl:template match="n1:footnote | n1:renderMultiMedia"/>
</xsl:stylesheet>
