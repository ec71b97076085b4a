using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// UI-freier Kern des Sonneneintragsnachweises.
/// </summary>
public static class Sonneneintragsbericht
{
    /// <summary>Transparente Bauteile an Außenluft.</summary>
    private static bool AnAussenluft(BauteilModel b)
        => b != null && Bauteilzuordnung.IstTransparent(b.Bauteilart)
            && (b.Randbedingung == null
                || string.Equals(b.Randbedingung, "AUSSENLUFT", StringComparison.Ordinal));

    private static bool Nichtwohn(DataRow g)
        => GebaeudeFestwerte.Nichtwohngebaeude(ProjektDetails.S(g, "Wohngebaeude_Nicht_Wohngebaeude"));

    // ------------------------------------------------------------------ Daten

    /// <summary>Alle Fenster des Projekts, zeilenweise zur Zone geordnet.</summary>
    public static IReadOnlyList<Fensterzeile> Fenster(ProjektDetails d, DataRow g)
    {
        var liste = new List<Fensterzeile>();
        // A missing project or building row gives an empty list rather than an exception.
        if (d == null || g == null) return liste;

        bool nichtwohn = Nichtwohn(g);
        double? gGeb   = ProjektDetails.D(g, "Fensterdurchlassgrad");

        // A missing building ID becomes 0 and is passed on as such.
        foreach (ZoneModel z in d.ZonenVon((int)ProjektDetails.D(g, "ID").GetValueOrDefault()))
        foreach (BauteilModel b in (z.Bauteile ?? new List<BauteilModel>()).Where(AnAussenluft))
        {
            bool dauernd = string.Equals(b.Sonnenschutz_Steuerung,
                "DAUERND", StringComparison.Ordinal);
            // A threshold exists only for a window with a direct fc value and a control other than
            // DAUERND. The stored value wins; otherwise the default comes from azimuth, tilt and
            // whether the building is non-residential.
            double? schwelle = (b.Sonnenschutz_Fc_Direkt.HasValue && !dauernd)
                ? b.Sonnenschutz_Schwelle_Wm2 ??
                  FensterSonnenschutzSchema.SchwelleVorgabe(b.Azimut, b.Neigung, nichtwohn)
                : null;

            // The window's own g-value comes first, with the building-wide transmittance as the
            // fallback. SchwelleGesetzt is true only when the stored threshold, not the default,
            // fed the row.
            liste.Add(new Fensterzeile(
                Name(z.Bezeichner), Name(b.Bezeichner), b.Flaeche, b.g_Wert ?? gGeb,
                b.Sonnenschutz_Fc_Direkt, b.Sonnenschutz_Fc_Diffus, b.Sonnenschutz_Steuerung,
                schwelle, schwelle.HasValue && b.Sonnenschutz_Schwelle_Wm2.HasValue));
        }
        return liste;
    }

    /// <summary>Je beheizter Zone Ergebnis, Triggerwert und Region.</summary>
    public static IReadOnlyList<Zonenzeile> Zonen(ProjektDetails d, DataRow g)
    {
        var liste = new List<Zonenzeile>();
        // A missing project or building row gives an empty list, as in the window list.
        if (d == null || g == null) return liste;

        List<ZoneModel> zonen = d.ZonenVon((int)ProjektDetails.D(g, "ID").GetValueOrDefault());
        foreach (ZoneModel z in zonen.Where(zz => zz.IstBeheizt))
        {
            // The zone count passed in covers all zones of the building, heated or not, while only
            // heated zones get a row.
            Sonneneintragsergebnis e = Sonneneintragskennwerte4108.Rechnen(
                Sonneneintragskennwerte4108.Eingang(
                    z, zonen.Count,
                    ProjektDetails.D(g, "Nutzflaeche"),
                    ProjektDetails.D(g, "Fensterdurchlassgrad"),
                    ProjektDetails.D(g, "Bauweise"),
                    d.Sommerklimaregion,
                    ProjektDetails.S(g, "Wohngebaeude_Nicht_Wohngebaeude")),
                d.Sonneneintragsanteile ?? Sonneneintragsanteile4108.Hinterlegt);

            liste.Add(new Zonenzeile(z.ID, Name(z.Bezeichner), e, d.Sommerklimaregion));
        }
        return liste;
    }

    // --------------------------------------------------------------- Texte

    /// <summary>
    /// Text zu einem Schlüssel in der gewählten Oberflächensprache.
    /// </summary>
    public static string Text(string schluessel, CultureInfo k)
        => MyResource.Resource.ResourceManager.GetString(schluessel, k) ?? schluessel;

    /// <summary>Zahl im Dezimalkomma, <c>"—"</c> bei fehlendem Wert.</summary>
    public static string Zahl(double? v, CultureInfo k, string format = "0.000")
        => v is double d && !double.IsNaN(d) && !double.IsInfinity(d) ? d.ToString(format, k) : "—";

    /// <summary>Wie das Fenster im Triggerwert des Grenzwerts steht.</summary>
    public static string Steuerungstext(Fensterzeile f, CultureInfo k)
    {
        // Without a direct fc value the window counts as unshaded, whatever control is stored.
        if (!f.FcDirekt.HasValue) return Text("NL4108_STEUERUNG_OHNE", k);
        return string.Equals(f.Steuerung, "DAUERND",
            StringComparison.Ordinal)
            ? Text("NL4108_STEUERUNG_DAUERND", k)
            : Text("NL4108_STEUERUNG_STRAHLUNG", k);
    }

    /// <summary>Triggerwert, wo das Fenster ihn ergibt, sonst der Strich.</summary>
    public static string Schwellentext(Fensterzeile f, CultureInfo k)
        => f.Schwelle is double s ? s.ToString("0", k) : "—";

    /// <summary>Herkunft des Werts: hinterlegt oder Vorgabe.</summary>
    public static string Herkunfttext(Fensterzeile f, CultureInfo k)
        => !f.Schwelle.HasValue ? "—"
            : Text(f.SchwelleGesetzt ? "BER_FS_HERKUNFT_GESETZT"
                : "BER_FS_HERKUNFT_VORGABE", k);

    /// <summary>Sonnenschutz als <c>fc,direkt / fc,diffus</c>.</summary>
    public static string Fctext(Fensterzeile f, CultureInfo k)
        => f.FcDirekt is not double d ? "—"
            : d.ToString("0.00", k) + "/" + (f.FcDiffus ?? d).ToString("0.00", k);

    /// <summary>Eine Zeile der Fenstertabelle.</summary>
    public static string Fenstertext(Fensterzeile f, CultureInfo k)
        => string.Format(k, Text("BER_FS_FENSTERZEILE", k),
            f.Zone, f.Bauteil, f.Flaeche, Zahl(f.G, k, "0.00"), Fctext(f, k),
            Steuerungstext(f, k), Schwellentext(f, k), Herkunfttext(f, k));

    /// <summary>
    /// Urteil einer Zone als Wort.
    /// </summary>
    /// <remarks>
    /// Die nicht bestimmbare Fassung setzt den Grund nach: der Bericht gibt schon im
    /// Ergebnisfeld zu erkennen, woran das Urteil hängt.
    /// </remarks>
    public static string Ergebnistext(Sonneneintragsergebnis e, CultureInfo k)
    {
        if (e.Verzicht == Sonneneintragsverzicht.Verzicht)
            return Text("GBB_GEO_SE_VERZICHT_GREIFT", k);

        // Any verdict other than met or exceeded is reported as not determinable, with the reason
        // appended to the text.
        return e.Urteil switch
        {
            Sonneneintragsurteil.Eingehalten    => Text("GBB_GEO_SE_EINGEHALTEN", k),
            Sonneneintragsurteil.Ueberschritten => Text("GBB_GEO_SE_UEBERSCHRITTEN", k),
            _ => string.Format(k, Text("GBB_GEO_SE_NICHT_BESTIMMBAR", k), Grundtext(e.Grund, k)),
        };
    }

    /// <summary>Worauf ein nicht bestimmbares Urteil hängt.</summary>
    public static string Grundtext(Sonneneintragsgrund g, CultureInfo k)
        => g switch
        {
            Sonneneintragsgrund.OhneGrundflaeche   => Text("GBB_GEO_SE_GRUND_GRUNDFLAECHE", k),
            Sonneneintragsgrund.OhneSommerklimaregion => Text("GBB_GEO_SE_GRUND_REGION", k),
            Sonneneintragsgrund.OhneBauweise       => Text("GBB_GEO_SE_GRUND_BAUWEISE", k),
            Sonneneintragsgrund.AnteileNichtHinterlegt => Text("GBB_GEO_SE_GRUND_ANTEILE", k),
            Sonneneintragsgrund.VerzichtNichtHinterlegt => Text("GBB_GEO_SE_GRUND_VERZICHT", k),
            _ => "",
        };

    /// <summary>Erhöhter Luftwechsel im Klartext.</summary>
    public static string Nachtlueftungstext(Sonneneintragsergebnis e, CultureInfo k)
        => Text(Vorlagenfeldkatalog.Nachtlueftungsschluessel(e.Nachtlueftung), k);

    /// <summary>
    /// Region, wie sie zurzeit geführt wird.
    /// </summary>
    public static string Regiontext(Zonenzeile z)
        => !string.IsNullOrWhiteSpace(z.Sommerklimaregion) ? z.Sommerklimaregion.Trim() : "—";

    /// <summary>Die Anteilszeilen, die eine Zone tatsächlich trägt.</summary>
    public static IReadOnlyList<string> Anteilzeilen(
        Sonneneintragsergebnis e, CultureInfo k)
    {
        // Missing stored shares produce a single notice row in place of the share list.
        if (e.Grund == Sonneneintragsgrund.AnteileNichtHinterlegt)
            return [Text("BER_SE_NICHT_GEPFLEGT", k)];

        // When there are no shares and no notice, the list comes back empty, so the report prints
        // nothing for this zone.
        if (e.Anteile == null || e.Anteile.Count == 0) return [];

        // Rows follow the declaration order of the enum rather than the dictionary's order, so the
        // report order stays stable. Shares missing from the dictionary are left out.
        return Enum.GetValues(typeof(Sonneneintragsanteil)).Cast<Sonneneintragsanteil>()
            .Where(a => e.Anteile.ContainsKey(a))
            .Select(a => string.Format(k, Text("BER_SE_ANTEILZEILE", k),
                a, Zahl(e.Anteile[a], k, "0.000")))
            .ToList();
    }

    /// <summary>Hinweise der Kennwertrechnung als Text, in der gewählten Sprache.</summary>
    public static IReadOnlyList<string> Hinweistexte(Sonneneintragsergebnis e, CultureInfo k)
        => e.Hinweise?.Select(h => Text(Sonneneintragskennwerte4108.Hinweisschluessel(h), k))
              .ToList() ?? [];

    /// <summary>Eine Zeile der Zonentabelle.</summary>
    public static string Zonentext(Zonenzeile z, CultureInfo k)
        => string.Format(k, Text("BER_SE_ZONENZEILE", k), z.Zone,
            Zahl(z.Ergebnis.SVorh, k), Zahl(z.Ergebnis.SZul, k),
            Ergebnistext(z.Ergebnis, k), Nachtlueftungstext(z.Ergebnis, k),
            Regiontext(z));

    /// <summary>Name getrimmt, sonst der Strich.</summary>
    private static string Name(string s) => string.IsNullOrWhiteSpace(s) ? "—" : s.Trim();

    // ------------------------------------------------------------- Zeilen

    /// <summary>Ein außenluftberührtes Fenster mit seinem Sonnenschutz.</summary>
    /// <param name="Schwelle">Triggerwert, <c>null</c> ohne Sonnenschutz oder bei dauernder Steuerung.</param>
    /// <param name="SchwelleGesetzt">Hinterlegt statt aus der Vorgabe gelesen.</param>
    public sealed record Fensterzeile(
        string Zone, string Bauteil, double Flaeche, double? G,
        double? FcDirekt, double? FcDiffus, string Steuerung,
        double? Schwelle, bool SchwelleGesetzt);

    /// <summary>Das Ergebnis einer beheizten Zone.</summary>
    public sealed record Zonenzeile(
        int IdZone, string Zone, Sonneneintragsergebnis Ergebnis, string Sommerklimaregion);
}
