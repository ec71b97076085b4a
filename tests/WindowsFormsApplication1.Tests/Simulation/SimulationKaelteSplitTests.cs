using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Seiten.Simulation;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die dezentrale Kälte im Jahreslauf: eine Kältezeile mit Deckung „split“ geht nicht in die
/// Kältefolge; ihr Split-Gerät braucht je Stunde Kälte/EER(Außentemperatur) Strom, der in die
/// Strombilanz geht, und der Lauf schreibt sie in <c>Tab_ErgebnisKaelteDezentral</c>.
/// </summary>
[Collection("Datenbank")]
public class SimulationKaelteSplitTests
{
    [Fact]
    public void Split_Zeile_deckt_ihr_Geraet_nach_dem_EER_der_Aussentemperatur_die_Kaeltefolge_nur_die_zentrale()
    {
        using var db = new TestDatenbank();
        SimulationKaelteTests.KaelteAnlegen();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Kaeltebedarf\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Monat_1\", \"Monat_7\") VALUES (41, 1, 'Server', 1, 1)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_Projekt_Kaeltebedarf\" (\"ID_Projekt\", \"ID_Kaeltebedarf\", \"Summe\") VALUES (1, 41, 8.76)");
        double[] vorher = SimulationControl.KaeltebedarfLesen(1);

        // Über die Kältebedarfsseite: „Server“ wird Split, linear EER 5 bei −10 °C und 2 bei 20 °C,
        // also 4,5 bei −5 °C (erste Jahreshälfte) und 3 bei 10 °C (zweite).
        var gaben = new ProjektDatenquelle().KaeltebedarfGaben(1)!;
        var deckung = ((List<BedarfsProfilZeile>)gaben["Zeilen"]).Single(z => z.Name == "Server").Deckung!;
        deckung.DeckungSetzen("split");
        deckung.EerWegSetzen("linear");
        (deckung.Eer1, deckung.Taussen1, deckung.Eer2, deckung.Taussen2) = (5, -10, 2, 20);
        Assert.Equal("", ((Func<string>)gaben["Speichern"])());

        double[] zentral = SimulationControl.KaeltebedarfLesen(1);
        Assert.Equal(43.8, zentral.Sum() / 1000, 6);
        double[] split = vorher.Zip(zentral, (a, b) => a - b).ToArray();
        Assert.Equal(8.76, split.Sum() / 1000, 6);
        double strom = (split.Take(4380).Sum() / 4.5 + split.Skip(4380).Sum() / 3) / 1000;

        new SimulationControl().Rechnen(1, null, CancellationToken.None);
        var d = ProjektDatenquelle.ErgebnisDatenLaden(1);
        var k = d.Kaelteanlage;
        // Die Kältemaschinen sehen nur die zentrale Zeile; der Bedarf zählt beide.
        Assert.Equal(43.8, k.KaelteerzeugungMwh + k.UngedecktMwh, 6);
        Assert.Equal(zentral.Sum(x => Math.Min(x, 3)) / 1000, k.Erzeuger[0].KaelteMwh, 6);
        // In der Bilanz der Kälteanlage steht die Split-Kälte als eigener Posten, mit ihren Stunden.
        var posten = k.DeckungJeErzeuger.Single(p => p.Schluessel == Kaelteanlagebilanz.DEZENTRAL);
        Assert.Equal(8.76, posten.Mwh, 6);
        Assert.True(split.Zip(posten.Kwh, (a, b) => Math.Abs(a - b)).Max() < 1e-9);
        var kd = d.Bedarf.Kaelte;
        Assert.Equal(52.56, kd.KaeltebedarfMwh, 6);
        Assert.True(kd.MitDezentral);
        Assert.Equal(8.76, kd.DezentralMwh, 6);
        // „davon Kältefolge“: was die Kältemaschinen decken, vom Bedarf ohne die Split-Kälte (52,56 − 8,76 MWh).
        Assert.Equal(k.KaelteerzeugungMwh / 43.8 * 100, kd.DeckungsgradKaeltefolgeProzent!.Value, 6);
        Assert.Equal(strom, kd.DezentralStromMwh, 6);
        Assert.Equal(8.76 / strom, kd.JahresEerDezentral!.Value, 6);
        // Ohne PV und Speicher kommt der ganze Strom aus dem Netz; er steht in der Strombilanz als Kältestrom, nicht als Kesselstrom.
        Assert.Equal(strom, kd.DezentralNetzbezugMwh, 6);
        Assert.Equal(d.Waermepumpe.StromverbrauchMwh + 8.76 + k.KaeltestromMwh + strom, d.Uebersicht.StrombedarfMwh, 6);
        Assert.Equal(strom, d.Kennzahlen.KaeltestromDezentralMwh, 9);
        Assert.Equal(0.0, d.Kennzahlen.KesselStromverbrauchMwh);
        var zeile = DataRepository.GetDataTable("SELECT \"Quelle\", \"Bezeichner\", \"ID_Zuordnung\" FROM \"Tab_ErgebnisKaelteDezentral\"").Rows;
        Assert.Equal(1, zeile.Count);
        Assert.Equal(("profil", "Server", 2L), ((string)zeile[0][0], (string)zeile[0][1], Convert.ToInt64(zeile[0][2])));
    }

    /// <summary>
    /// Zwei Kühllastgänge neben der Kältezeile (43,8 MWh): „Serverraum“ (10 Stunden zu 2 kWh, Faktor 1,5) wird im
    /// Lastgangdialog Split mit festem EER 4, „Halle“ (10 Stunden zu 1 kWh) bleibt zentral. Der Split-Lastgang geht
    /// nicht an die Kältemaschinen, sein Gerät deckt ihn (Strom 30 kWh / 4), er steht in der dezentralen Tabelle der
    /// Konfiguration und im Ergebnis mit Quelle Lastgang; die Herkunft Lastgang zählt beide.
    /// </summary>
    [Fact]
    public void Split_Lastgang_deckt_sein_Geraet_und_verlaesst_die_Kaeltefolge()
    {
        using var db = new TestDatenbank();
        SimulationKaelteTests.KaelteAnlegen();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Waermebedarf\" (\"ID\", \"ID_Projekt\", \"Bezeichner\") VALUES (60, 1, 'Serverraum'), (61, 1, 'Halle')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_ProjektWaermebedarf\" (\"ID_Projekt\", \"ID_Z\", \"Faktor\", \"Kaelte_Art\") VALUES (1, 60, 1.5, 'RAUM'), (1, 61, 1, 'RAUM')");
        for (int h = 1; h <= 10; h++)
            DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_WaermebedarfDaten\" (\"ID_Ganglinie\", \"Stunde\", \"Wert\") VALUES (60, ?, 2), (61, ?, 1)",
                new DbParam("@h", h), new DbParam("@i", 4000 + h));
        Assert.Equal(43.84, SimulationControl.KaeltebedarfLesen(1).Sum() / 1000, 6);

        // Im Lastgangdialog: „Serverraum“ wird Split mit festem EER 4.
        var gaben = ProjektDatenquelle.WaermebedarfSeiteGaben(1)!;
        var zeile = ((List<WaermebedarfExternZeile>)gaben[nameof(WaermebedarfExternDialog.Zeilen)]).Single(z => z.Bezeichner == "Serverraum");
        zeile.Deckung!.DeckungSetzen("split");
        zeile.Deckung.EerWegSetzen("fest");
        zeile.Deckung.Eer1 = 4;
        ((Action)gaben[nameof(WaermebedarfExternDialog.Geaendert)])();
        Assert.Equal(43.81, SimulationControl.KaeltebedarfLesen(1).Sum() / 1000, 6);

        var dienste = (SimulationAnsichtDienste)new ProjektDatenquelle().SimulationGaben(1)![SimulationAnsichtDienste.PARAMETER]!;
        var konfig = (SimulationKonfigDienste)dienste.Konfiguration!["Dienste"]!;
        var dezentral = Assert.Single(konfig.Laden!(1).Kaeltebereich.Dezentral);
        Assert.Equal((false, "Serverraum", (double?)0.03), (dezentral.Profil, dezentral.Bezeichner, dezentral.SummeMwh));

        new SimulationControl().Rechnen(1, null, CancellationToken.None);
        var d = ProjektDatenquelle.ErgebnisDatenLaden(1);
        Assert.Equal(43.81, d.Kaelteanlage.KaelteerzeugungMwh + d.Kaelteanlage.UngedecktMwh, 6);
        Assert.Equal((0.03, 0.03 / 4), (Math.Round(d.Bedarf.Kaelte.DezentralMwh, 9), Math.Round(d.Bedarf.Kaelte.DezentralStromMwh, 9)));
        Assert.Equal(43.84, d.Bedarf.Kaelte.KaeltebedarfMwh, 6);
        var ergebnis = DataRepository.GetDataTable("SELECT \"Quelle\", \"Bezeichner\" FROM \"Tab_ErgebnisKaelteDezentral\"").Rows;
        Assert.Equal(("lastgang", "Serverraum"), ((string)Assert.Single(ergebnis.Cast<System.Data.DataRow>())[0], (string)ergebnis[0][1]));
        Assert.Equal(0.04, d.Bedarf.Kaelte.Herkunft.Single(z => z.Schluessel == "LASTGANG").Mwh, 6);
    }

    /// <summary>
    /// Die Leistungszahl eines Split-Geräts: linear zwischen den Stützpunkten, außerhalb ihr Randwert,
    /// nie unter 1; ohne bestandene Prüfung keine.
    /// </summary>
    [Fact]
    public void Eer_liest_linear_zwischen_den_Stuetzpunkten_haelt_den_Rand_und_faellt_nie_unter_1()
    {
        var d = new Kaeltedeckung { Split = true, Linear = true, Eer1 = 4.0, Taussen1 = 25, Eer2 = 2.8, Taussen2 = 35 };
        Assert.Equal(3.4, d.Eer(30), 9);
        Assert.Equal(2.8, d.Eer(40), 9);
        Assert.Equal(4.0, d.Eer(0), 9);
        d.Eer2 = 0.5;
        Assert.Equal(1.0, d.Eer(35), 9);
        d.Pruefgrund = "x";
        Assert.True(double.IsNaN(d.Eer(30)));
    }
}
