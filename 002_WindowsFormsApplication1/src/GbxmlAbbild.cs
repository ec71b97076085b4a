/*
 * Holds the gbXML schema version and the length, area, volume and temperature unit strings of a
 * building image, with its format preset at construction.
 */
using System;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
   /// <summary>Abbild, das aus einem gbXML-Modell abgeleitet wird.</summary>
   internal sealed class GbxmlAbbild : GebaeudeAbbild
   {
      /// <summary>
      /// The inherited Format is set here, so every new instance reports GBXML before any other
      /// property is assigned.
      /// </summary>
      public GbxmlAbbild() { Format = "GBXML"; }

      /// <summary>gbXML-Schemaversion.</summary>
      public string Version { get; set; }
      /// <summary>Einheiten des Modells.</summary>
      public string Laengeneinheit { get; set; }
      public string Flaecheneinheit { get; set; }
      public string Volumeneinheit { get; set; }
      public string Temperatureinheit { get; set; }
   }
}
