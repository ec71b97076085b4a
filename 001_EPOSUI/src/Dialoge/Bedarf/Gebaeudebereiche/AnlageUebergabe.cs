using System.Globalization;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;

/// <summary>
/// Die reine, maschinenunabhängige Logik des <b>Blatts Wärmeübergabe</b>: Zeilen (Gebäude + je Zone eine), Anker,
/// Übernahme der Gebäudewerte, zeilenweise Prüfung der Auslegungswerte und die <b>lesende Anteilsanzeige</b>. Framework-frei.
/// </summary>
public static class AnlageUebergabe
{
    /// <summary>Schlüssel der <b>Gebäudezeile</b>.</summary>
    public const string GEBAEUDE = "gebaeude";

    /// <summary>Anker der Zeilentabelle: Gebäude + je Zone eine Zeile.</summary>
    public const string ANKER_LISTE = "anlage.zonen.liste";

    /// <summary>Anker der Gebäudezeile.</summary>
    public const string ANKER_GEBAEUDEZEILE = "anlage.zonen.gebaeude";

    /// <summary>Schlüssel einer Zonenzeile: „zone“ + id.</summary>
    public static string Schluessel(ZoneDaten zone) =>
        "zone" + zone.Id.ToString(CultureInfo.InvariantCulture);

    /// <summary>Zeilenanker einer Zone: anlage.zoneID.</summary>
    public static string Zeilenanker(int id) =>
        "anlage.zone" + id.ToString(CultureInfo.InvariantCulture);

    /// <summary>Feldanker einer Zone (anlage.zoneID.feld).</summary>
    public static string Feldanker(int id, string feld) => Zeilenanker(id) + "." + feld;

    /// <summary>Zerlegt einen Feldanker → die Zonen-ID; null bei Fremd-Ankern.</summary>
    public static int? ZoneAusAnker(string anker)
    {
        if (string.IsNullOrEmpty(anker) || !anker.StartsWith("anlage.zone", StringComparison.Ordinal))
        {
            return null;
        }
        // Strips the prefix only; for "anlage.zone12.vorlauf" the rest is "12.vorlauf", and the
        // digits before the first dot give 12.
        string rest = anker["anlage.zone".Length..];
        int punkt = rest.IndexOf('.');
        // A bare row anchor such as "anlage.zone7" has no dot and parses whole; a non-numeric rest
        // like "anlage.zonen.liste" fails TryParse and yields null.
        return int.TryParse(punkt < 0 ? rest : rest[..punkt], NumberStyles.Integer,
            CultureInfo.InvariantCulture, out int id) ? id : null;
    }

    /// <summary>
    /// Alle Zeilen des Blatts in Schirmfolge: die Gebäudezeile, dann je Zone eine.
    /// </summary>
    public static IReadOnlyList<AnlageZeile> Zeilen(IReadOnlyList<ZoneDaten> zonen) =>
        [new(GEBAEUDE, null), .. zonen.Select(z => new AnlageZeile(Schluessel(z), z))];

    /// <summary>
    /// RESET: die Zone übernimmt wieder vollständig die Werte des Gebäudes. Beide Seiten (Wärme + Kälte) werden gelöscht;
    /// null = «gleich Gebäude».
    /// </summary>
    public static void WieGebaeudeSetzen(ZoneDaten z)
    {
        // Null on every field means "same as building", so clearing them all makes the zone
        // inherit again on both heat and cooling sides.
        z.UebergabeArt = null;
        z.UebergabeExponent = null;
        z.UebergabeLeistungNennKw = null;
        z.AuslegungVorlauf = null;
        z.AuslegungRuecklauf = null;
        z.AuslegungRaumtemperatur = null;
        z.ReglerProportionalband = null;
        z.KuehlUebergabeArt = null;
        z.KuehlUebergabeExponent = null;
        z.KuehlUebergabeLeistungNennKw = null;
    }

    /// <summary>
    /// Führt die Zone eigene Übergabewerte? Ja, sobald eines der Felder gesetzt ist, die
    /// <see cref="WieGebaeudeSetzen"/> löscht; sonst übernimmt sie alles vom Gebäude.
    /// </summary>
    public static bool HatEigeneWerte(ZoneDaten z) =>
        z.UebergabeArt != null || z.UebergabeExponent != null || z.UebergabeLeistungNennKw != null
        || z.AuslegungVorlauf != null || z.AuslegungRuecklauf != null || z.AuslegungRaumtemperatur != null
        || z.ReglerProportionalband != null || z.KuehlUebergabeArt != null || z.KuehlUebergabeExponent != null
        || z.KuehlUebergabeLeistungNennKw != null;

    /// <summary>Werte übernehmen am Zonen-Blatt: einmalige Übernahme aus dem Gebäude-Blatt.</summary>
    public static void WerteUebernehmen(ZoneDaten z, GebaeudeArbeitsstand a)
    {
        var g = a.Stand;
        // With the building heating circuit inactive the zone gets no emitter type, and the heat
        // design values below stay untouched.
        var art = g.HeizkreisAktiv ? g.UebergabeArt : null;
        z.UebergabeArt = art;
        // Design values are only copied for a type that computes; otherwise the zone keeps its
        // previous exponent and temperatures.
        if (Waermeuebergabevorgaben.ArtRechnet(art))
        {
            z.UebergabeExponent = g.UebergabeExponent ?? Waermeuebergabevorgaben.Exponent(art);
            z.AuslegungVorlauf = g.AuslegungVorlauf ?? Waermeuebergabevorgaben.Vorlauf(art);
            z.AuslegungRuecklauf = g.AuslegungRuecklauf ?? Waermeuebergabevorgaben.Ruecklauf(art);
            // Room temperature has no catalogue fallback, so a null building value leaves the zone
            // inheriting.
            z.AuslegungRaumtemperatur = g.AuslegungRaumtemperatur;
            z.ReglerProportionalband = g.ReglerProportionalband ?? Waermeuebergabevorgaben.Proportionalband;
        }
        // Kälte-Seite: die Gebäude-Art ist die Auswahl; der Exponent folgt dem Gebäude-Satz,
        // sonst der Vorgabe des Katalogs.
        if (a.KuehlUebergabeAktiv)
        {
            // The building cooling type is copied even when it is null; the exponent then falls
            // back to the catalogue default for that type.
            z.KuehlUebergabeArt = g.KuehlUebergabeArt;
            z.KuehlUebergabeExponent = g.KuehlUebergabeExponent ?? Waermeuebergabevorgaben.KuehlExponent(g.KuehlUebergabeArt);
        }
    }

    /// <summary>Die wirksame Wärme-Übergabeart: die eigene der Zone, sonst die des Gebäudes bei aktivem Heizkreis.</summary>
    public static string WirksameArt(ZoneDaten z, GebaeudeArbeitsstand a) =>
        z.UebergabeArt ?? (a.Stand.HeizkreisAktiv ? a.Stand.UebergabeArt : null);

    /// <summary>
    /// Die wirksame Kälte-Übergabeart: die eigene der Zone, sonst die des Gebäudes. Inaktive Kälteübergabe
    /// gibt null; eine eigene Zonenart bleibt davon unberührt.
    /// </summary>
    public static string WirksameKuehlart(ZoneDaten z, GebaeudeArbeitsstand a) =>
        z.KuehlUebergabeArt ?? (a.KuehlUebergabeAktiv ? a.Stand.KuehlUebergabeArt : null);

    /// <summary>Beheizt UND gekühlt: ohne eigene Angabe erbt die Zone die Gebäudefreigabe.</summary>
    public static bool Gekuehlt(ZoneDaten z, GebaeudeArbeitsstand a) =>
        z.IstBeheizt && (z.KuehlungAktiv ?? a.Stand.KuehlungAktiv);

    /// <summary>
    /// Die rechnende Anteils-Anzeige kW = gebäude-kW × nutzfläche ÷ Σ nutzfläche — NUR zur Anzeige;
    /// null ohne Gebäude-Wert oder ohne Teiler (keine beheizte Nutzfläche).
    /// </summary>
    public static double? Anteil(ZoneDaten z, IReadOnlyList<ZoneDaten> zonen, double? gebaeudeKw)
    {
        // A zone that is not heated shows no share, even with a building value present.
        if (gebaeudeKw is not { } kw || !z.IstBeheizt)
        {
            return null;
        }
        // Missing floor areas count as zero in the divisor, so they shrink no other zone's share.
        var teiler = zonen.Where(x => x.IstBeheizt).Sum(x => x.Nutzflaeche ?? 0);
        // Example: building 100 kW, zone 200 m² of 500 m² heated area gives 100 × 200 ÷ 500 = 40
        // kW.
        return teiler > 0 && z.Nutzflaeche is { } flaeche ? kw * flaeche / teiler : null;
    }

    /// <summary>
    /// Die Auslegungs-Prüfung einer Zone (nur beheizte Zonen): Spannen für Vorlauf, Raumtemperatur und Band,
    /// Rücklauf unter Vorlauf, positive Nennleistungen. Leere Felder erben und ergeben keinen Befund.
    /// </summary>
    public static IReadOnlyList<(string Ort, string Meldung)> ZonePruefen(ZoneDaten z, ZonenDialogTexte t,
        string meldungNennleistung)
    {
        var befunde = new List<(string Ort, string Meldung)>();
        // Unheated zones are never checked, so their stored values produce no findings.
        if (!z.IstBeheizt)
        {
            return befunde;
        }
        var kultur = CultureInfo.CurrentCulture;
        string ort = (z.Bezeichner ?? "").Trim();
        if (z.AuslegungVorlauf is { } v && Ausserhalb(v, 25d, 90d))
        {
            befunde.Add(("vorlauf", string.Format(kultur, t.MeldungUebergabeVorlauf, ort, v, 25d, 90d)));
        }
        // Return temperature must stay below supply only when a supply is set; NaN or infinity is
        // always reported.
        if (z.AuslegungRuecklauf is { } r && (double.IsNaN(r) || double.IsInfinity(r)
            || z.AuslegungVorlauf is { } v2 && r >= v2))
        {
            befunde.Add(("ruecklauf", string.Format(kultur, t.MeldungUebergabeRuecklauf, ort, r,
                z.AuslegungVorlauf is { } v3 ? (object)v3 : double.NaN)));
        }
        if (z.AuslegungRaumtemperatur is { } tr && Ausserhalb(tr, 15d, 26d))
        {
            befunde.Add(("raum", string.Format(kultur, t.MeldungUebergabeRaum, ort, tr, 15d, 26d)));
        }
        if (z.ReglerProportionalband is { } pb && Ausserhalb(pb, 0d, 5d))
        {
            befunde.Add(("band", string.Format(kultur, t.MeldungUebergabeBand, ort, pb, 0d, 5d)));
        }
        // The negated test also reports NaN, since NaN > 0 is false.
        if (z.UebergabeLeistungNennKw is { } nw && !(nw > 0))
        {
            befunde.Add(("nennleistung", string.Format(kultur, meldungNennleistung, ort)));
        }
        // Kälte-Seite: die kW-Pflicht.
        if (z.KuehlUebergabeLeistungNennKw is { } kw && !(kw > 0))
        {
            befunde.Add(("kuehlnennleistung", string.Format(kultur, meldungNennleistung, ort)));
        }
        return befunde;

        // Bounds are inclusive; NaN counts as outside, while infinity fails the max or min
        // comparison.
        static bool Ausserhalb(double o, double min, double max) => double.IsNaN(o) || o < min || o > max;
    }

    /// <summary>
    /// Der Anker eines Befunds auf dem Feld: (Anker, Schema). bandFrei wählt den Anker des freien Bands.
    /// Das Gegenstück ist <see cref="FeldschluesselDesAnkers"/>.
    /// </summary>
    public static (string Anker, string Schema) AnkerDesBefunds(string feld, bool bandFrei) => feld switch
    {
        "art" => ("anlage.waerme.art", "waerme"),
        "exponent" or "vorlauf" or "ruecklauf" or "raum" or "aussen" or "nennleistung" =>
            ("anlage.waerme." + feld, "waerme"),
        "steilheit" or "niveau" or "raumeinfluss" => ("anlage.heizkurve." + feld, "heizkurve"),
        "band" => (bandFrei ? "anlage.regler.band_frei" : "anlage.regler.band", "heizkurve"),
        "zeitprogramm" => ("anlage.zeitprogramm.raster", "zeitprogramm"),
        // Kälte-Felder.
        "kuehlleistung_max" => ("anlage.kuehlung.kuehlleistung_max", "kuehlung"),
        "kuehlsollwert" => ("anlage.kuehlung.kuehlsollwert", "kuehlung"),
        _ when feld != null && feld.StartsWith("kuehl.", StringComparison.Ordinal) =>
            ("anlage.kuehluebergabe." + feld["kuehl.".Length..], "kuehlung"),
        _ => ("anlage.feld." + (feld ?? "uebergabe"), "waerme"),
    };

    /// <summary>
    /// Der Feldschlüssel eines Ankers — null bei Ankern ohne Feld am Blatt.
    /// </summary>
    public static string FeldschluesselDesAnkers(string anker)
    {
        if (string.IsNullOrEmpty(anker)) return null;
        // The "aktiv" suffix is a switch, not a field on the sheet, so it maps to null.
        if (suf(anker, "anlage.waerme.") is var w && w != null && w != "aktiv") return w;
        if (suf(anker, "anlage.heizkurve.") is var h && h != null && h != "aktiv") return h;
        if (anker is "anlage.regler.band" or "anlage.regler.band_frei") return "band";
        // Die Kälte-Felder zurück auf den Feldschlüssel.
        if (suf(anker, "anlage.kuehluebergabe.") is { } k) return "kuehl." + k;
        if (anker == "anlage.kuehlung.kuehlleistung_max") return "kuehlleistung_max";
        if (anker == "anlage.kuehlung.kuehlsollwert") return "kuehlsollwert";
        return null;
    }

    /// <summary>
    /// Returns null when the anchor equals the prefix exactly, so an empty field key never results.
    /// </summary>
    internal static string suf(string a, string praefix) =>
        a.StartsWith(praefix, StringComparison.Ordinal) && a.Length > praefix.Length ? a[praefix.Length..] : null;
}
