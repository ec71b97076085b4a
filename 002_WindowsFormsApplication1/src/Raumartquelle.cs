using System.Globalization;

namespace WindowsFormsApplication1;

/// <summary>
/// Kennungen der Herkunft einer Raumart und deren Ablesung aus einem Modellraum.
/// </summary>
internal static class Raumartquelle {

    /// <summary>
    /// Der Raumtypcode des Modells, in der Raumarttafel gefunden.
    /// </summary>
    internal const string IFC_RAUMTYP = "IFC_RAUMTYP";

    /// <summary>
    /// Der Raumtypcode des Modells, über die Raumnamentafel erkannt.
    /// </summary>
    internal const string IFC_KATEGORIE = "IFC_KATEGORIE";

    /// <summary>
    /// Die Klassifikation des Raums (<c>System|Ident</c>).
    /// </summary>
    internal const string IFC_KLASSIFIKATION = "IFC_KLASSIFIKATION";

    /// <summary>
    /// Der Langname des Raums, über die Raumnamentafel erkannt.
    /// </summary>
    internal const string IFC_LANGNAME = "IFC_LANGNAME";

    /// <summary>
    /// Der Raumtyp eines gbXML-Raums.
    /// </summary>
    internal const string GBXML_RAUMTYP = "GBXML_RAUMTYP";

    /// <summary>
    /// Liest die Raumart eines Raums: bei gbXML den Raumtyp, sonst der Reihe nach
    /// Raumtypcode, Klassifikation und Langname.
    /// </summary>
    internal static Raumartangabe Lesen(string format, AbbildRaum? r) {
        if (r is null)
            return Raumartangabe.Keine;

        // For gbXML only the room type counts. IFC code, classification and long name are never
        // read, and an empty type gives Keine.
        if (string.Equals(format, "GBXML", StringComparison.Ordinal)) {
            string gbTyp = (r.Raumtyp ?? "").Trim();
            if (gbTyp.Length == 0)
                return Raumartangabe.Keine;
            IReadOnlyList<string> gbKand = GbxmlRaumtyptafel.Kandidaten(gbTyp);
            // Both flags come from the candidate list: "W" marks residential use and "14" marks a
            // kitchen.
            return new Raumartangabe(
                GBXML_RAUMTYP, gbTyp, gbTyp, gbKand,
                gbKand.Contains("W"), gbKand.Contains("14"));
        }

        string code = Raumarttafel.Code(r.Raumtyp);
        if (code.Length > 0) {
            IReadOnlyList<string> k = Raumarttafel.Kandidaten(code);
            // A direct hit in the code table wins over every other source. Here the flags come
            // from the code sets, not from the candidates.
            if (k.Count > 0)
                return new Raumartangabe(
                    IFC_RAUMTYP, code, code, k,
                    Raumarttafel.WOHNCODES.Contains(code),
                    Raumarttafel.KUECHENCODES.Contains(code));
            // A code missing from the code table gets a second chance through its usage stem in
            // the name table, and is reported as IFC_KATEGORIE.
            string stamm = GebaeudeZonierung.Nutzung(code);
            IReadOnlyList<string> ka = Raumnamentafel.Kandidaten(stamm);
            if (ka.Count > 0)
                return new Raumartangabe(
                    IFC_KATEGORIE, code, code, ka,
                    Raumnamentafel.Wohnen(stamm), Raumnamentafel.Kueche(stamm));
        }

        (string Wert, IReadOnlyList<string> Kandidaten)? kl = Klassifikation(r.Klassifikation);
        // A classification says nothing about residential or kitchen use, so both flags stay null.
        if (kl is { Wert: { } kw, Kandidaten: { } kc })
            return new Raumartangabe(IFC_KLASSIFIKATION, code, kw, kc, null, null);

        string lang = (r.Langname ?? "").Trim();
        if (lang.Length > 0) {
            string stamm = GebaeudeZonierung.Nutzung(lang);
            IReadOnlyList<string> k = Raumnamentafel.Kandidaten(stamm);
            if (k.Count > 0)
                return new Raumartangabe(
                    IFC_LANGNAME, code, lang, k,
                    Raumnamentafel.Wohnen(stamm), Raumnamentafel.Kueche(stamm));
        }

        // Ein Code ohne Treffer in den Tafeln bleibt als Angabe ohne Kandidaten erhalten.
        if (code.Length > 0)
            return new Raumartangabe(
                IFC_RAUMTYP, code, code, Array.Empty<string>(), false, false);
        return Raumartangabe.Keine;
    }

    /// <summary>
    /// Die Klassifikation des Raums als <c>System|Ident</c>. Bei einem System nach DIN&#160;V&#160;18599
    /// gilt ein numerischer Ident von 1 bis 43 direkt als Profilnummer, sonst wird der Ident
    /// über die Raumnamentafel erkannt.
    /// </summary>
    private static (string Wert, IReadOnlyList<string> Kandidaten)? Klassifikation(string? klassifikation) {
        if (string.IsNullOrWhiteSpace(klassifikation))
            return null;
        // Without '|' the whole text is the ident and the system is empty, so the direct
        // DIN-number path cannot apply.
        int zeichen = klassifikation.IndexOf('|');
        string system = zeichen < 0 ? "" : klassifikation.Substring(0, zeichen).Trim();
        string ident  = (zeichen < 0 ? klassifikation : klassifikation.Substring(zeichen + 1)).Trim();
        if (ident.Length == 0)
            return null;
        // NumberStyles.None rejects signs, blanks and separators. "DIN 18599|7" yields key "7".
        // Since only 1 to 43 pass, 70/71 never turn into EFH/MFH here.
        if (system.Contains("18599", StringComparison.Ordinal) &&
            int.TryParse(ident, NumberStyles.None, CultureInfo.InvariantCulture, out int nummer) &&
            nummer is >= 1 and <= 43)
            return (ident, new[] { Raumprofilschluessel.Din(nummer) });
        // Any other ident, or a number outside 1 to 43, falls through to name recognition. No hit
        // returns null so the long name is tried next.
        IReadOnlyList<string> k = Raumnamentafel.Kandidaten(GebaeudeZonierung.Nutzung(ident));
        return k.Count > 0 ? (ident, k) : null;
    }
}
