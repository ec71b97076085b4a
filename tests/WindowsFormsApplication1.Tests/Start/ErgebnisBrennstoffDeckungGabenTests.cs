/*
 * Runs simulations on small test projects and checks what the result, energy and economics pages
 * receive, either through their gift dictionaries or as rendered bUnit components. Each test opens
 * a fresh TestDatenbank, builds a project with SimulationsjahrTests.ProjektAnlegen, adds rows by
 * SQL and usually calls SimulationControl.Rechnen before reading anything. Ergebnisgaben reaches
 * the result page's services through a non-public method. Seite fetches one reports page through
 * the SeitenGaben function. Dateiwahl answers every file prompt with one fixed path, so a CSV
 * export lands where the test reads it back. The xUnit collection "Datenbank" keeps these tests
 * from running in parallel with others in that collection.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Bunit;
using EPOS.UI.Dialoge.Waermepumpe;
using EPOS.UI.Dialoge.Wirtschaftlichkeit;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Berichte;
using EPOS.UI.Seiten.Simulation;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Das Ergebnis eines Laufs auf Ergebnisseite, Energieseite und Wirtschaftlichkeitsseite aus ihren
/// Gaben: der Brennstoff des BHKW, Brennstoffeinsatz, Endenergie und Deckung je Kanal, die CSV der
/// Bilder über der Außentemperatur, der Wärmepumpendialog und die BHKW-Wirtschaftlichkeit.
/// </summary>
[Collection("Datenbank")]
public class ErgebnisBrennstoffDeckungGabenTests
{
    /// <summary>
    /// Creates an empty SimulationAnsichtDienste and lets the non-public
    /// SimulationErgebnisEinsetzen fill it for the given project by reflection. It then casts the
    /// Ergebnis entry keyed by the name of SimulationErgebnisSeite.Dienste. GetMethod returns null
    /// for an unknown name, and the ! makes that show up as a NullReferenceException at Invoke.
    /// </summary>
    private static SimulationErgebnisDienste Ergebnisgaben(int idProjekt)
    {
        var dienste = new SimulationAnsichtDienste();
        typeof(ProjektDatenquelle).GetMethod("SimulationErgebnisEinsetzen", BindingFlags.Instance | BindingFlags.NonPublic)!
            .Invoke(new ProjektDatenquelle(), new object[] { idProjekt, dienste });
        return (SimulationErgebnisDienste)dienste.Ergebnis![nameof(SimulationErgebnisSeite.Dienste)];
    }

    /// <summary>
    /// Takes the function stored under "SeitenGaben" from the reports gifts and calls it with a
    /// page key such as BerichteKostenSeite.SEITE_ENERGIE. Each call builds a new
    /// ProjektDatenquelle, so the page sees the database as it is at that moment.
    /// </summary>
    private static IReadOnlyDictionary<string, object> Seite(int idProjekt, string seite) =>
        ((Func<string, IReadOnlyDictionary<string, object>>)new ProjektDatenquelle().BerichteKostenGaben(idProjekt)!["SeitenGaben"]!)(seite);

    /// <summary>
    /// Every method ignores title, filter, start folder and suggestion and returns the path from
    /// the primary constructor, wrapped in a completed Task for the asynchronous ones.
    /// </summary>
    private sealed class Dateiwahl(string pfad) : IDateidienst
    {
        public string DateiOeffnen(string titel, string filter, string startordner) => pfad;
        public Task<string> Oeffnen(string titel, string filter) => Task.FromResult(pfad);
        public Task<string> Speichern(string titel, string filter, string vorschlag) => Task.FromResult(pfad);
        public Task<string> OrdnerWaehlen(string titel) => Task.FromResult(pfad);
    }

    /// <summary>
    /// Ein BHKW (20 kW thermisch, 10 kW elektrisch, η 90 %, Gas) allein in der Kaskade vor 21 kWh
    /// Bedarf je Stunde (Heizung 20, Brauchwasser 1): es deckt 20 kWh je Stunde, der Rest bleibt.
    /// </summary>
    [Fact]
    public void Bhkw_Lauf_zeigt_seinen_Brennstoff_und_Energieseite_Brennstoffeinsatz_Endenergie_und_Deckung_je_Kanal()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("BHKW", "");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_BHKW\" (\"ID\", \"ID_Projekt\", \"Pel\", \"Ptherm\", \"Brennstoff\", \"Wirkungsgrad\") VALUES (6, 1, 10, 20, '1', 90)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"Anzahl\", \"ID_BHKW\") VALUES (12, 1, 11, 'BHKW', 1, 6)");
        int id = new SimulationControl().Rechnen(1, null, System.Threading.CancellationToken.None);
        // Reads the BHKW fuel use stored with this run's result. With 20 kW heat and 10 kW power
        // over 8760 hours and an efficiency of 0.9, the expected value is 262.8 / 0.9 = 292.0.
        double gas = Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"Gasverbrauch\" FROM \"Tab_ErgebnisBHKW\" WHERE \"ID_Ergebnis\" = ?", new DbParam("@e", id)));
        // 175,2 MWh Wärme und 87,6 MWh Strom durch 0,9.
        Assert.Equal((175.2 + 87.6) / 0.9, gas, 6);

        // The result page must report a defined BHKW fuel and exactly one fuel row, whose value
        // equals the stored Gasverbrauch to six places.
        var d = Ergebnisgaben(1).Laden(1);
        Assert.True(d.BhkwBrennstoffDefiniert);
        var zeile = Assert.Single(d.BhkwBrennstoffe);
        Assert.Equal(gas, zeile.Wert, 6);

        var energie = Seite(1, BerichteKostenSeite.SEITE_ENERGIE);
        // ZusammenfassungLaden is called with null! for the overview state. Wert takes the first
        // cell of the one row with the key, so a missing or duplicate key makes Single throw, and
        // an empty cell makes .Value throw.
        var zeilen = ((Func<UebersichtStand, EnergieZusammenfassung>)energie["ZusammenfassungLaden"])(null!).Zeilen;
        double Wert(string schluessel) => zeilen.Single(z => z.Schluessel == schluessel).Zellen[0].Wert!.Value;
        // Final energy is checked as fuel input plus the residual power demand stored for the run.
        // With 292 MWh of gas, Endenergie is 292 plus Stromrestbedarf.
        double rest = Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"Stromrestbedarf\" FROM \"Tab_ErgebnisEnergiebedarf\" WHERE \"ID_Ergebnis\" = ?", new DbParam("@e", id)));
        Assert.Equal(gas, Wert("energie.brennstoff"), 6);
        Assert.Equal(gas + rest, Wert("energie.endenergie"), 6);
        // Jede Stunde fallen 20 der 21 kWh im Verhältnis ihres Bedarfs auf die Kanäle.
        Assert.Equal(20.0 / 21.0 * 100.0, Wert("energie.deckung_heizung"), 6);
        // Heating needs 20 and hot water 1 of the 21 kWh, so they receive about 19.05 and 0.95 kWh
        // of the covered 20. That gives both channels the same 95.24 %.
        Assert.Equal(20.0 / 21.0 * 100.0, Wert("energie.deckung_brauchwasser"), 6);
    }

    /// <summary>
    /// Exports the WP_BIVALENZ chart model of a heat pump and boiler project as CSV under the name
    /// Bivalenz. It checks the header units, the temperature rows and the heat load in the first
    /// row.
    /// </summary>
    [Fact]
    public async Task Bivalenzbild_geht_mit_der_Temperaturspalte_und_benannten_Koepfen_in_die_CSV()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("Wärmepumpe", "Heizkessel");
        new SimulationControl().Rechnen(1, null, System.Threading.CancellationToken.None);
        var gaben = Ergebnisgaben(1);
        string pfad = Path.Combine(db.Ordner, "bivalenz.csv");
        // Dienste.Datei is a static property, so the previous file service is saved and put back
        // in finally even if the export throws. Without this, later tests would keep getting this
        // test's path.
        var vorher = Dienste.Datei;
        try
        {
            Dienste.Datei = new Dateiwahl(pfad);
            await gaben.CsvGanglinie(gaben.Modell(new Bildauftrag("WP_BIVALENZ")), "Bivalenz");
        }
        finally
        {
            Dienste.Datei = vorher;
        }
        // The header is split on ';'. The first column must be the temperature in °C and every
        // other column a series in kW.
        string[] csv = File.ReadAllLines(pfad);
        string[] kopf = csv[0].Split(';');
        Assert.EndsWith(" [°C]", kopf[0]);
        Assert.All(kopf.Skip(1), k => Assert.EndsWith(" [kW]", k));
        // Das Klima des Projekts kennt -5 °C und 10 °C: je Grad eine Zeile, die Heizlast 21 kW.
        Assert.Equal(new[] { "-5", "10" }, csv.Skip(1).Select(z => z.Split(';')[0]));
        // The load cell is parsed with the de-DE culture rather than the current one, so the check
        // does not depend on the machine's locale.
        Assert.Equal(21.0, double.Parse(csv[1].Split(';')[1], CultureInfo.GetCultureInfo("de-DE")), 6);
    }

    [Fact]
    public void Waermepumpendialog_der_Ergebnisseite_schreibt_nur_mit_OK()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("Wärmepumpe", "Heizkessel");
        var gaben = Ergebnisgaben(1);
        // Reads the heating rod value of Tab_WP row 2, the project's only heat pump according to
        // the single Zeilen entry. It starts at 1.
        int Heizstab() => Convert.ToInt32(DataRepository.ExecuteScalar("SELECT \"Heizstab\" FROM \"Tab_WP\" WHERE \"ID\" = 2"));

        // WaermepumpenGaben gives the dialog's gifts outside the wizard. Zeilen is the list the
        // dialog edits in place, so setting HeizstabLeistung changes what WaermepumpenFertig can
        // write.
        var wp = gaben.WaermepumpenGaben();
        Assert.False((bool)wp[nameof(WaermepumpenDialog.Wizard)]);
        var zeilen = (List<WaermepumpeAnlageDaten>)wp[nameof(WaermepumpenDialog.Zeilen)];
        Assert.Equal(2, Assert.Single(zeilen).IdWp);
        zeilen[0].HeizstabLeistung = 4;
        // Finishing with false discards the edit of 4, so the stored value stays 1. Zeilen is then
        // fetched again, so the OK case starts from data loaded after the cancel.
        gaben.WaermepumpenFertig(false);
        Assert.Equal(1, Heizstab());

        zeilen = (List<WaermepumpeAnlageDaten>)gaben.WaermepumpenGaben()[nameof(WaermepumpenDialog.Zeilen)];
        zeilen[0].HeizstabLeistung = 4;
        gaben.WaermepumpenFertig(true);
        Assert.Equal(4, Heizstab());
    }

    /// <summary>
    /// Auf dem Reiter Wirtschaftlichkeit der Berichte öffnet die BHKW-Wirtschaftlichkeit; „Speichern“ schließt sie, ihr
    /// Tarifknopf schließt sie und öffnet die Tarifstruktur mit der Bezugsrolle, deren „OK“ sie schließt.
    /// </summary>
    [Fact]
    public void Wirtschaftlichkeitsseite_eines_Projekts_mit_BHKW_oeffnet_die_BHKW_Wirtschaftlichkeit_und_ihre_Tarifstruktur()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("BHKW", "Heizkessel");
        // Creates the economics defaults and tariff structure schemas, then a BHKW row whose
        // Bezeichner 'Block 20' must be the dialog's single plant. No Tab_Energieanlagen row is
        // added for it.
        WirtschaftlichkeitVorgabenSchema.Ausfuehren(null);
        TarifstrukturSchema.Ausfuehren(null);
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_BHKW\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Pel\", \"Ptherm\", \"Brennstoff\", \"Wirkungsgrad\") VALUES (6, 1, 'Block 20', 10, 20, '1', 90)");

        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var reiter = ProjektDatenquelleKatalogGabenTests.Zeigen<BerichteKostenSeite>(ctx, new ProjektDatenquelle().BerichteKostenGaben(1));
        // Zeige runs through InvokeAsync on the renderer's dispatcher. BhkwOeffnen clicks the one
        // button whose text contains the page's BhkwText, and Single throws if there is none or
        // more than one.
        reiter.InvokeAsync(() => reiter.Instance.Zeige(BerichteKostenSeite.SEITE_WIRTSCHAFT));
        var seite = reiter.FindComponent<WirtschaftlichkeitSeite>();
        void BhkwOeffnen() => seite.FindAll("button").Single(b => b.TextContent.Contains(seite.Instance.BhkwText)).Click();
        BhkwOeffnen();
        var dialog = seite.FindComponent<BhkwWirtschaftlichkeitDialog>();
        Assert.Equal("Block 20", Assert.Single(dialog.Instance.Anlagen).Bezeichner);
        // Types 5 into the first decimal input and presses the primary button in the .epos-leiste
        // bar. The dialog must then be gone from the page.
        dialog.FindAll("input[inputmode=decimal]")[0].Input("5");
        dialog.Find(".epos-leiste .epos-knopf--primaer").Click();
        Assert.Empty(seite.FindComponents<BhkwWirtschaftlichkeitDialog>());

        BhkwOeffnen();
        // The .pellabex-sprung element closes the reopened BHKW dialog and opens
        // TarifstrukturDialog in the Bhkw view, showing the purchase role text. Its own primary
        // button then closes it as well.
        seite.FindComponent<BhkwWirtschaftlichkeitDialog>().Find(".pellabex-sprung").Click();
        Assert.Empty(seite.FindComponents<BhkwWirtschaftlichkeitDialog>());
        var tarif = seite.FindComponent<TarifstrukturDialog>();
        Assert.Equal(TarifSicht.Bhkw, tarif.Instance.Sicht);
        Assert.Contains(MyResource.Resource.TARIF_ROLLE_BEZUG, tarif.Markup);
        tarif.Find(".epos-leiste .epos-knopf--primaer").Click();
        Assert.Empty(seite.FindComponents<TarifstrukturDialog>());
    }

    /// <summary>
    /// Die Laufparameter der Simulationsansicht gehen über ihre Schreibwege in den Einstellungssatz
    /// und kommen mit Laden zurück; eine Netzvorgabe, die ihre Prüfung nicht besteht, bleibt draußen.
    /// </summary>
    [Fact]
    public void Laufparameter_der_Simulationsansicht_werden_geschrieben_und_wieder_geladen()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("Wärmepumpe", "Heizkessel");
        // VorheizenSchema runs before any writes. P builds a new ProjektDatenquelle and new gifts
        // on each call, so the final Laden goes through a different instance from the one that
        // wrote.
        VorheizenSchema.Ausfuehren(null);
        SimulationParameterDienste P() => ((SimulationAnsichtDienste)new ProjektDatenquelle().SimulationGaben(1)![SimulationAnsichtDienste.PARAMETER]!).Parameter!;

        var p = P();
        p.NetzverlusteSchreiben!(8, "kWh/a");
        p.BetriebsartSchreiben!(2);
        p.BereitschaftSchreiben!(1.5);
        p.HeizgrenzeSchreiben!(16);
        // NetzkanaeleSchreiben returns whether the value was accepted. The 5 % heating loss passes
        // and the negative process value is refused. The loaded Netzkanaele must still equal the
        // first value only.
        Assert.True(p.NetzkanaeleSchreiben!(new Netzverlustvorgabe { HeizungWert = 5, HeizungEinheit = "%" }));
        Assert.False(p.NetzkanaeleSchreiben!(new Netzverlustvorgabe { ProzessWert = -1 }));
        Assert.True(p.EinspeisegrenzeSchreiben!(new Einspeisegrenze(70, "%")));
        Assert.True(p.DesinfektionSchreiben!(new Desinfektionsvorgabe(true, 7, 3, 60, 300)));
        // The heat-up rule carries a preheating set-point ramp with procedure Vorgabe, preheating
        // time 5 and fast heat-up on with 3. The loaded record must compare equal as a whole.
        var aufheizung = new Aufheizvorgabe(true, Aufheizvorgabe.BEMESSUNG_ABZUG, 2, null, null, 1, null)
            .MitVorheizen(Vorheizvorgabe.Sollwertrampe.MitVerfahren(Aufheizverfahren.Vorgabe).MitVorheizzeit(5).MitSchnellaufheizung(true, 3));
        Assert.True(p.AufheizvorgabeSchreiben!(aufheizung));

        var d = P().Laden!();
        // The five scalar settings are compared as one tuple. 16 is written as double? so that
        // both tuples have the same element types.
        Assert.Equal((8.0, "kWh/a", 2, 1.5, (double?)16), (d.Netzverluste, d.NetzverlusteEinheit, d.Betriebsart, d.Bereitschaft, d.Heizgrenze));
        Assert.Equal(new Netzverlustvorgabe { HeizungWert = 5, HeizungEinheit = "%" }, d.Netzkanaele);
        Assert.Equal(new Einspeisegrenze(70, "%"), d.Einspeisegrenze);
        Assert.Equal(new Desinfektionsvorgabe(true, 7, 3, 60, 300), d.Desinfektion);
        Assert.Equal(aufheizung, d.Aufheizung);
    }

    /// <summary>
    /// Der Reiter Berichte &amp; Kosten der Startseite folgt der Projektwahl im Kopf: die Energieseite
    /// zeigt nach der Meldung des Seitenzustands das gewählte Projekt.
    /// </summary>
    [Fact]
    public void Energieseite_der_Startseite_folgt_der_Projektwahl()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("Wärmepumpe", "Heizkessel");
        new SimulationControl().Rechnen(1, null, System.Threading.CancellationToken.None);
        // Project 2 is created by SQL alone, with one result row and an energy-demand row of 40
        // for both total and heating, without a simulation run.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (2, 'Halle Zwei')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Ergebnis\" (\"ID\", \"ID_Projekt\", \"Zeitstempel\") VALUES (50, 2, '2026-03-01T10:00:00')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ErgebnisEnergiebedarf\" (\"ID_Ergebnis\", \"Waermebedarf_Gesamt\", \"Waermebedarf_Heizung\") VALUES (50, 40, 40)");

        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var zustand = new SeitenZustand();
        // The start page gifts are copied into a mutable dictionary. This lets the test add its
        // own SeitenZustand and request the BERICHTE_KOSTEN tab before rendering.
        var gaben = new ProjektDatenquelle().StartseiteGaben(1)!.ToDictionary(g => g.Key, g => g.Value);
        gaben["Zustand"] = zustand;
        gaben["Reiterwunsch"] = "BERICHTE_KOSTEN";
        var start = ProjektDatenquelleKatalogGabenTests.Zeigen<EPOS.UI.Seiten.Start.Startseite>(ctx, gaben);
        var reiter = start.FindComponent<BerichteKostenSeite>();
        start.InvokeAsync(() => reiter.Instance.Zeige(BerichteKostenSeite.SEITE_ENERGIE));
        // WaitForAssertion retries until the energy page of project 1 is rendered without the
        // second project's name.
        start.WaitForAssertion(() => Assert.DoesNotContain("Halle Zwei", start.FindComponent<EnergieSeite>().Markup));

        // Wie die Wurzel: die Wahl geht an die Startseite, dann meldet der Seitenzustand das Projekt.
        start.InvokeAsync(() => { ((Action<int>)gaben["VarianteGewaehlt"]!)(2); zustand.Melden(2); });
        start.WaitForAssertion(() => Assert.Contains("Halle Zwei", start.FindComponent<EnergieSeite>().Markup));
    }
}
