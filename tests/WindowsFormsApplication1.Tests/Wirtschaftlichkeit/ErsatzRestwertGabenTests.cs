/*
 * Checks replacement and residual value of investment positions through the project source's page
 * delegates. Each test migrates a fresh database, seeds the same project, and compares the page,
 * the cost dialogs and the template editor with sums worked by hand. A replacement falls in the
 * year the useful life ends, priced with the investment increase. Whatever life is left at the end
 * of the period counts pro rata as residual value.
 */
using System.Globalization;
using EPOS.UI.Dialoge.Kosten;
using EPOS.UI.Seiten.Berichte;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Ersatz und Restwert der Investitionspositionen aus den Gaben der Projektquelle: der Kapitalwert
/// der Wirtschaftlichkeit, die Tafel „Ersatz und Restwert“ der Kostenverwaltung, die Kennzeichen
/// und der Empfehlungsbereich des Positionseditors der Vorlagen.
/// </summary>
[Collection("Datenbank")]
public class ErsatzRestwertGabenTests
{
    /// <summary>
    /// Ein Projekt über 20 Jahre zu 3 % mit 2 %/a Preissteigerung Investition/Ersatz: ein Kessel zu
    /// 8 000 € mit der Positionsart „Heizkessel“ (15 a) und eine Wärmepumpe zu 12 000 € mit
    /// „Wärmepumpe“ (25 a), ohne Energie; dazu eine Kesselvorlage mit der gleichnamigen Position.
    /// </summary>
    private static void Projekt()
    {
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Schule Süd')");
        // 20 years at 3 % interest with 2 %/a investment increase; energy and operation do not
        // rise.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ProjektWirtschaftlichkeit\" (\"ID_Projekt\", \"Betrachtungszeitraum\", \"Zinssatz\", \"Preissteigerung_Energie\", "
            + "\"Preissteigerung_Betrieb\", \"Preissteigerung_Investition\") VALUES (5, 20, 3, 0, 0, 2)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"Bezeichner\") VALUES (2, 5, 'Kessel'), (3, 5, 'WP')");
        // Useful-life types: 101 is 15 years and 102 is 25 years.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Nutzungsdauer\" (\"ID\", \"Bezeichnung\", \"Jahre\") VALUES (101, 'Heizkessel', 15), (102, 'Wärmepumpe', 25)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Kostenfaktor\" (\"StammID\", \"Bezeichnung\") VALUES (911, 'Wärmeerzeuger (Kessel)'), (912, 'Wärmepumpe (Aggregat)')");
        // The boiler position costs 8000 € with type 101; the heat pump position costs 12000 €
        // with type 102.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ProjektWerte\" (\"ID\", \"ProjektID\", \"KategorieID\", \"KomponentenID\", \"ID_Anlage\", \"StammID\", \"EingegebenerWert\", "
            + "\"Bemessung\", \"NutzungsdauerID\") VALUES (1, 5, 1, 2, 2, 911, 8000, 'BETRAG', 101), (2, 5, 1, 1, 3, 912, 12000, 'BETRAG', 102)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_KostenVorlage\" (\"ID\", \"KomponentenID\", \"KategorieID\", \"Name\", \"IstStandard\", \"ReadOnly\") VALUES (70, 2, 1, 'Kessel eigen', 0, 0)");
        // A template position named like the boiler's cost factor, which the template editor below
        // opens.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_KostenVorlagePosition\" (\"ID\", \"VorlageID\", \"Bezeichnung\", \"Bemessung\", \"BetragNetto\") VALUES (700, 70, 'Wärmeerzeuger (Kessel)', 'BETRAG', 8000)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Ergebnis\" (\"ID\", \"ID_Projekt\", \"Zeitstempel\") VALUES (1, 5, '2026-03-01T10:00:00')");
    }

    /// <summary>
    /// Formats money as the page does: whole numbers in the current culture, followed by " €".
    /// </summary>
    private static string Euro(double wert) => wert.ToString("N0", CultureInfo.CurrentCulture) + " €";

    /// <summary>
    /// Fetches the delegate dictionary of one report page of project 5.
    /// </summary>
    private static IReadOnlyDictionary<string, object> Seite(string seite) =>
        ((Func<string, IReadOnlyDictionary<string, object>>)new ProjektDatenquelle().BerichteKostenGaben(5)!["SeitenGaben"]!)(seite);

    // Hand sum: the boiler is bought again in year 15 at 8 000 € · 1,02¹⁵; that one has 10 of its 15
    // years left in year 20. The heat pump outlives the period by 5 of 25 years at its first price.
    private static readonly double ERSATZ_KESSEL = 8000 * Math.Pow(1.02, 15);
    /// <summary>
    /// Present value of the replacement: about 10 767 € / 1.03¹⁵ ≈ 6 911 €.
    /// </summary>
    private static readonly double ERSATZ_KESSEL_BW = ERSATZ_KESSEL / Math.Pow(1.03, 15);
    /// <summary>
    /// About 7 178 €, two thirds of the replacement price.
    /// </summary>
    private static readonly double RESTWERT_KESSEL = ERSATZ_KESSEL * 10 / 15;
    /// <summary>
    /// 2 400 €; the heat pump is not replaced, so its first price counts.
    /// </summary>
    private static readonly double RESTWERT_WP = 12000.0 * 5 / 25;
    /// <summary>
    /// Discounts a value from year 20: 1.03²⁰ ≈ 1.806.
    /// </summary>
    private static double Barwert20(double wert) => wert / Math.Pow(1.03, 20);

    /// <summary>Der Positionseditor der Vorlagen auf der Kesselposition und sein Abschluss.</summary>
    private static (IReadOnlyDictionary<string, object?> Editor, Action<VorlagenPositionErgebnis> Fertig) Vorlageneditor()
    {
        var vorlagen = new ProjektDatenquelle().KostenverwaltungGaben()!;
        // Loads component 2 from template 70, which holds exactly one position row.
        KostenPositionZeile zeile = ((Func<KostenKomponenteKontext, KostenKomponenteStand>)vorlagen["Laden"]!)(new KostenKomponenteKontext(2, true, 70)).Zeilen.Single();
        var editor = ((Func<KostenPositionZeile, IReadOnlyDictionary<string, object?>>)vorlagen[nameof(KostenKomponenteDialog.EditorGaben)]!)(zeile);
        var fertig = (Action<KostenPositionZeile, VorlagenPositionErgebnis>)vorlagen[nameof(KostenKomponenteDialog.EditorFertig)]!;
        // The closure binds the loaded row, so callers only pass the editor's result.
        return (editor, e => fertig(zeile, e));
    }

    [Fact]
    public void Kapitalwert_Tafel_und_Verlauf_zeigen_den_Ersatz_des_Kessels_im_Jahr_15_und_beide_Restwerte_im_Jahr_20()
    {
        using var db = new TestDatenbank();
        Projekt();
        var gaben = Seite(BerichteKostenSeite.SEITE_WIRTSCHAFT);
        // The calculation runs before loading, with no plants chosen and a progress callback that
        // does nothing; .Result waits for it.
        Assert.True(((Func<IReadOnlyList<int>, Action<Laufschritt>, Task<LaufErgebnis>>)gaben["Berechnen"])(Array.Empty<int>(), _ => { }).Result.Erfolg);
        double restwertBw = Barwert20(RESTWERT_KESSEL + RESTWERT_WP);
        var ansicht = ((Func<WirtschaftlichkeitStand>)gaben["Laden"])().Ansicht;
        // The first figure is the Kapitalwert: −20 000 € invested, minus about 6 911 €
        // replacement, plus about 5 303 € residual (9 578 € / 1.806), which is about −21 608 €.
        Assert.Equal(Euro(-20000 - ERSATZ_KESSEL_BW + restwertBw), ansicht.Kennzahltafel.Zeilen[0].Zellen[0]);
        Assert.Equal(Euro(-ERSATZ_KESSEL_BW), ansicht.Bestandteile.Zeilen.Single(z => z.Schluessel == "ersatz").Zellen[0]);
        Assert.Equal(Euro(restwertBw), ansicht.Bestandteile.Zeilen.Single(z => z.Schluessel == "restwert").Zellen[0]);
        // The chart's residual line names the discounted value.
        Assert.Contains("Barwert " + Euro(restwertBw), ((VerlaufDienste)gaben["Verlauf"]).Zeichnen!(VerlaufWahl.Alle)!.Restwertzeile);

        // The cost dialog of each plant lists its position with replacement and residual value.
        var kosten = Seite(BerichteKostenSeite.SEITE_KOSTEN);
        var stand = ((Func<KostenStand>)kosten["Laden"])();
        // Walks from the cost page to the plant row shown under that name, opens its management
        // delegates, loads the component and takes its first replacement row.
        ErsatzRestwertZeile Zeile(string anlage, int id) => ((Func<KostenKomponenteKontext, KostenKomponenteStand>)
            ((Func<KostenZeile, IReadOnlyDictionary<string, object>>)kosten["VerwaltungGaben"])(stand.Komponenten.Single(z => z.Anzeige == anlage))["Laden"])(
            new KostenKomponenteKontext(id, true, null)).ErsatzRestwert[0];
        ErsatzRestwertZeile kessel = Zeile("Kessel", 2), wp = Zeile("WP", 3);
        // The boiler shows its 15-year life, the replacement priced in year 15, the residual left
        // in year 20, and the position type the life came from.
        Assert.Equal(("15 a", "Jahr 15: " + Euro(ERSATZ_KESSEL), Euro(RESTWERT_KESSEL), "Positionsart „Heizkessel“"), (kessel.Dauer, kessel.Ersatz, kessel.Restwert, kessel.Herkunft));
        // 25 years outlast the 20-year period, so nothing is replaced and 2 400 € remain.
        Assert.Equal(("keine im Zeitraum", Euro(RESTWERT_WP)), (wp.Ersatz, wp.Restwert));
    }

    [Fact]
    public void Ohne_Ersatzbeschaffung_an_der_Vorlagenposition_wird_der_Kessel_nicht_ersetzt()
    {
        using var db = new TestDatenbank();
        Projekt();
        // The project position comes from the template and carries neither a type of its own nor flags.
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_ProjektWerte\" SET \"VorlageID\" = 70, \"NutzungsdauerID\" = NULL WHERE \"ID\" = 1");
        var (editor, fertig) = Vorlageneditor();
        // The template editor offers the flags for this position.
        Assert.True((bool)editor[nameof(VorlagenPositionDialog.MitKennzeichen)]!);
        fertig(new VorlagenPositionErgebnis("Wärmeerzeuger (Kessel)", 1, false, null, null, 101, 2, null, 1));

        // Without replacement the boiler's life ends in year 15 and leaves nothing in year 20.
        WirtschaftlichkeitErgebnis e = ProjektDatenquelle.Zahlungsrechnung(5, WirtschaftlichkeitSzenario.ERWARTET).Ergebnis;
        // The boiler's life ends in year 15 with no replacement, so only the heat pump's 2 400 €
        // residual remains, discounted to about 1 329 €.
        Assert.Equal((0.0, Barwert20(RESTWERT_WP)), (e.ErsatzBarwert, e.RestwertBarwert));
        // −20 000 € + about 1 329 € ≈ −18 671 €.
        Assert.Equal(-20000 + Barwert20(RESTWERT_WP), e.Kapitalwert!.Value, 6);
    }

    [Fact]
    public void Der_Empfehlungsbereich_der_Vorlagenposition_bleibt_nach_dem_Wiederoeffnen()
    {
        using var db = new TestDatenbank();
        Projekt();
        // Saves a recommended range of 7 500 to 9 000 € on the template position.
        Vorlageneditor().Fertig(new VorlagenPositionErgebnis("Wärmeerzeuger (Kessel)", 1, false, 7500, 9000, null, null, null, 1));
        // Opening the editor again reloads the position from the database.
        var editor = Vorlageneditor().Editor;
        Assert.Equal(((double?)7500, (double?)9000), ((double?)editor[nameof(VorlagenPositionDialog.EmpfehlungVon)], (double?)editor[nameof(VorlagenPositionDialog.EmpfehlungBis)]));
    }

    [Fact]
    public void Eine_Investition_ohne_Nutzungsdauer_steht_als_Hinweis_auf_der_Seite_und_in_der_Checkliste()
    {
        using var db = new TestDatenbank();
        Projekt();
        // The heat pump position loses its useful-life type.
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_ProjektWerte\" SET \"NutzungsdauerID\" = NULL WHERE \"ID\" = 2");
        var stand = ((Func<WirtschaftlichkeitStand>)Seite(BerichteKostenSeite.SEITE_WIRTSCHAFT)["Laden"])();
        // The hint begins with the name of the position that lacks a useful life.
        Assert.StartsWith("Wärmepumpe (Aggregat)", Assert.Single(stand.Nutzungsdauerhinweise));
        // The appendix checklist takes the same gap from the loaded page state.
        Assert.True(AnhangEChecklisteKnopf.Lage(stand).PositionenOhneNutzungsdauer);
    }
}
