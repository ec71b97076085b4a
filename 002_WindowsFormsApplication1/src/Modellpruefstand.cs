/*
 * Holds the read check state of one building model as plain internal fields; the collection fields
 * start empty, so readers such as Lueckenstand.Bilden can enumerate Zonen without a null check.
 * The helper members answer questions from these fields: whether an owner has a calendar entry,
 * which high air change applies without heat recovery, the largest number in semicolon lists, and
 * a zone's usage with the calendar as fallback.
 */
namespace WindowsFormsApplication1;

/// <summary>Der gelesene Prüfstand eines Gebäudemodells.</summary>
internal sealed class Modellpruefstand
{
    internal int IdGebaeude;
    /// <summary>
    /// Lueckenstand.Lesen loads the project's constructions by this ID.
    /// </summary>
    internal int IdProjekt;

    internal string? Gebaeudeart;
    internal string? Wohngebaeude;
    internal string? Baualtersklasse;
    internal string? Energiestandard;
    internal string? Feiertagsland;
    internal double? Nutzflaeche;
    internal double? Raumhoehe;

    internal double? FlaecheNutzer;

    internal double? Luftwechselrate;

    internal double? Bauweise;
    internal double? SollTag;
    internal bool KuehlungAktiv;
    internal string? Regelgroesse;
    internal bool HeizkreisAktiv;
    internal bool KuehluebergabeAktiv;
    internal string? Sommerklimaregion;
    internal double? Fensterdurchlassgrad;

    internal double? FlaecheAussenwand, UAussenwand, FlaecheFenster, UFenster;
    internal double? FlaecheDach, UDach, FlaecheGrund, UGrund;

    internal System.Collections.Generic.IReadOnlyDictionary<int, string>? GeschossJeBauteil;

    internal System.Collections.Generic.IReadOnlyDictionary<int, (string Bezeichnung, string Datei)>? DateinamenJeBauteil;

    internal bool FerienBestand;

    internal bool KlimaregionVorhanden;

    internal string? Nordwinkelherkunft;
    internal int? FerienQuelle;
    internal int? SaisonQuelle;
    internal string? FeiertagslandProjekt;
    internal bool UHerkunftLesbar;

    internal Sonneneintragsanteile4108 Sonneneintragsanteile = Sonneneintragsanteile4108.Hinterlegt;

    internal bool NurKatalogaufbau;

    internal double? LuftwechselNutzer;
    internal double? Waermerueckgewinnung;

    /// <summary>
    /// Mehrzonen is true as soon as this list holds at least one zone.
    /// </summary>
    internal System.Collections.Generic.List<ZoneModel> Zonen = new();

    internal System.Collections.Generic.List<ZonenluftstromModel> Luftstroeme = new();

    /// <summary>
    /// Keyed by owner ID; HatKalender is true only when the owner exists and its set contains the
    /// exact quantity name.
    /// </summary>
    internal System.Collections.Generic.Dictionary<int, System.Collections.Generic.HashSet<string>> Kalender = new();

    internal System.Collections.Generic.Dictionary<int, string> Kalendernutzung = new();

    /// <summary>
    /// Ordinal comparison, so entries match case-sensitively.
    /// </summary>
    internal System.Collections.Generic.HashSet<string> Gebaeudevorgaben = new(System.StringComparer.Ordinal);

    internal System.Collections.Generic.Dictionary<int, Aufbaukennung> Projektaufbauten = new();

    internal System.Collections.Generic.List<Aufbaukennung> Katalogaufbauten = new();

    internal Raumnutzungsvorbelegung Vorbelegung = Raumnutzungsvorbelegung.Vorgabe;

    internal System.Collections.Generic.Dictionary<int, Zonenquelle> Quellen = new();

    internal System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<AbbildRaum>> Zonenraeume = new();

    /// <summary>
    /// Keyed by zone ID; key 0 acts as the building-wide value in LueftungOhneRueckgewinnung.
    /// </summary>
    internal System.Collections.Generic.Dictionary<int, double> LueftungHoechstwert = new();

    internal bool Mehrzonen => Zonen.Count > 0;

    internal bool HatKalender(int eigner, string groesse)
        => Kalender.TryGetValue(eigner, out var groessen) && groessen.Contains(groesse);

    /// <summary>Der Luftwechsel einer Zone (oder des Gebäudes) ohne Wärmerückgewinnung,
    /// sofern er über 10 liegt; sonst <c>null</c>.</summary>
    internal double? LueftungOhneRueckgewinnung(ZoneModel? z)
    {
        // The zone's heat recovery wins even when it is 0; the building value is used only when
        // the zone is null or has none.
        if ((z?.Waermerueckgewinnung ?? Waermerueckgewinnung ?? 0) > 0) return null;
        // Lookup order: entry for the zone ID (key 0 when z is null), then key 0 for a given zone,
        // then the zone's own user air change, then the building's.
        double? hw = LueftungHoechstwert.TryGetValue(z?.ID ?? 0, out var lh) ? lh
            : (z is not null && LueftungHoechstwert.TryGetValue(0, out var lh0)) ? lh0
            : z?.Luftwechsel_Nutzer ?? LuftwechselNutzer;
        // Strictly above 10: a value of 10 gives null, 12 gives 12.
        return hw is > 10 and var v ? v : null;
    }

    /// <summary>Der größte Zahlenwert aus durch Semikolon getrennten Texten.</summary>
    internal static double? Hoechstwert(System.Collections.Generic.IEnumerable<string?> texte)
    {
        double? groesste = null;
        foreach (var schluessel in texte)
        {
            if (string.IsNullOrWhiteSpace(schluessel)) continue;
            // "4;12.5;x" yields 12.5; parsing uses the invariant culture, so "12,5" is skipped;
            // NaN and infinity never count.
            foreach (var teil in schluessel.Split(';'))
                if (double.TryParse(teil.Trim(), System.Globalization.NumberStyles.Float,
                        System.Globalization.CultureInfo.InvariantCulture, out var wert) && !double.IsNaN(wert)
                    && !double.IsInfinity(wert) && (groesste is null || wert > groesste.Value))
                    groesste = wert;
        }
        // Null when the input is empty or contains no parseable part.
        return groesste;
    }

    internal bool HatNutzungskalender => Kalendernutzung.Count > 0;

    /// <summary>Das Nutzungsprofil der Zone, ersatzweise die Nutzung aus dem Kalender.</summary>
    internal string? Nutzung(ZoneModel z)
    {
        // A blank profile falls back to the calendar usage for the zone ID; otherwise the trimmed
        // profile is returned.
        if (string.IsNullOrWhiteSpace(z.Nutzungsprofil))
            return Kalendernutzung.TryGetValue(z.ID, out var n) ? n : null;
        return z.Nutzungsprofil.Trim();
    }
}
