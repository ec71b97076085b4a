/*
 * Provides code constants and value helpers for reading construction data from the project file.
 * It also estimates where the insulation sits in exterior walls. Einstufen ranks one
 * construction's layers. Hinweis applies Einstufen to every exterior wall of a project that has
 * its constructions read, and raises one warning when most of the classified walls are insulated
 * on the inside.
 */
using System;
using System.Linq;
using SpeicherEngine;

namespace WindowsFormsApplication1;

internal static class SqprojBauteilcodes
{
    internal const int SCHICHT_DAEMMUNG = 3;

    internal const int SCHICHT_LUFT = 2;

    internal const int BELUEFTUNG_STARK = 4;

    internal const int STOFF_DAEMMSTOFF = 1;

    internal const int ROLLE_BODEN = 8;

    internal const int ROLLE_DECKE = 7;

    internal const int ROLLE_DACH = 9;

    internal const int ELEMENT_WAND = 1;

    internal const int ELEMENT_TUER = 2;

    internal const int ELEMENT_FENSTER = 3;

    internal const int ELEMENT_DECKE = 4;

    internal const int ELEMENT_DACH = 5;

    internal const int ELEMENT_BODENPLATTE = 11;

    internal const int NACHBAR_BEHEIZT = 1;

    internal const int NACHBAR_UNBEHEIZT = 2;

    internal const int NACHBAR_AUSSEN = 3;

    internal const int NACHBAR_ERDREICH = 5;

    internal const int HEIZUNG_BEHEIZT = 1;

    internal const int HEIZUNG_UNBEHEIZT = 2;

    internal const int HEIZUNG_GETRENNT = 4;

    internal const int LEVEL_HUELLFLAECHE = 3;

    internal const double PLATZHALTER = -9.8765432199E+08;

    internal const string NULLKENNUNG = "aaaaaaaa-aaaa-aaaa-aaaa-aaaaaaaaaaaa";

    internal const double CP_KJ_GRENZE = 50.0;

    /// <summary>
    /// Returns (null, null) when the code is null or missing from STOFFGRUPPE_AUS_CODE. A null name
    /// is looked up as an empty key.
    /// </summary>
    internal static ValueTuple<string?, string?> Stoffgliederung(int? code, string? name)
    {
        if (code == null || !BauteilkatalogImport.STOFFGRUPPE_AUS_CODE.ContainsKey(code.Value))
            return (null, null);
        (var gruppe, var stoffart, _) = BauteilkatalogImport.GliederungAusCode(code.Value,
            Baustoffabgleich.Schluessel(name ?? ""), out _);
        return (gruppe, stoffart);
    }

    /// <summary>
    /// True only for a non-null, non-zero code that has no material group entry.
    /// </summary>
    internal static bool StoffgruppeUnbekannt(int? code) =>
        code is { } c && c != 0 && !BauteilkatalogImport.STOFFGRUPPE_AUS_CODE.ContainsKey(c);

    /// <summary>
    /// Anything at or below -1e8, such as PLATZHALTER, counts as unset and becomes null. For
    /// example, -9.87e8 gives null, while 0.035 stays 0.035.
    /// </summary>
    internal static double? Gesetzt(double? w) => w > -1e8 ? w : null;

    /// <summary>
    /// Returns the normalized GUID. It gives null when the text does not normalize or equals
    /// NULLKENNUNG, compared case-insensitively.
    /// </summary>
    internal static string? Kennung(string? text)
    {
        var guid = IfcAbbildBauer.GuidNormalform(text);
        return guid == null || string.Equals(guid, NULLKENNUNG, StringComparison.OrdinalIgnoreCase) ? null : guid;
    }

    /// <summary>
    /// Unlike Kennung, this returns the trimmed original text, and non-GUID text passes through. It
    /// gives null only for blank text or text that normalizes to NULLKENNUNG.
    /// </summary>
    internal static string? Verweis(string? text)
    {
        if (string.IsNullOrWhiteSpace(text)) return null;
        var guid = IfcAbbildBauer.GuidNormalform(text);
        return guid != null && string.Equals(guid, NULLKENNUNG, StringComparison.OrdinalIgnoreCase) ? null : text.Trim();
    }

    /// <summary>
    /// Values below 50 are taken as kJ/(kg K) and scaled: 0.84 becomes 840. A value of 1000 stays
    /// 1000. Zero, negative or null input gives null.
    /// </summary>
    internal static double? CpJkgK(double? roh) =>
        roh is > 0 ? roh < CP_KJ_GRENZE ? roh.Value * 1000 : roh.Value : null;
}

internal static class SqprojDaemmlage
{
    internal const double TRAGEND_MIN_DICKE_M = 0.05;

    internal const double ANTEIL_MIN = 0.75;

    internal enum Lage { Unbestimmt, Innen, Mittig, Aussen }

    internal static bool IstAussenwand(SqprojHuellflaeche h) =>
        h.Elementtyp == SqprojBauteilcodes.ELEMENT_WAND
        && (h.Nachbarart is SqprojBauteilcodes.NACHBAR_AUSSEN or SqprojBauteilcodes.NACHBAR_ERDREICH);

    /// <summary>
    /// Picks the insulation layer with the greatest d/λ. Layers with both values get +1e6, so they
    /// always outrank layers ranked only by thickness. Bearing layers (non-insulation, at least
    /// 0.05 m, null thickness excluded) are then sought before and after that layer. Example:
    /// concrete 0.2 m, insulation, then plaster 0.01 m. Here only the earlier side has a bearing
    /// layer, so the result is Aussen.
    /// </summary>
    internal static Lage Einstufen(SqprojAufbau? aufbau)
    {
        if (aufbau is not { Schichten.Count: >= 2 }) return Lage.Unbestimmt;
        var schichten = aufbau.Schichten;
        static bool Tragend(SqprojSchicht x) => !x.IstDaemmung && x.DickeM >= TRAGEND_MIN_DICKE_M;
        var i = -1;
        var ri = -1.0;
        for (var k = 0; k < schichten.Count; k++)
        {
            if (!schichten[k].IstDaemmung) continue;
            var r = schichten[k] is { DickeM: > 0, LambdaWmK: > 0 } s
                ? s.DickeM!.Value / s.LambdaWmK!.Value + 1e6
                : schichten[k].DickeM ?? 0;
            if (r > ri) { ri = r; i = k; }
        }
        if (i < 0) return Lage.Unbestimmt;
        var innen = schichten.Take(i).Any(Tragend);
        var aussen = schichten.Skip(i + 1).Any(Tragend);
        // Both sides give Mittig, only the earlier side gives Aussen, only the later side gives
        // Innen, and neither gives Unbestimmt.
        return innen && aussen ? Lage.Mittig : !aussen ? !innen ? Lage.Unbestimmt : Lage.Aussen : Lage.Innen;
    }

    /// <summary>
    /// Only walls facing outside or ground count, and only with a known construction and a
    /// determinate position. Example: 3 Innen out of 4 classified gives 3 ≥ 0.75·4, so the warning
    /// is raised. The 1e-9 tolerance keeps exact ratios from failing to rounding.
    /// </summary>
    internal static PruefMeldung? Hinweis(SqprojAbbild? projekt)
    {
        if (projekt is not { BauteileGelesen: true }) return null;
        var innen = 0;
        var gesamt = 0;
        foreach (var h in projekt.Huellflaechen)
        {
            if (!IstAussenwand(h) || h.AufbauKennung == null
                || !projekt.Aufbauten.TryGetValue(h.AufbauKennung, out var a)) continue;
            var lage = Einstufen(a);
            if (lage == Lage.Unbestimmt) continue;
            gesamt++;
            if (lage == Lage.Innen) innen++;
        }
        if (innen == 0 || innen < ANTEIL_MIN * gesamt - 1e-9) return null;
        return new(PruefStufe.Warnung, "IMP_SQ_PROT_DAEMMUNG_INNEN",
            new[] { SqprojProtokoll.Z(innen), SqprojProtokoll.Z(gesamt) });
    }
}
