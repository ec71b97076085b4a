using System;
using System.Linq;
using System.Text.Json;
using ClosedXML.Excel;
using PELLABEX.Spezifikation;
using PELLABEX.Steuerung;
using PELLABEX.Trennung;

namespace PELLABEX.Kern;

/// <summary>Eine Zuordnung Schlüsselmuster zu buildingTypeEnum.</summary>
internal sealed class Gebaeudetypregel
{
    /// <summary>Legt eine Regel mit normiertem Muster und gültigem Wert fest.</summary>
    internal Gebaeudetypregel(string muster, string wert)
    {
        // Null, empty and whitespace-only patterns are rejected before normalizing.
        if (string.IsNullOrWhiteSpace(muster))
        {
            throw new ArgumentException(
                "Die Regel braucht ein Muster.", nameof(muster));
        }

        // The value must match an entry of the gbXML type list exactly, case included, because the
        // comparison is ordinal and the value is not normalized first.
        if (!GbxmlVokabular.Gebaeudearten.Contains(wert, StringComparer.Ordinal))
        {
            throw new ArgumentException("Kein Wert von buildingTypeEnum: " + wert,
                                        nameof(wert));
        }

        // Only the pattern is stored normalized, so it compares against keys normalized by the
        // same routine.
        this.Muster = GebaeudeExportProfil.Normieren(muster);
        this.Wert = wert;
    }

    /// <summary>Enthaltener Teil des Schlüssels, normiert.</summary>
    internal string Muster { get; }

    /// <summary>Zugewiesener Wert der Aufzählung.</summary>
    internal string Wert { get; }

}

/// <summary>
/// Ergebnis der Einordnung eines Gebäudes.
/// </summary>
/// <param name="Wert">Gelesener Rohwert des Projektes.</param>
/// <param name="Bekannt">True, wenn Wert aus der Aufzählung gbXML stammt.</param>
/// <param name="Normiert">Gesetzter buildingTypeEnum.</param>
internal readonly record struct Gebaeudetypwahl(
    string Wert,
    bool Bekannt,
    string Normiert);

/// <summary>Modulzustand zum Gbxml-Export.</summary>
public static class GebaeudeExportRegeln
{
    /// <summary>
    /// Being a constant, changing it needs a rebuild.
    /// </summary>
    private const bool FREIGABE_GBXML_EXPORT = true;

    /// <summary>
    /// True, wenn der gbXML-Export freigegeben ist.
    /// </summary>
    public static bool GbxmlExportFreigegeben => FREIGABE_GBXML_EXPORT;

}
