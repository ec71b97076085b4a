using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Kennzahlen der Sorptionsgeräte (gekoppelt/direkt befeuert), berechnet aus dem Ergebnis
/// (`ErgebnisModel`) und den Sorptions-Berichtszeilen (`VariantenDaten`).
/// </summary>
public static class SorptionKennzahlen
{
    /// <summary>Eine Kältemaschine ist ein Sorptionsgerät, wenn sie Sorption_Kaelte_MWh trägt.</summary>
    public static bool IstSorption(ErgebnisKaeltemaschineModel km)
        => km != null && km.Sorption_Kaelte_MWh != null;

    /// <summary>Gekoppelt, wenn das Ergebnis Antriebsquellen trägt, sonst laut Weg der Berichtszeile („GEKOPPELT").</summary>
    public static bool IstGekoppelt(ErgebnisKaeltemaschineModel km, SorptionBerichtszeile z = null)
    {
        // Any non-empty list of drive sources marks the unit as coupled, whatever the report row's
        // route says; the row is consulted only when the result carries no sources.
        if (km?.SorptionAntrieb != null && km.SorptionAntrieb.Count > 0) return true;
        return z?.Weg != null && System.String.Equals(z.Weg, "GEKOPPELT", System.StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>Berichtszeile zur Anlage aus dem Ergebnis auflösen (idKaeltemaschine und
    /// Bezeichner, sonst nur idKaeltemaschine).</summary>
    public static SorptionBerichtszeile Zeile(ErgebnisKaeltemaschineModel km,
        System.Collections.Generic.IReadOnlyList<SorptionBerichtszeile> zeilen)
    {
        if (km == null || zeilen == null) return null;
        // Prefer the row matching both the chiller ID and the designation (ordinal,
        // case-sensitive). Otherwise fall back to the first row with the same non-null ID, so a
        // renamed unit still finds its row.
        return System.Linq.Enumerable.FirstOrDefault(zeilen, z => z != null && z.IdKaeltemaschine == km.ID_Kaeltemaschine
                          && System.String.Equals(z.Anlage, km.Bezeichner, System.StringComparison.Ordinal))
            ?? System.Linq.Enumerable.FirstOrDefault(zeilen, z => z != null && z.IdKaeltemaschine != null && z.IdKaeltemaschine == km.ID_Kaeltemaschine);
    }

    /// <summary>Sorptiongeräte (Berichtszeilen mit Sorption_Kaelte_MWh).</summary>
    public static System.Collections.Generic.List<Geraet> Geraete(VariantenDaten v)
        => Geraete(v?.Ergebnis, v?.Sorptionen);

    /// <summary>Sorptiongeräte aus dem Ergebnis, ergänzt um die Angaben der Berichtszeilen
    /// (Mitnahme, Träger, Adsorption, NH3, Quellennamen).</summary>
    public static System.Collections.Generic.List<Geraet> Geraete(ErgebnisModel e,
        System.Collections.Generic.IReadOnlyList<SorptionBerichtszeile> zeilen)
    {
        var liste = new System.Collections.Generic.List<Geraet>();
        // A missing result or missing chiller list yields an empty list, never null.
        foreach (var km in e?.Kaeltemaschinen ?? new System.Collections.Generic.List<ErgebnisKaeltemaschineModel>())
        {
            // Only units with a sorption cooling value are included; null entries are rejected
            // inside IstSorption.
            if (!IstSorption(km)) continue;
            var z = Zeile(km, zeilen);
            var gekoppelt = IstGekoppelt(km, z);
            var geraet = new Geraet
            {
                Bezeichner = km.Bezeichner ?? "",
                Gekoppelt = gekoppelt,
                Mitnahme = gekoppelt && (z?.Mitnahme ?? false),
                // gekoppelte Geräte tragen keinen Träger
                Traeger = gekoppelt ? "" : z?.Traeger ?? "",
                Adsorption = z?.Adsorption ?? false,
                Nh3 = z?.Nh3 ?? false,
                Kaelte = km.Sorption_Kaelte_MWh ?? 0,
                AntriebPlan = km.Sorption_Antrieb_Plan_MWh ?? 0,
                Antrieb = km.Sorption_Antrieb_MWh ?? 0,
                Fehl = km.Sorption_Antrieb_Fehl_MWh ?? 0,
                Verlust = km.Sorption_Antrieb_Verlust_MWh ?? 0,
                Hilfsstrom = km.Sorption_Hilfsstrom_MWh ?? 0,
                Rueckkuehlung = km.Sorption_Rueckkuehlung_MWh ?? 0,
                Waermeverhaeltnis = km.Sorption_Waermeverhaeltnis,
                Stunden = km.Sorption_Stunden,
                Starts = km.Sorption_Starts,
                GrenzAntrieb = km.Sorption_Grenzstunden_Antrieb,
                GrenzKuehlwasser = km.Sorption_Grenzstunden_Kuehlwasser,
                GrenzKaltwasser = km.Sorption_Grenzstunden_Kaltwasser,
                SpeicherKaelte = km.Sorption_Speicherladung_Kaelte_MWh,
                SpeicherAntrieb = km.Sorption_Speicherladung_Antrieb_MWh,
                AbwaermeAngebot = km.Sorption_Abwaerme_Angebot_MWh,
                AbwaermeUngenutzt = km.Sorption_Abwaerme_Ungenutzt_MWh,
                GrenzAbwaerme = km.Sorption_Stunden_Abwaermegrenze,
                GrenzAnschluss = km.Sorption_Stunden_Anschlussgrenze,
                Brennstoff = km.Sorption_Brennstoff_MWh
            };
            // Antriebsquellen mit Namen auflösen
            foreach (var q in km.SorptionAntrieb ?? new System.Collections.Generic.List<ErgebnisSorptionAntriebModel>())
            {
                if (q == null) continue;
                // Source names come from the row's ID-to-name map, trimmed. A missing, blank or
                // whitespace name falls back to "#" plus the ID in invariant culture, e.g. "#17",
                // so every source keeps a printable label.
                var qn = z?.Quellen != null && z.Quellen.TryGetValue(q.ID_Quelle, out var qnn) && !System.String.IsNullOrWhiteSpace(qnn)
                    ? qnn.Trim() : "#" + q.ID_Quelle.ToString(System.Globalization.CultureInfo.InvariantCulture);
                geraet.Quellen.Add(new Quelle(q.ID_Quelle, qn, q.Waerme_MWh ?? 0, q.Vorlauf_Mittel_C));
            }
            liste.Add(geraet);
        }
        return liste;
    }

    /// <summary>Antrieb je Wärmequelle.</summary>
    public sealed record Quelle(int IdQuelle, string Name, double WaermeMwh, double? VorlaufC);

    /// <summary>
    /// Per-unit values taken from the result; missing energy amounts default to 0, while counters
    /// and optional amounts stay null.
    /// </summary>
    public sealed class Geraet
    {
        public string Bezeichner = "";
        public bool Gekoppelt;
        public bool Mitnahme;
        public string Traeger = "";
        public bool Adsorption;
        public bool Nh3;

        public double Kaelte;            // [MWh]
        public double AntriebPlan;       // [MWh] abgeforderte Antriebsarbeit
        public double Antrieb;           // [MWh] über die Quellen gedeckt
        public double Fehl;              // [MWh] nicht deckbar
        public double Verlust;           // [MWh]
        public double Hilfsstrom;        // [MWh]
        /// <summary>Rückkühlung des Geräts [MWh].</summary>
        public double Rueckkuehlung;

        public double? Waermeverhaeltnis;
        public int? Stunden;
        public int? Starts;
        public int? GrenzAntrieb;
        public int? GrenzKuehlwasser;
        public int? GrenzKaltwasser;

        /// <summary>Sorption_Speicherladung_Kaelte_MWh.</summary>
        public double? SpeicherKaelte;

        /// <summary>Sorption_Speicherladung_Antrieb_MWh.</summary>
        public double? SpeicherAntrieb;
        public double? AbwaermeAngebot;
        public double? AbwaermeUngenutzt;
        public int? GrenzAbwaerme;
        public int? GrenzAnschluss;

        /// <summary>Brennstoffzufuhr [MWh]; nur bei direkt befeuerten Geräten gesetzt.</summary>
        public double? Brennstoff;

        /// <summary>Antrieb je Wärmequelle.</summary>
        public System.Collections.Generic.List<Quelle> Quellen = new();

        /// <summary>Direkt befeuert, wenn eine Brennstoffzufuhr vorliegt.</summary>
        public bool Direkt => Brennstoff != null;

        /// <summary>Direkt-Pfad: Abgasverlust = Brennstoff − Antrieb.</summary>
        public double? Abgasverlust => Brennstoff != null ? System.Math.Max(0, Brennstoff.Value - Antrieb) : null;

        /// <summary>
        /// Fuel-based ratio of cooling to fuel, only for direct-fired units with fuel above zero.
        /// Example: 300 MWh cooling over 250 MWh fuel gives 1.2. Zero or missing fuel yields null
        /// rather than infinity.
        /// </summary>
        public double? Gue => Brennstoff is > 0 ? Kaelte / Brennstoff : null;

        /// <summary>Brennerwirkungsgrad [%]: Antrieb je Brennstoffzufuhr, unbeschränkt.</summary>
        public double? BrennerwirkungsgradProzent => Brennstoff is > 0 ? 100 * Antrieb / Brennstoff.Value : null;

        /// <summary>Antriebsdeckung [%]: Antrieb (alle Quellen) je abgeforderter Antriebsarbeit.</summary>
        public double? AntriebsdeckungProzent => AntriebPlan > 0 ? 100 * System.Math.Min(Antrieb, AntriebPlan) / AntriebPlan : null;

        /// <summary>Elektrische Arbeitszahl: Kälte je Hilfsstrom.</summary>
        public double? ElektrischeArbeitszahl => Hilfsstrom > 0 ? Kaelte / Hilfsstrom : null;

        /// <summary>Mitnahmewärme [MWh]: bei Mitnahme der gesamte Antrieb, sonst 0.</summary>
        public double MitnahmeWaerme => Mitnahme ? Antrieb : 0;

        /// <summary>Eigener Antriebsbedarf [MWh]: Antrieb minus Speicherladung minus Verlust.</summary>
        public double AntriebDirekt => System.Math.Max(0, Antrieb - (SpeicherAntrieb ?? 0) - Verlust);

        /// <summary>
        /// Utilised share of offered waste heat, clamped at zero when "unused" exceeds the offer.
        /// Example: offer 200, unused 50 gives 75 %. Missing "unused" counts as fully used.
        /// </summary>
        public double? AbwaermeNutzungsgradProzent => AbwaermeAngebot is > 0 ? 100 * System.Math.Max(0, AbwaermeAngebot.Value - (AbwaermeUngenutzt ?? 0)) / AbwaermeAngebot.Value : null;
    }

    /// <summary>Sorptiongeräte der Variante; null, wenn keine vorhanden sind.</summary>
    private static List<Geraet> G(VariantenDaten v)
    {
        // Normalises "no sorption units" to null so every aggregate below reports null instead of
        // 0 for variants without sorption.
        var g = Geraete(v);
        return g.Count > 0 ? g : null;
    }

    /// <summary>Summe einer Kennzahl über alle Sorptiongeräte.</summary>
    public static double? Summe(VariantenDaten v, System.Func<Geraet, double> wert)
    {
        var alle = G(v);
        // Null when the variant has no sorption units, otherwise the plain sum, which may be 0.
        return alle == null ? null : alle.Sum(wert);
    }

    /// <summary>Summe über die Geräte mit Abwärme-Angebot.</summary>
    public static double? AbwaermeSumme(VariantenDaten v, System.Func<Geraet, double?> wert)
    {
        var geraete = G(v)?.Where(g => g.AbwaermeAngebot != null).ToList();
        // Only units with a waste-heat offer are summed; if none exist the result is null, not 0.
        // Missing per-unit values inside that set count as 0.
        return geraete is null or { Count: 0 } ? null : geraete.Sum(g => wert(g) ?? 0);
    }

    /// <summary>Summe über die direkt befeuerten Geräte.</summary>
    public static double? DirektSumme(VariantenDaten v, System.Func<Geraet, double?> wert)
    {
        var direkt = G(v)?.Where(g => g.Direkt).ToList();
        // Restricted to direct-fired units (fuel present); null when there are none, so
        // coupled-only variants show no fuel figures.
        return direkt is null or { Count: 0 } ? null : direkt.Sum(g => wert(g) ?? 0);
    }

    /// <summary>Gesamt-Gue der direkt befeuerten Geräte: Σ Kälte ÷ Σ Brennstoff.</summary>
    public static double? Gue(VariantenDaten v)
    {
        var b = DirektSumme(v, g => g.Brennstoff);
        var k = DirektSumme(v, g => g.Kaelte);
        // Both sums cover the same direct-fired set, so cooling from coupled units never inflates
        // the plant-level ratio.
        return b is > 0 && k is double ? k.Value / b.Value : (double?)null;
    }

    /// <summary>Abwärme-Nutzungsgrad in Prozent: η = 100·(Angebot − Ungenutzt)/Angebot.</summary>
    public static double? AbwaermeNutzungsgradProzent(VariantenDaten v)
    {
        var angebot = AbwaermeSumme(v, g => g.AbwaermeAngebot);
        var ungenutzt = AbwaermeSumme(v, g => g.AbwaermeUngenutzt);
        // Plant-level form of the per-unit waste-heat ratio, built from summed offer and unused
        // amounts. It is therefore weighted by offer size, not an average of per-unit percentages.
        return angebot is > 0 ? 100 * System.Math.Max(0, angebot.Value - (ungenutzt ?? 0)) / angebot.Value : null;
    }

    /// <summary>Wärmeverhältnis: Kälte ÷ Antrieb, anlagenbezogen (Summe über die Sorptiongeräte).</summary>
    public static double? Waermeverhaeltnis(VariantenDaten v)
    {
        var geraete = G(v);
        var antrieb = geraete?.Sum(g => g.Antrieb) ?? 0;
        // Cooling over delivered drive energy summed over all sorption units. Zero total drive
        // gives null, which also covers the no-unit case.
        return antrieb > 0 ? geraete.Sum(g => g.Kaelte) / antrieb : (double?)null;
    }

    /// <summary>Deckungsgrad Antrieb [%], anlagenbezogen.</summary>
    public static double? AntriebsdeckungProzent(VariantenDaten v)
    {
        var geraete = G(v);
        var plan = geraete?.Sum(g => g.AntriebPlan) ?? 0;
        // Delivered drive is capped at the planned drive, so surplus delivery never pushes
        // coverage above 100 %. Example: plan 80, delivered 100 gives 100 %.
        return plan > 0 ? 100 * System.Math.Min(geraete.Sum(g => g.Antrieb), plan) / plan : (double?)null;
    }

    /// <summary>Anteil der Sorption an der Gesamt-Kälteerzeugung (Wärmepumpe + alle Kältemaschinen) [%].</summary>
    public static double? AnteilAnKaelteProzent(VariantenDaten v)
    {
        var geraete = G(v);
        if (geraete == null) return null;
        // The denominator is heat-pump cooling plus the production of every chiller, sorption ones
        // included. The sorption share is thus a part of this total. Null chiller entries are
        // skipped.
        var kaelte = (v.Ergebnis.Waermepumpe?.Kaelteproduktion_WP ?? 0) + (v.Ergebnis.Kaeltemaschinen ?? new System.Collections.Generic.List<ErgebnisKaeltemaschineModel>()).Where(k => k != null).Sum(k => k.Kaelteproduktion_MWh);
        return kaelte > 0 ? 100 * geraete.Sum(g => g.Kaelte) / kaelte : (double?)null;
    }

    /// <summary>Mitnahmeanteil [%]: Mitnahmewärme ÷ Gesamt-Antrieb. Ohne gekoppeltes Gerät null.</summary>
    public static double? MitnahmeanteilProzent(VariantenDaten v)
    {
        var geraete = G(v);
        // Without any coupled unit, entrainment is meaningless and null is returned rather than 0
        // %.
        if (geraete == null || !geraete.Any(g => g.Gekoppelt)) return null;
        var antrieb = geraete.Sum(g => g.Antrieb);
        // The denominator is drive energy of all sorption units, including direct-fired ones. Only
        // coupled units with entrainment contribute to the numerator.
        return antrieb > 0 ? 100 * geraete.Sum(g => g.MitnahmeWaerme) / antrieb : null;
    }

    /// <summary>Elektrische Arbeitszahl: Kälte ÷ Hilfsstrom aus den Sorptiongeräten
    /// (anlagenbezogen). Null wenn kein Hilfsstrom.</summary>
    public static double? ElektrischeArbeitszahl(VariantenDaten v)
    {
        var geraete = G(v);
        var strom = geraete?.Sum(g => g.Hilfsstrom) ?? 0;
        return strom > 0 ? geraete.Sum(g => g.Kaelte) / strom : null;
    }

    /// <summary>Extern gedeckter Sorptionsantrieb [MWh] = Σ Sorption_Antrieb_MWh
    /// über Sorptionsgeräte ohne Antriebsquellen und ohne Brennstoff.</summary>
    public static double AntriebExternMwh(ErgebnisModel e)
    {
        double summe = 0;
        foreach (var k in e?.Kaeltemaschinen ?? new System.Collections.Generic.List<ErgebnisKaeltemaschineModel>())
        {
            // Skips units whose drive energy is null, zero or negative; the negated comparison
            // also treats null as not above zero.
            if (k == null || !(k.Sorption_Antrieb_MWh > 0)) continue;
            // Geräte mit Antriebsquellen zählen nicht extern, direkt befeuerte mit ihrem Brennstoff
            if ((k.SorptionAntrieb == null || k.SorptionAntrieb.Count == 0) && k.Sorption_Brennstoff_MWh == null)
                summe += k.Sorption_Antrieb_MWh.Value;
        }
        return summe;
    }
}
