<?xml version="1.0" encoding="utf-8"?>
<!-- gbXML surfaces to a VRML 2.0 world: one shape per Surface, one face per PolyLoop in its
     PlanarGeometry. Exterior, interior and underground surfaces take the transparency that
     GBSClient passes as ExteriorTrans, InteriorTrans and UndergroundTrans. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:gb="http://www.gbxml.org/schema">
  <xsl:output method="text" encoding="utf-8" />
  <xsl:param name="ExteriorTrans" select="'0.4'" />
  <xsl:param name="InteriorTrans" select="'0.6'" />
  <xsl:param name="UndergroundTrans" select="'0.4'" />

  <xsl:template match="/">
    <xsl:text>#VRML V2.0 utf8&#10;</xsl:text>
    <xsl:apply-templates select="//gb:Surface" />
  </xsl:template>

  <xsl:template match="gb:Surface">
    <xsl:variable name="type" select="@surfaceType" />
    <xsl:variable name="trans">
      <xsl:choose>
        <xsl:when test="starts-with($type, 'Underground') or $type = 'SlabOnGrade'"><xsl:value-of select="$UndergroundTrans" /></xsl:when>
        <xsl:when test="starts-with($type, 'Interior') or $type = 'Ceiling' or $type = 'Air'"><xsl:value-of select="$InteriorTrans" /></xsl:when>
        <xsl:otherwise><xsl:value-of select="$ExteriorTrans" /></xsl:otherwise>
      </xsl:choose>
    </xsl:variable>
    <xsl:variable name="color">
      <xsl:choose>
        <xsl:when test="starts-with($type, 'Underground') or $type = 'SlabOnGrade'">0.5 0.4 0.3</xsl:when>
        <xsl:when test="starts-with($type, 'Interior') or $type = 'Ceiling' or $type = 'Air'">0.8 0.8 0.6</xsl:when>
        <xsl:when test="$type = 'Roof'">0.7 0.3 0.3</xsl:when>
        <xsl:otherwise>0.6 0.7 0.8</xsl:otherwise>
      </xsl:choose>
    </xsl:variable>
    <xsl:text># </xsl:text><xsl:value-of select="@id" /><xsl:text> (</xsl:text><xsl:value-of select="$type" /><xsl:text>)&#10;</xsl:text>
    <xsl:text>Shape {&#10;  appearance Appearance { material Material { diffuseColor </xsl:text>
    <xsl:value-of select="$color" />
    <xsl:text> transparency </xsl:text><xsl:value-of select="$trans" />
    <xsl:text> } }&#10;  geometry IndexedFaceSet {&#10;    solid FALSE&#10;    coord Coordinate { point [&#10;</xsl:text>
    <xsl:for-each select="gb:PlanarGeometry/gb:PolyLoop/gb:CartesianPoint">
      <xsl:text>      </xsl:text>
      <xsl:value-of select="gb:Coordinate[1]" /><xsl:text> </xsl:text>
      <xsl:value-of select="gb:Coordinate[2]" /><xsl:text> </xsl:text>
      <xsl:value-of select="gb:Coordinate[3]" /><xsl:text>,&#10;</xsl:text>
    </xsl:for-each>
    <xsl:text>    ] }&#10;    coordIndex [</xsl:text>
    <xsl:for-each select="gb:PlanarGeometry/gb:PolyLoop/gb:CartesianPoint">
      <xsl:text> </xsl:text><xsl:value-of select="position() - 1" />
    </xsl:for-each>
    <xsl:text> -1 ]&#10;  }&#10;}&#10;</xsl:text>
  </xsl:template>
</xsl:stylesheet>
