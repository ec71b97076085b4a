/*
 * Checks the size search of storage planning from the project source down to the candidates. Most
 * tests seed a two-day load profile for project 5 with a recursive CTE. They configure a
 * FlottenStudieKonfiguration with an operating goal and a search axis. Then they either run
 * ProjektDatenquelle.FlotteRechnen or render the Blazor blocks with bUnit. Candidates are compared
 * with separately computed fleets, with the grid the axis spans or with the count the card shows.
 * Tests that load a device stock reset the static FlottenGeraetewahl.Katalog to null in finally,
 * so the next test starts without it.
 */
using System;
using System.Linq;
using Bunit;
using EPOS.UI.Seiten.Strom;
using SpeicherEngine;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Größensuche der Stromspeicherauslegung aus den Gaben der Projektquelle: jeder Kandidat
/// trägt die Kostensätze des Dialogs, sein Kapitalwert ist der seiner Flotte, und der beste hat den
/// höchsten; die Größensuche rechnet die Bereiche ihrer Karte und die Geräte der gewählten Quelle.
/// Dazu die Betriebsziele mit Peakziel, die Editor und Peakziel-Block gleich meinen.
/// </summary>
[Collection("Datenbank")]
public class StromspeicherGroessensucheGabenTests
{
    [Fact]
    public void Kandidaten_der_Groessensuche_rechnen_mit_der_Investition_wie_ihre_Flotte()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        void Sql(string sql) => DataRepository.ExecuteNonQuery(sql);
        Sql("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Schule Süd')");
        Sql("INSERT INTO \"energy_carrier\" (\"id\", \"name\", \"pricing_model\", \"price_work\", \"price_power\") VALUES (3, 'Netzstrom', 'ELECTRICITY', 0.3, 120)");
        Sql("INSERT INTO \"energy_project_settings\" (\"ID_Projekt\", \"ID_Energieträger\") VALUES (5, 3)");
        // Zwei Tage Last mit einer Spitze von 60 kW über einer Grundlast von 10 kW.
        Sql("INSERT INTO \"Tab_Stromganglinie\" (\"ID\", \"ID_Projekt\", \"Bezeichner\") VALUES (1, 5, 'Halle')");
        // i runs from 0 to 47, giving 48 hourly values: 60 at hours 12 and 36, and 10 otherwise.
        Sql("WITH RECURSIVE n(i) AS (SELECT 0 UNION ALL SELECT i + 1 FROM n WHERE i < 47) INSERT INTO \"Tab_StromganglinieDaten\" (\"ID_Ganglinie\", \"Stunde\", \"Wert\") "
            + "SELECT 1, i, CASE WHEN i IN (12, 36) THEN 60 ELSE 10 END FROM n");
        var flotte = new FlottenStudieKonfiguration();
        flotte.Optionen.Betriebsziel = FlottenBetriebsziel.Lastspitzenkappung;
        // A 20 kW peak target under Lastspitzenkappung, which the third test shows to be the same
        // enum value as Peakshaving.
        flotte.Optionen.WirtschaftlicherPeakZielwertKw = 20;
        flotte.Auslegung.Suchmethode = FlottenSuchmethode.Raster;
        // A grid over capacity 50 to 150 in steps of 50 gives 50, 100 and 150 kWh, hence the three
        // candidates asserted below.
        flotte.Auslegung.Achsen.Add(new FlottenAuslegungsAchse
        {
            Aktiv = true, Modus = FlottenAuslegungsmodus.Kapazitaet, KapazitaetVonKWh = 50, KapazitaetBisKWh = 150, KapazitaetSchrittKWh = 50,
            Vorlage = new FlottenEinheit { Id = "A", Name = "Akku", KapazitaetKWh = 100, LadeleistungKw = 50, EntladeleistungKw = 50 },
        });
        // FlottenGroessenOptimieren is set here but not for the single runs in the loop; the
        // direct cost rates put 400 €/kWh on every unit.
        var auslegung = new SpeicherAuslegungKonfiguration
        {
            Flotte = flotte, FlottenGroessenOptimieren = true,
            DirekteKosten = new SpeicherKostensaetze { InvestEurProKwh = 400, InvestVorhanden = true },
        };
        // Arguments are project 5, the inputs with a power price of 120 €/(kW·a), null and a
        // default cancellation token.
        var e = ProjektDatenquelle.FlotteRechnen(5, new SpeicherOptimierungEingaben { LeistungspreisEurProKwA = 120, Auslegung = auslegung }, null, default);
        // e.Meldung becomes the failure text if the run does not succeed.
        Assert.True(e.Erfolg, e.Meldung);
        var kandidaten = e.Auslegung!.Kandidaten;
        Assert.Equal(3, kandidaten.Count);
        foreach (var k in kandidaten)
        {
            // Der Kandidat als Flotte, ohne Suche gerechnet: derselbe Kapitalwert, mit 400 €/kWh Investition.
            var einzeln = new SpeicherAuslegungKonfiguration { Flotte = SpeicherFlottenAnzeigeCtrl.KandidatKonfiguration(e.Auslegung, flotte, k), DirekteKosten = auslegung.DirekteKosten };
            // KandidatKonfiguration rebuilds the candidate's fleet, which is computed here without
            // FlottenGroessenOptimieren and with the same cost rates.
            var detail = ProjektDatenquelle.FlotteRechnen(5, new SpeicherOptimierungEingaben { LeistungspreisEurProKwA = 120, Auslegung = einzeln }, null, default);
            // The Kapitalwert of the candidate and of its single fleet must agree to six decimals.
            Assert.Equal(detail.Studie!.KapitalwertEuro, k.KapitalwertEuro, 6);
            Assert.All(k.Einheiten, u => Assert.Equal(400, u.InvestitionEuroProKWh));
        }
        Assert.Equal(kandidaten.Max(k => k.KapitalwertEuro), e.Auslegung.BesterKandidat!.KapitalwertEuro);
        // The zero variant wins exactly when even the best candidate has a Kapitalwert of zero or
        // less.
        Assert.Equal(e.Auslegung.BesterKandidat.KapitalwertEuro <= 0, e.Auslegung.NullvarianteGewonnen);
    }

    [Fact]
    public void Groessensuche_rechnet_die_Bereiche_der_Karte_und_die_Geraete_ihrer_Quelle()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        void Sql(string sql) => DataRepository.ExecuteNonQuery(sql);
        Sql("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Schule Süd')");
        // This carrier has no power price, yet the inputs below still pass 120.
        Sql("INSERT INTO \"energy_carrier\" (\"id\", \"name\", \"pricing_model\", \"price_work\") VALUES (3, 'Netzstrom', 'ELECTRICITY', 0.3)");
        Sql("INSERT INTO \"energy_project_settings\" (\"ID_Projekt\", \"ID_Energieträger\") VALUES (5, 3)");
        Sql("INSERT INTO \"Tab_Stromganglinie\" (\"ID\", \"ID_Projekt\", \"Bezeichner\") VALUES (1, 5, 'Halle')");
        Sql("WITH RECURSIVE n(i) AS (SELECT 0 UNION ALL SELECT i + 1 FROM n WHERE i < 47) INSERT INTO \"Tab_StromganglinieDaten\" (\"ID_Ganglinie\", \"Stunde\", \"Wert\") "
            + "SELECT 1, i, CASE WHEN i IN (12, 36) THEN 60 ELSE 10 END FROM n");
        // Catalog device with 100 kWh, 50 kW and a round-trip efficiency of 0.9; its size equals
        // the largest grid point.
        Sql("INSERT INTO \"Tab_Stromspeicher_STAMM\" (\"ID\", \"Bezeichner\", \"Energie\", \"Leistung\", \"Wirkungsgrad_RT\") VALUES (1, 'Akku 100', 100, 50, 0.9)");
        var dienste = (StromspeicherAuslegungDienste)new ProjektDatenquelle().StromspeicherAuslegungGaben(5)!["Dienste"]!;
        var flotte = new FlottenStudieKonfiguration();
        flotte.Optionen.Betriebsziel = FlottenBetriebsziel.Lastspitzenkappung;
        flotte.Optionen.WirtschaftlicherPeakZielwertKw = 20;
        flotte.Einheiten.Add(new FlottenEinheit { Id = "A", Name = "Speicher", KapazitaetKWh = 150, LadeleistungKw = 75, EntladeleistungKw = 75 });
        // Die Achse, wie der Flotteneditor sie anlegt (Modus Vorgabe, Schritte 1), mit den Bereichen der Karte.
        flotte.Auslegung.Suchmethode = FlottenSuchmethode.Groesse;
        // Capacity 99 to 100 and power 49 to 50, each in steps of 1, span 2 × 2 = 4 sizes, and the
        // Stamm source adds the catalog devices.
        flotte.Auslegung.Achsen.Add(new FlottenAuslegungsAchse
        {
            Aktiv = true, KapazitaetVonKWh = 99, KapazitaetBisKWh = 100, KapazitaetSchrittKWh = 1, LeistungVonKw = 49, LeistungBisKw = 50, LeistungSchrittKw = 1,
            Quelle = FlottenKandidatenquelle.Stamm,
            Vorlage = new FlottenEinheit { Id = "A", Name = "Speicher", KapazitaetKWh = 150, LadeleistungKw = 75, EntladeleistungKw = 75 },
        });
        try
        {
            // Die Karte der Größensuche lädt die Geräte der Quelle und nennt 2 · 2 Größen und das Gerät.
            using var ctx = new BunitContext();
            ctx.JSInterop.Mode = JSRuntimeMode.Loose;
            // The card gets the fleet, the method and the delegate that refreshes the device
            // stock, which it uses to load the devices of the Stamm source.
            var block = ctx.Render<OptimierungBlock>(ps => ps
                .Add(b => b.Flotte, flotte)
                .Add(b => b.Methode, FlottenSuchmethode.Groesse)
                .Add(b => b.Geraetebestand, dienste.GeraetebestandAuffrischen));
            // The bold figure in the card footer is the candidate count, read as text.
            Assert.Equal("5", block.Find(".epos-flotte-einheitskarte__fuss b").TextContent);

            var auslegung = new SpeicherAuslegungKonfiguration
            {
                Flotte = flotte, FlottenGroessenOptimieren = true,
                DirekteKosten = new SpeicherKostensaetze { InvestEurProKwh = 400, InvestVorhanden = true },
            };
            var e = ProjektDatenquelle.FlotteRechnen(5, new SpeicherOptimierungEingaben { LeistungspreisEurProKwA = 120, Auslegung = auslegung }, null, default);
            Assert.True(e.Erfolg, e.Meldung);
            var kandidaten = e.Auslegung!.Kandidaten;
            // The grid sizes come first, ordered by capacity and then power, and the catalog
            // device follows as the fifth entry with its own 100 kWh and 50 kW.
            Assert.Equal(new[] { (99.0, 49.0), (99.0, 50.0), (100.0, 49.0), (100.0, 50.0), (100.0, 50.0) },
                kandidaten.Select(k => (k.KapazitaetKWh, k.EntladeleistungKw)));
            // Das Gerät rechnet mit seinem Wirkungsgrad und, ohne eigene Kosten, mit den Kostensätzen der Vorlage.
            var geraet = kandidaten[^1].Einheiten.Single();
            // The round-trip 0.9 appears as a charge efficiency of √0.9 ≈ 0.949, whose square is
            // 0.9, and the investment of 400 €/kWh comes from the cost rates.
            Assert.Equal(("Akku 100", Math.Sqrt(0.9), 400.0), (geraet.Name, geraet.Ladewirkungsgrad, geraet.InvestitionEuroProKWh));
            Assert.Equal(kandidaten.Max(k => k.KapitalwertEuro), e.Auslegung.BesterKandidat!.KapitalwertEuro);
        }
        finally { FlottenGeraetewahl.Katalog = null; }
    }

    [Fact]
    public void Peakziel_Vorschlag_und_Uebernahme_stehen_beim_Betriebsziel_Peakshaving()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Schule Süd')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Stromganglinie\" (\"ID\", \"ID_Projekt\", \"Bezeichner\") VALUES (1, 5, 'Halle')");
        // A load of 180 kW at hour 12 over a base of 20 kW in the other 47 hours.
        DataRepository.ExecuteNonQuery("WITH RECURSIVE n(i) AS (SELECT 0 UNION ALL SELECT i + 1 FROM n WHERE i < 47) INSERT INTO \"Tab_StromganglinieDaten\" (\"ID_Ganglinie\", \"Stunde\", \"Wert\") "
            + "SELECT 1, i, CASE WHEN i = 12 THEN 180 ELSE 20 END FROM n");
        var dienste = (StromspeicherAuslegungDienste)new ProjektDatenquelle().StromspeicherAuslegungGaben(5)!["Dienste"]!;
        var flotte = new FlottenStudieKonfiguration();
        // The discharge power of 50 kW is what the suggestion subtracts from the 180 kW peak.
        flotte.Einheiten.Add(new FlottenEinheit { Id = "E1", KapazitaetKWh = 100, LadeleistungKw = 50, EntladeleistungKw = 50 });
        flotte.Optionen.Betriebsziel = FlottenBetriebsziel.Peakshaving;
        // The suggestion reads the peak from project 5's load series; no energy carrier is seeded
        // in this test.
        var vorschlag = dienste.PeakZielVorschlag!(new SpeicherOptimierungEingaben { Auslegung = new SpeicherAuslegungKonfiguration { Flotte = flotte } })!;

        // Der Block fragt nach Lastspitzenkappung und PV-Maximierung, der Editor bietet Peakshaving und
        // MultiUse: dieselben Ziele. Vorschlag (180 kW − 50 kW) und Übernahme stehen bei Peakshaving.
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        double? uebernommen = null;
        var block = ctx.Render<PeakZielBlock>(ps => ps
            .Add(b => b.Wert, flotte.Optionen)
            .Add(b => b.Vorschlag, vorschlag)
            .Add(b => b.VorschlagUebernehmen, () => uebernommen = vorschlag.PeakZielKw));
        // 130 kW lies above the daily minimum of 20 kW, so the suggestion is not raised to it.
        Assert.Contains("= 130 kW", block.Find(".epos-flotte-peakziel-vorschlag").TextContent);
        block.Find(".epos-flotte-peakziel-vorschlag button").Click();
        // The click runs the callback, which stores the suggestion's 130 in uebernommen.
        Assert.Equal(130, uebernommen);
        // Tuple equality holds only if each pair of names shares one enum value, so
        // Lastspitzenkappung equals Peakshaving and PvMaximierung equals MultiUse.
        Assert.Equal((FlottenBetriebsziel.Peakshaving, FlottenBetriebsziel.MultiUse), (FlottenBetriebsziel.Lastspitzenkappung, FlottenBetriebsziel.PvMaximierung));
        // HatPeakZiel is read on an instance that is never rendered, and PvGreedy carries no peak
        // target.
        Assert.False(new PeakZielBlock { Wert = new FlottenSimulationOptionen { Betriebsziel = FlottenBetriebsziel.PvGreedy } }.HatPeakZiel);
        // Gespeicherte Ziele behalten ihre Zahl.
        Assert.Equal((6, 8, 11), ((int)FlottenBetriebsziel.Verbrauchsoptimiert, (int)FlottenBetriebsziel.NetzOptimal, (int)FlottenBetriebsziel.PeakMinimalEnergiegleich));
    }

    [Fact]
    public void Stueckzahlsuche_bleibt_nach_der_Groessensuche_ohne_Geraete_frei()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Schule Süd')");
        var dienste = (StromspeicherAuslegungDienste)new ProjektDatenquelle().StromspeicherAuslegungGaben(5)!["Dienste"]!;
        var flotte = new FlottenStudieKonfiguration();
        // A count axis from 1 to 3 copies of the template, drawn from the Projekt source.
        flotte.Auslegung.Achsen.Add(new FlottenAuslegungsAchse
        {
            Aktiv = true, AnzahlVon = 1, AnzahlBis = 3, Quelle = FlottenKandidatenquelle.Projekt,
            Vorlage = new FlottenEinheit { Id = "A", Name = "Akku", KapazitaetKWh = 150, LadeleistungKw = 75, EntladeleistungKw = 75 },
        });
        try
        {
            // Die Größensuche lädt den Gerätebestand des Projekts: keine Speicheranlage, kein Katalogsatz.
            flotte.Auslegung.Suchmethode = FlottenSuchmethode.Groesse;
            // Loads the stock of project 5 into the Auslegung, and that project has neither a
            // storage plant nor a catalog entry.
            dienste.GeraetebestandAuffrischen!(flotte.Auslegung);
            // Under the size search, an empty stock is reported as KeineGeraeteVorhanden.
            Assert.Equal(FlottenSuchbefund.KeineGeraeteVorhanden, FlottenOptimierer.Kandidatenzahl(flotte).Befund);
            // Die Stückzahlsuche danach rechnet mit der Vorlage: drei Kandidaten, keine Sperre.
            flotte.Auslegung.Suchmethode = FlottenSuchmethode.Stueckzahl;
            var zahl = FlottenOptimierer.Kandidatenzahl(flotte);
            // The count search uses the template instead, with counts 1, 2 and 3, so the rough
            // count is 3 and the finding is Ok.
            Assert.Equal((FlottenSuchbefund.Ok, 3L), (zahl.Befund, zahl.Grob));
        }
        finally { FlottenGeraetewahl.Katalog = null; }
    }
}
