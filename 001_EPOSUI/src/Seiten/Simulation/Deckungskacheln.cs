/*
 * Turns simulation overview data and optional demand data into display tiles: heat and power
 * coverage, own generation with feed-in and the two quotas, and shares by source. Each tile-list
 * method returns an empty array unless the result state is Gueltig and overview data are present,
 * so callers never receive null. Demand data only add the peak-load tiles and the heat
 * full-load-hours tile. Every number passes through Zahl, so formatting follows the current UI
 * culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using EPOS.UI.Bausteine;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Seiten.Simulation;

/// <summary>
/// Kachelzahlen fuer Waerme- und Stromdeckung, dazu die Eigenerzeugung
/// mit Einspeisung und den beiden Quoten.
/// </summary>
public static class Deckungskacheln
{
    private const string MWH = "MWh/a";

    public static IReadOnlyList<Kennzahlkachelwert> Waerme(UebersichtDaten? d, BedarfDaten? b, ErgebnisZustand zustand)
    {
        // Any state other than Gueltig, or missing overview data, yields an empty array; the same
        // guard opens Strom, StromEigenerzeugung and the two share methods.
        if (zustand != ErgebnisZustand.Gueltig || d == null) { return Array.Empty<Kennzahlkachelwert>(); }
        string rubrik = Resource.SIMERG_GRP_WAERME;

        var liste = new List<Kennzahlkachelwert>
        {
            new(rubrik, Zahl(d.WaermebedarfMwh, "N2"), MWH, Resource.SIMUEB_LBL_WAERMEBEDARF),
            new(rubrik, Zahl(d.WaermedeckungProzent, "N1"), "%", Resource.SIMERG_KACHEL_WAERMEDECKUNG),
            new(rubrik, Zahl(d.RestwaermeMwh, "N2"), MWH, Resource.SIMERG_KACHEL_RESTWAERME),
        };
        // Demand data are optional; without them the heat group shows only the three overview
        // tiles.
        if (b != null)
        {
            double vbh = VollbenutzungsstundenWaerme(b);
            liste.Add(new(rubrik, Zahl(b.WaermelastMaxKw, "N2"), "kW", Resource.SIMERG_KACHEL_MAX_WAERMELAST,
                Hinweis: Resource.SIMERG_TIP_MAX_WAERMELAST));
            // When VollbenutzungsstundenWaerme returns 0, as it does for a peak load of 0 kW, the
            // value stays empty instead of showing 0 h/a.
            liste.Add(new(rubrik, vbh > 0 ? Zahl(vbh, "N0") : "", "h/a", Resource.SIMERG_KACHEL_VOLLBENUTZUNG_WAERME,
                Hinweis: Resource.SIMERG_TIP_VOLLBENUTZUNG_WAERME));
        }
        return liste;
    }

    public static IReadOnlyList<Kennzahlkachelwert> Strom(UebersichtDaten? d, BedarfDaten? b, ErgebnisZustand zustand)
    {
        if (zustand != ErgebnisZustand.Gueltig || d == null) { return Array.Empty<Kennzahlkachelwert>(); }
        string rubrik = Resource.SIMERG_GRP_STROM;

        var liste = new List<Kennzahlkachelwert>
        {
            new(rubrik, Zahl(d.StrombedarfMwh, "N2"), MWH, Resource.SIMUEB_LBL_STROMBEDARF,
                Hinweis: Resource.SIMERG_TIP_STROMBEDARF_EIGENVERBRAUCH),
            new(rubrik, Zahl(d.StromdeckungProzent, "N1"), "%", Resource.SIMERG_KACHEL_STROMDECKUNG),
            new(rubrik, Zahl(d.ReststromMwh, "N2"), MWH, Resource.SIMERG_KACHEL_RESTSTROM),
        };
        if (b != null)
        {
            // From demand data, power gains only the peak-demand tile; unlike heat, it has no
            // full-load-hours tile.
            liste.Add(new(rubrik, Zahl(b.StrombedarfMaxKw, "N2"), "kW", Resource.SIMERG_KACHEL_MAX_STROMBEDARF));
        }
        return liste;
    }

    /// <summary>Eigenerzeugung mit Einspeisung und den beiden Quoten.</summary>
    public static IReadOnlyList<Kennzahlkachelwert> StromEigenerzeugung(UebersichtDaten? d, ErgebnisZustand zustand)
    {
        if (zustand != ErgebnisZustand.Gueltig || d == null) { return Array.Empty<Kennzahlkachelwert>(); }

        string rubrik = Resource.SIMERG_GRP_STROM;
        // This reason is shown under the autarky tile when its quota is null. With positive own
        // generation, the gap is put down to missing power demand; otherwise it is put down to
        // missing own generation. The self-consumption quota always uses the latter reason.
        string grund = d.EigenerzeugungStromMwh > 0
            ? Resource.SIMERG_KACHEL_OHNE_STROMBEDARF
            : Resource.SIMERG_KACHEL_OHNE_EIGENERZEUGUNG;

        return new[]
        {
            new Kennzahlkachelwert(rubrik, Zahl(d.EinspeisungMwh, "N2"), MWH,
                Resource.SIMERG_KACHEL_EINSPEISUNG, Hinweis: Resource.SIMERG_TIP_EINSPEISUNG),
            Quote(rubrik, d.EigenverbrauchsquoteProzent, Resource.SIMERG_KACHEL_EIGENVERBRAUCHSQUOTE,
                Resource.SIMERG_TIP_EIGENVERBRAUCHSQUOTE, Resource.SIMERG_KACHEL_OHNE_EIGENERZEUGUNG),
            Quote(rubrik, d.AutarkiequoteProzent, Resource.SIMERG_KACHEL_AUTARKIEQUOTE,
                Resource.SIMERG_TIP_AUTARKIEQUOTE, grund),
        };
    }

    // Prozent null: die Kachel zeigt "—" und nennt den Grund.
    private static Kennzahlkachelwert Quote(string rubrik, double? prozent, string beschriftung,
        string hinweis, string grund) =>
        prozent is null
            ? new Kennzahlkachelwert(rubrik, "—", "%", beschriftung, Hinweis: hinweis, Unterzeile: grund)
            : new Kennzahlkachelwert(rubrik, Zahl(prozent.Value, "N1"), "%", beschriftung, Hinweis: hinweis);

    /// <summary>
    /// Share tiles list each legend entry except the rest entry, with its percentage as the value
    /// and its MWh as the subline.
    /// </summary>
    public static IReadOnlyList<Kennzahlkachelwert> WaermeAnteile(UebersichtDaten? d, ErgebnisZustand zustand)
        => zustand == ErgebnisZustand.Gueltig && d != null ? Anteile(d.WaermeLegende) : Array.Empty<Kennzahlkachelwert>();

    public static IReadOnlyList<Kennzahlkachelwert> StromAnteile(UebersichtDaten? d, ErgebnisZustand zustand)
        => zustand == ErgebnisZustand.Gueltig && d != null ? Anteile(d.StromLegende) : Array.Empty<Kennzahlkachelwert>();

    /// Waermebedarf in kWh je kW Hoechstlast; 0 ohne Waermelast.
    public static double VollbenutzungsstundenWaerme(BedarfDaten b)
        => b.WaermelastMaxKw > 0 ? Energieeinheit.KWh.AusMWh(b.WaermebedarfGesamtMwh) / b.WaermelastMaxKw : 0;

    /// Die Anteile ohne den Rest.
    private static IReadOnlyList<Kennzahlkachelwert> Anteile(IReadOnlyList<Ringanteil> legende)
        => legende.Where(a => !a.IstRest)
                  .Select(a => new Kennzahlkachelwert(Resource.SIMERG_RUBRIK_ANTEIL, Zahl(a.Prozent, "N1"), "%",
                      a.Name, Unterzeile: $"{Zahl(a.Mwh, "N2")} MWh/a"))
                  .ToList();

    /// <summary>
    /// Formats with the current culture, so 1234.5 with N2 reads 1,234.50 under en-US and 1.234,50
    /// under de-DE.
    /// </summary>
    private static string Zahl(double wert, string format) => wert.ToString(format, CultureInfo.CurrentCulture);
}
