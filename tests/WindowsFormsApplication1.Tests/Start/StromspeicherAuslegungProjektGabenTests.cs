using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Seiten.Strom;
using SpeicherEngine;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Wege der Stromspeicherauslegung zu Projekt und Simulation aus den Gaben der Projektquelle:
/// Vorprüfung und Peakziel-Vorschlag über der Lastreihe des Projekts, die Projektflotte, mit der
/// die Simulation statt der Anlagen rechnet, und der Leistungspreis am Stromträger.
/// </summary>
[Collection("Datenbank")]
public class StromspeicherAuslegungProjektGabenTests
{
    [Fact]
    public async Task Vorpruefung_Peakziel_Projektflotte_und_Leistungspreis()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        void Sql(string sql) => DataRepository.ExecuteNonQuery(sql);
        Sql("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Schule Süd')");
        Sql("INSERT INTO \"Tab_Stromspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Energie\", \"Leistung\") VALUES (1, 5, 'Akku', 100, 50)");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"Anzahl\", \"ID_SP\") VALUES (10, 5, 4, 'Akku', 1, 1)");
        Sql("INSERT INTO \"energy_carrier\" (\"id\", \"name\", \"pricing_model\", \"price_work\", \"price_power\") VALUES (3, 'Netzstrom', 'ELECTRICITY', 0.3, 120)");
        Sql("INSERT INTO \"energy_project_settings\" (\"ID_Projekt\", \"ID_Energieträger\") VALUES (5, 3)");
        // Zwei Tage Last: Tagesminima 10 und 20 kW, Spitze 60 kW.
        Sql("INSERT INTO \"Tab_Stromganglinie\" (\"ID\", \"ID_Projekt\", \"Bezeichner\") VALUES (1, 5, 'Halle')");
        Sql("WITH RECURSIVE n(i) AS (SELECT 0 UNION ALL SELECT i + 1 FROM n WHERE i < 47) INSERT INTO \"Tab_StromganglinieDaten\" (\"ID_Ganglinie\", \"Stunde\", \"Wert\") "
            + "SELECT 1, i, CASE WHEN i = 30 THEN 60 WHEN i < 24 THEN 10 ELSE 20 END FROM n");
        var dienste = (StromspeicherAuslegungDienste)new ProjektDatenquelle().StromspeicherAuslegungGaben(5)!["Dienste"]!;
        Assert.False(dienste.LaufVorhanden!());

        var flotte = new FlottenStudieKonfiguration();
        flotte.Einheiten.Add(new FlottenEinheit { Id = "E1", Name = "Akku", KapazitaetKWh = 100, LadeleistungKw = 50, EntladeleistungKw = 50, EigeneKosten = true, JaehrlicheFixeOpexEuro = 100 });
        flotte.Optionen.Betriebsziel = FlottenBetriebsziel.Peakshaving;
        flotte.Optionen.WirtschaftlicherPeakZielwertKw = 15;
        var eingaben = new SpeicherOptimierungEingaben { Auslegung = new SpeicherAuslegungKonfiguration { Flotte = flotte } };
        FlottenHinweisKennung[] Kennungen(bool gruendlich) =>
            (gruendlich ? dienste.Vorpruefen! : dienste.VorpruefenSchnell!)(eingaben).Select(h => h.Kennung).ToArray();

        // Unter dem größten Tagesminimum (ohne Netzladung) oder über der Spitze warnt erst die gründliche Prüfung.
        Assert.Equal(new[] { FlottenHinweisKennung.PeakzielUnterTagesminimum }, Kennungen(true));
        Assert.Empty(Kennungen(false));
        flotte.Optionen.NetzladungErlaubt = true;
        Assert.Empty(Kennungen(true));
        flotte.Optionen.WirtschaftlicherPeakZielwertKw = 61;
        Assert.Equal(new[] { FlottenHinweisKennung.PeakzielUeberReferenzspitze }, Kennungen(true));
        // Ein planendes Ziel mit archivierten Prognosen, aber ohne geladene, sperrt schon in der schnellen Prüfung.
        flotte.Optionen.Betriebsziel = FlottenBetriebsziel.PvPlanung;
        flotte.Optionen.PrognoseArt = PrognoseArt.Projektdaten;
        var sperre = Assert.Single(dienste.VorpruefenSchnell!(eingaben));
        Assert.Equal((FlottenHinweisKennung.PrognoseFehlt, FlottenHinweisStufe.Sperre), (sperre.Kennung, sperre.Stufe));

        // Vorschlag: die Spitze weniger der Entladeleistung, nicht unter dem größten Tagesminimum.
        var vorschlag = dienste.PeakZielVorschlag!(eingaben)!;
        Assert.Equal((true, 60.0, 20.0, 20.0), (vorschlag.AusReihe, vorschlag.ReferenzspitzeKw, vorschlag.TagesminimumMaxKw, vorschlag.PeakZielKw));

        // Die Projektflotte ersetzt im Lauf die Anlagen, bis sie zurückgenommen wird.
        Assert.Equal(100.0, SimulationControl.SpeicherLesen(5).Single().KapazitaetKWh);
        Assert.Equal("", await dienste.ProjektflotteAktivieren!(new SpeicherFlottenErgebnis { Erfolg = true, Konfiguration = flotte }));
        Assert.True(dienste.ProjektflotteAktiv!());
        Assert.Equal(("E1", 50.0), (SimulationControl.SpeicherLesen(5).Single().Id, SimulationControl.SpeicherLesen(5).Single().EntladeleistungKw));
        Assert.Equal("", await dienste.ProjektflotteDeaktivieren!());
        Assert.False(dienste.ProjektflotteAktiv());
        Assert.Equal("10", SimulationControl.SpeicherLesen(5).Single().AnlageId);

        // Der Leistungspreis geht als Preisstand an den Stromträger; der Arbeitspreis bleibt.
        dienste.LeistungspreisSchreiben!(140);
        KostenEmissionRechner.PreisSatz(5, 3, "Erwartet", out double? arbeit, out _, out double? leistung);
        Assert.Equal((0.3, 140.0), (arbeit, leistung));
        Assert.Equal(140, dienste.Vorgaben!().Leistungspreisquellen[0].WertEurProKwA);
    }
}
