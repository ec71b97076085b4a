using System.IO;
using System.Runtime.CompilerServices;
using Bunit;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Strom;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Pufferspeicher;
using Microsoft.Extensions.DependencyInjection;
using SpeicherEngine;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die vier Auslegungsmasken aus genau ihren Gaben der Projektquelle auf neuer Datenbank:
/// Kältemaschinen-Anlage, Pufferauslegung, Stromspeicher-Auslegung und Lastspitzenkappung rechnen
/// aus den Eingaben und dem Projekt; dazu die behobenen Ausrutscher.
/// </summary>
[Collection("Datenbank")]
public class AuslegungsmaskenGabenTests
{
    private sealed class Dateiwahl(string? pfad) : IDateidienst
    {
        public string DateiOeffnen(string titel, string filter, string startordner) => null!;
        public Task<string> Oeffnen(string titel, string filter) => Task.FromResult(pfad!);
        public Task<string> Speichern(string titel, string filter, string vorschlag) => Task.FromResult(pfad!);
        public Task<string> OrdnerWaehlen(string titel) => Task.FromResult(pfad!);
    }

    /// <summary>Der Wurzelordner der Quellen (drei Ordner über dem dieser Datei).</summary>
    private static string Quellordner([CallerFilePath] string datei = "") =>
        Path.GetFullPath(Path.Combine(Path.GetDirectoryName(datei)!, "..", "..", ".."));

    private static BunitContext Kontext()
    {
        var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        return ctx;
    }

    /// <summary>Projekt 5 mit dem Stromträger (30 ct/kWh, 100 €/(kW·a)) und einer Stromganglinie 40/120/200 kW je Stunde.</summary>
    private static void ProjektMitLastgang()
    {
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Halle Ost')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_carrier\" (\"id\", \"name\", \"pricing_model\", \"price_work\", \"price_power\") VALUES (3, 'Netzstrom', 'ELECTRICITY', 0.3, 100)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_project_settings\" (\"ID_Projekt\", \"ID_Energieträger\") VALUES (5, 3)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Stromganglinie\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Zeitinterval\") VALUES (1, 5, 'Halle', 60)");
        double[] stufen = { 40, 120, 200 };
        using var v = DataRepository.Vorgang();
        for (int h = 0; h < 8760; h++)
            v.Ausfuehren("INSERT INTO \"Tab_StromganglinieDaten\" (\"ID_Ganglinie\", \"Stunde\", \"Wert\") VALUES (1, ?, ?)", new DbParam("?", h), new DbParam("?", stufen[h % 3]));
        v.Commit();
    }

    [Fact]
    public void Kaeltemaschinenanlage_oeffnet_ohne_Waermepumpen_Ueberlagerung_und_weist_ein_falsches_Jahr_gleich_ab()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Klinik')");
        using var ctx = Kontext();
        var maske = ProjektDatenquelleKatalogGabenTests.Zeigen<KaeltemaschineAnlageDialog>(ctx, new ProjektDatenquelle().KaeltemaschineAnlageGaben(7));

        // No heat pump is being edited, so its overlay (and its OK asking for a heat pump) is closed.
        Assert.False(maske.Instance.WpUeberlagerungOffen);
        Assert.DoesNotContain(MyResource.Resource.KMA_WP_TITEL_BEARBEITEN, maske.Markup);

        // A year that is no number is marked and reported at once; a valid one clears both.
        maske.Find(".epos-kaeltemaschine-jahr input").Input("20x6");
        Assert.Contains("epos-fehleingabe", maske.Find(".epos-kaeltemaschine-jahr").ClassName);
        Assert.Contains(string.Format(maske.Instance.Texte.JahrAusserhalb, 2000, 2100), maske.Markup);
        maske.Find(".epos-kaeltemaschine-jahr input").Input("2026");
        Assert.DoesNotContain("epos-fehleingabe", maske.Find(".epos-kaeltemaschine-jahr").ClassName);
        Assert.DoesNotContain(string.Format(maske.Instance.Texte.JahrAusserhalb, 2000, 2100), maske.Markup);
    }

    [Fact]
    public void Pufferauslegung_uebernimmt_einen_Katalogbehaelter_auf_einer_Datenbank_mit_allen_Schritten()
    {
        using var db = new TestDatenbank();
        // Step 228 drops the cost columns of the tank catalogue and its copy; the take-over must not name them.
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Schule Süd')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Pufferspeicher_STAMM\" (\"ID\", \"Bezeichner\", \"Gesamtvolumen\", \"Vorlauf\") VALUES (40, 'PS 600 Solar', 600, 65)");
        int id = PufferSpCtrl.AuslegungSchreiben(5, null, "", 500, 40, null);
        Assert.True(id > 0);
        Assert.Equal("PS 600 Solar|600|65|40", DataRepository.ExecuteScalar(
            "SELECT \"Bezeichner\" || '|' || CAST(\"Gesamtvolumen\" AS INTEGER) || '|' || CAST(\"Vorlauf\" AS INTEGER) || '|' || \"ID_Stamm\" FROM \"Tab_Pufferspeicher\" WHERE \"ID\" = ?", new DbParam("?", id)));
    }

    [Fact]
    public async Task Pufferauslegung_rechnet_mit_den_Schwellen_des_Puffers_der_Eingabe_und_der_ausgelieferten_Parameterdatei()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        // The shipped parameter file in the folder of the product data (kept as it was after the test).
        string ziel = Path.Combine(Dienste.Pfade.Produktdaten, PufferAuslegungParameter.DATEI);
        string? vorher = File.Exists(ziel) ? File.ReadAllText(ziel) : null;
        string quelle = Path.Combine(Quellordner(), "002_WindowsFormsApplication1", "src", PufferAuslegungParameter.DATEI);
        File.Copy(quelle, ziel, true);
        try
        {
            DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Schule Süd')");
            // The table keeps the thresholds in percent of the capacity; tank 8 carries none.
            DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\", \"Schwelle_Ein\", \"Schwelle_Aus\", \"Nutzung_Heizung\") VALUES "
                + "(7, 5, 'Solarpuffer', 300, 60, 40, 20, 80, 1), (8, 5, 'Ohne Schwellen', 300, 60, 40, NULL, NULL, 1)");
            DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Solarkollektoren\" (\"ID\", \"ID_Projekt\", \"Kollektortyp\", \"Aperturflaeche\") VALUES (30, 5, 'Flach', 2.5)");
            DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Anzahl\", \"ID_Solar\") VALUES (20, 5, 2, 4, 30), (21, 5, 2, 4, 30)");
            DataRepository.ExecuteNonQuery("INSERT INTO \"Z_AnlageSenke\" (\"ID_Anlage\", \"ID_Puffer\") VALUES (20, 7), (21, 8)");
            var projekt = new ProjektDatenquelle();
            using var ctx = Kontext();
            var ansicht = ProjektDatenquelleKatalogGabenTests.Zeigen<PufferAuslegungAnsicht>(ctx, projekt.PufferAuslegungGaben(5));
            await ansicht.InvokeAsync(() => ansicht.FindComponent<PufferUebersicht>().Instance.Oeffnen.InvokeAsync(7));
            var seite = ansicht.FindComponent<PufferAuslegungSeite>();
            var texte = seite.Instance.Texte;

            // Without a class the first step does not let the user on.
            seite.FindAll("label").First(l => l.TextContent.Contains(texte.KlasseHeizung)).QuerySelector("input")!.Change(false);
            seite.Find(".epos-pausl-weiter").Click();
            Assert.Equal((PufferAuslegungSchritt.Anlage, texte.KlasseLeer), (seite.Instance.Schritt, seite.Instance.Meldung));
            seite.FindAll("label").First(l => l.TextContent.Contains(texte.KlasseHeizung)).QuerySelector("input")!.Change(true);

            // 20 % and 80 % of the tank: usable share 0.6 (K10 of 10 m² solar: 500 l).
            await seite.InvokeAsync(seite.Instance.NeuRechnen);
            Assert.Equal((PufferErgebnisZustand.Gerechnet, 500.0, 0.6), (seite.Instance.Ergebnis.Zustand, seite.Instance.Ergebnis.SummeL, Math.Round(seite.Instance.Ergebnis.Kennzahlen.Nutzanteil, 2)));

            // The threshold fields take the user's entry; a word is refused visibly and changes nothing.
            var ein = seite.FindAll("label").First(l => l.TextContent.Contains(texte.SchwelleEin)).QuerySelector("input")!;
            ein.Input("zwei");
            Assert.Contains("epos-fehleingabe", seite.FindAll("label").First(l => l.TextContent.Contains(texte.SchwelleEin)).QuerySelector("input")!.ClassName);
            Assert.Contains("„zwei“", seite.Find(".epos-feld-meldung").TextContent);
            Assert.Null(seite.Instance.Arbeitsstand.SchwelleEinProzent);
            seite.FindAll("label").First(l => l.TextContent.Contains(texte.SchwelleEin)).QuerySelector("input")!.Input("25");
            seite.FindAll("label").First(l => l.TextContent.Contains(texte.SchwelleAus)).QuerySelector("input")!.Input("75");
            await seite.InvokeAsync(seite.Instance.NeuRechnen);
            Assert.Equal(0.5, Math.Round(seite.Instance.Ergebnis.Kennzahlen.Nutzanteil, 2));

            // A tank without thresholds computes with those of the shipped parameter file (0.1 and 0.95).
            var ohne = ((PufferUebersichtDienste)projekt.PufferAuslegungGaben(5)!["UebersichtDienste"]!).Oeffnen(8);
            var e = ohne.Dienste.Rechnen!(ohne.Daten.Eingabe);
            Assert.True(e.Zustand == PufferErgebnisZustand.Gerechnet, e.Grund);
            Assert.Equal((0.85, false), (Math.Round(e.Kennzahlen.Nutzanteil, 2), e.AnPraxisgrenze));
        }
        finally
        {
            if (vorher != null) File.WriteAllText(ziel, vorher);
            else File.Delete(ziel);
        }
    }

    [Fact]
    public async Task Stromspeicherauslegung_rechnet_die_Kostensaetze_und_das_Preisprofil_und_liest_die_CSV_ueber_die_Dateiwahl()
    {
        using var db = new TestDatenbank();
        ProjektMitLastgang();
        var dienste = (EPOS.UI.Seiten.Strom.StromspeicherAuslegungDienste)new ProjektDatenquelle().StromspeicherAuslegungGaben(5)!["Dienste"]!;
        var auslegung = new SpeicherAuslegungKonfiguration { Flotte = new FlottenStudieKonfiguration() };
        auslegung.Flotte.Einheiten.Add(new FlottenEinheit { Id = "E1", Name = "Akku", KapazitaetKWh = 200, LadeleistungKw = 100, EntladeleistungKw = 100 });
        auslegung.Flotte.Optionen.Betriebsziel = FlottenBetriebsziel.Peakshaving;
        auslegung.Flotte.Optionen.NetzbezugGrenzeKw = 150;
        var eingaben = new SpeicherOptimierungEingaben { LeistungspreisEurProKwA = 100, Auslegung = auslegung };

        // Without rates the unit costs nothing; the rates of the cost step give investment and present value.
        var ohne = await dienste.FlotteRechnen!(eingaben, null);
        Assert.True(ohne.Erfolg, ohne.Meldung);
        Assert.Equal(0, ohne.Studie!.InvestitionEuro);
        auslegung.DirekteKosten = new SpeicherKostensaetze { InvestEurProKw = 200, InvestEurProKwh = 500, InvestVorhanden = true, BetriebEurProKwJahr = 10, BetriebVorhanden = true };
        var mit = await dienste.FlotteRechnen(eingaben, null);
        Assert.Equal(200 * 100 + 500 * 200, mit.Studie!.InvestitionEuro);
        Assert.Equal(1000, mit.Studie.Jahreskonten[0].OpexEuro);
        Assert.NotEqual(ohne.Studie.KapitalwertEuro, mit.Studie.KapitalwertEuro);
        // Rates from the cost module are not the dialog's: then they do not apply.
        auslegung.Investitionsquelle = SpeicherKostenQuelle.Kostenmodul;
        Assert.Equal(0, (await dienste.FlotteRechnen(eingaben, null)).Studie!.InvestitionEuro);

        // The edited price profile scales the carrier's price by month and weekday (1 January: Monday).
        auslegung.Preisquelle = SpeicherAuslegungQuelle.Profil;
        auslegung.Strompreisprofil = new KostenprofilModel { Monatswerte = "2;1;1;1;1;1;1;1;1;1;1;1", Wochenwerte = "1;1;1;1;1;0.5;0.5" };
        var preis = Assert.Single(ProjektDatenquelle.Projektjahre(5, auslegung)).BezugspreisEuroProKWh;
        Assert.Equal((0.6, 0.3, 0.3, 0.15), (Math.Round(preis[0], 6), Math.Round(preis[31 * 24], 6), Math.Round(preis[5 * 24], 6), Math.Round(preis[(31 + 3) * 24], 6)));

        // The CSV of the series comes through the program's file choice.
        string csv = Path.GetTempFileName();
        var alt = Dienste.Datei;
        try
        {
            File.WriteAllText(csv, "Zeit;Last\n");
            Dienste.Datei = new Dateiwahl(csv);
            var datei = await dienste.DateiWaehlen!();
            Assert.Equal((Path.GetFileName(csv), "Zeit;Last\n"), (datei.Dateiname, System.Text.Encoding.UTF8.GetString(datei.Inhalt)));
            Dienste.Datei = new Dateiwahl(null);
            Assert.Null(await dienste.DateiWaehlen());
        }
        finally
        {
            Dienste.Datei = alt;
            File.Delete(csv);
        }
    }

    [Fact]
    public void Lastspitzenkappung_rechnet_aus_dem_Lastgang_des_Projekts_mit_den_Preisen_seines_Stromtraegers()
    {
        using var db = new TestDatenbank();
        ProjektMitLastgang();
        using var ctx = Kontext();
        var maske = ProjektDatenquelleKatalogGabenTests.Zeigen<PeakShavingDialog>(ctx, new ProjektDatenquelle().PeakShavingGaben(5));
        Assert.Equal((100.0, 30.0), (maske.Instance.Eingaben.LeistungspreisEurProKwA, maske.Instance.Eingaben.BezugspreisMittelCtKwh));
        Assert.Equal("Halle", maske.Instance.GewaehlteGanglinie!.Bezeichner);

        // 100 kW / 200 kWh without a target (peak − power): the 200 kW peak drops, the saving follows the power price.
        maske.FindAll("button").First(b => b.TextContent == maske.Instance.Texte.Rechnen).Click();
        var r = maske.Instance.Ergebnis!;
        Assert.Equal(200.0, r.SpitzeVorherKw);
        Assert.True(r.SpitzeNachherKw < 200);
        Assert.Equal(Math.Round((200 - r.SpitzeNachherKw) * 100, 6), Math.Round(r.ErsparnisEuro, 6));

        // Another target, another result: 150 kW is reached, 50 kW × 100 €/(kW·a) saved.
        maske.FindAll("button").First(b => b.TextContent == PeakShavingDialog.REITER_EINGABEN).Click();
        maske.FindAll("label").First(l => l.TextContent.Contains(maske.Instance.Texte.Zielschwelle)).QuerySelector("input")!.Input("150");
        maske.FindAll("button").First(b => b.TextContent == maske.Instance.Texte.Rechnen).Click();
        Assert.Equal((true, 150.0, 5000.0), (maske.Instance.Ergebnis!.Erreicht, Math.Round(maske.Instance.Ergebnis.SpitzeNachherKw, 3), Math.Round(maske.Instance.Ergebnis.ErsparnisEuro, 3)));
    }
}
