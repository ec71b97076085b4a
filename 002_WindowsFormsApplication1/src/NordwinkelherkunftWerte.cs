/*
 * Converts between Nordwinkelherkunft values and their stored text constants, so writing with Wert
 * and reading back with Aus returns Datei, Eingabe or Annahme unchanged.
 */
using System;

namespace WindowsFormsApplication1
{
    /// Gespeicherte Textwerte der Nordwinkel-Herkunft und ihre Umwandlung.
    internal static class NordwinkelherkunftWerte
    {
        internal const string ANNAHME = "ANNAHME";
        internal const string DATEI   = "DATEI";
        internal const string EINGABE = "EINGABE";

        /// <summary>
        /// Any value other than Datei or Eingabe falls back to ANNAHME.
        /// </summary>
        internal static string Wert(Nordwinkelherkunft h) =>
            h == Nordwinkelherkunft.Datei   ? DATEI :
            h == Nordwinkelherkunft.Eingabe ? EINGABE : ANNAHME;

        /// <summary>
        /// The match is exact and case-sensitive after trimming, so " DATEI " gives Datei, while
        /// "datei", null or unknown text gives null.
        /// </summary>
        internal static Nordwinkelherkunft? Aus(string wert) =>
            (wert ?? "").Trim() == DATEI   ? (Nordwinkelherkunft?)Nordwinkelherkunft.Datei :
            (wert ?? "").Trim() == EINGABE ? Nordwinkelherkunft.Eingabe :
            (wert ?? "").Trim() == ANNAHME ? (Nordwinkelherkunft?)Nordwinkelherkunft.Annahme :
            null;
    }
}
