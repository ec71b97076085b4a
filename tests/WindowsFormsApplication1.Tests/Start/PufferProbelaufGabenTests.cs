using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EPOS.UI.Seiten.Pufferspeicher;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Der Probelauf der Pufferauslegung aus den Gaben der Projektquelle: das Jahr mit dem geöffneten
/// Puffer bei der Empfehlung, gerechnet ohne ein Ergebnis zu schreiben.
/// </summary>
[Collection("Datenbank")]
public class PufferProbelaufGabenTests
{
    [Fact]
    public async Task Probelauf_rechnet_das_Jahr_mit_der_Empfehlung_wie_ein_Lauf_und_schreibt_nichts()
    {
        using var db = new TestDatenbank();
        SimulationSolarTests.ProjektAnlegen();
        // Die Solaranlage lädt den Puffer: er wird als Solarzone ausgelegt.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_AnlageSenke\" (\"ID_Anlage\", \"Ziel\", \"ID_Puffer\", \"Rang\") VALUES (20, 'Puffer', 9, 1)");
        var u = (PufferUebersichtDienste)new ProjektDatenquelle().PufferAuslegungGaben(1)!["UebersichtDienste"]!;
        var ablauf = u.Oeffnen(9);
        var auslegung = ablauf.Dienste.Rechnen!(ablauf.Daten.Eingabe);
        Assert.True(auslegung.EmpfehlungL > 0, auslegung.Grund);

        var p = await ablauf.Dienste.Probelauf!(ablauf.Daten.Eingabe);
        Assert.True(p.Erfolg, p.Fehler);
        Assert.Equal(auslegung.EmpfehlungL, p.VolumenL);
        Assert.Equal(0L, Convert.ToInt64(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Ergebnis\"")));
        Assert.Equal(500.0, Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"Gesamtvolumen\" FROM \"Tab_Pufferspeicher\" WHERE \"ID\" = 9")));

        // Derselbe Lauf mit dem Volumen im Puffer: gleiche Starts der Wärmepumpe und gleicher Füllstand.
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Pufferspeicher\" SET \"Gesamtvolumen\" = ? WHERE \"ID\" = 9", new DbParam("?", p.VolumenL));
        int id = new SimulationControl().Rechnen(1, null, CancellationToken.None);
        double[] wp = SimulationControl.ReihenLesen(id).Single(r => r.Reihe == "ERZEUGER:WAERMEPUMPE:10").Werte;
        var rang1 = p.Rang1!;
        // Die Reihe zeigt, was die WP deckt; sie läuft auch, wenn sie den Puffer nachlädt (Booster „Davor“).
        var lauf = SimulationControl.Laufen(1, null, CancellationToken.None).Anlagen.Single(a => a.Schluessel == "WAERMEPUMPE");
        Assert.Equal(("WP", SimulationControl.Betrieb(lauf.Waerme).Starts), (rang1.Erzeuger, rang1.StartsJahr));
        // Die erste Jahreshälfte (−5 °C) liegt unter der Heizgrenze, die zweite (10 °C) auch: alle Tage sind Heiztage.
        Assert.Equal(rang1.StartsJahr, rang1.StartsHeizperiode);
        Assert.Equal(rang1.StartsJahr / 365.0, rang1.StartsJeTag, 9);
        double bedarf = Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"Waermebedarf_Gesamt\" FROM \"Tab_ErgebnisEnergiebedarf\" WHERE \"ID_Ergebnis\" = ?", new DbParam("?", id)));
        Assert.Equal(wp.Sum() / 1000.0 / bedarf, p.Deckung!.Value, 9);
        double soc = Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"SOC_Ende\" FROM \"Tab_ErgebnisPufferspeicher\" WHERE \"ID_Ergebnis\" = ?", new DbParam("?", id)));
        double kapazitaet = Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"Kapazitaet\" FROM \"Tab_ErgebnisPufferspeicher\" WHERE \"ID_Ergebnis\" = ?", new DbParam("?", id)));
        Assert.Equal(12, p.Monate.Count);
        Assert.InRange(soc / kapazitaet, p.Monate[11].Min - 1e-9, p.Monate[11].Max + 1e-9);
        Assert.True(p.Monate.All(m => m.Min >= 0 && m.Max <= 1 + 1e-9 && m.Min <= m.Mittel && m.Mittel <= m.Max));
        // Die kälteste Woche beginnt am ersten Tag (−5 °C bis Ende Juni).
        Assert.Equal(1, p.KaeltesteWocheTag);
    }

    [Fact]
    public async Task Probelauf_eines_Kaeltespeichers_laeuft_mit_seinem_Kaeltevolumen_zwischen_Maschine_und_Kaeltebedarf()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Bürohaus')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\", \"Verwendung\") VALUES "
            + "(2, 5, 'Kältespeicher', 2000, 6, 12, 'Kaelte')");
        // Kühllast 50, 150, 150, 50 kW; die Maschine deckt 100 kW, den Rest gibt der Speicher.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_ProjektWaermebedarf\" (\"ID_Projekt\", \"ID_Z\", \"Faktor\", \"Kaelte_Art\") VALUES (5, 40, 1, 'Kuehlung')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_WaermebedarfDaten\" (\"ID_Ganglinie\", \"Stunde\", \"Wert\") VALUES (40, 1, 50), (40, 2, 150), (40, 3, 150), (40, 4, 50)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Kaeltemaschine\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Nennkaelteleistung_kW\", \"Nenn_EER\") VALUES (30, 5, 'KM 100', 100, 3)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Anzahl\", \"ID_Kaeltemaschine\") VALUES (20, 5, ?, 1, 30)",
            new DbParam("?", KaeltemaschineAnlageCtrl.ANLAGENART));
        var ablauf = ((PufferUebersichtDienste)new ProjektDatenquelle().PufferAuslegungGaben(5)!["UebersichtDienste"]!).Oeffnen(2);
        double kaeltevolumen = ablauf.Daten.KaelteVolumenL!.Value;

        var p = await ablauf.Dienste.Probelauf!(ablauf.Daten.Eingabe);
        Assert.True(p.Erfolg, p.Fehler);
        Assert.Equal(kaeltevolumen, p.VolumenL);
        // Die Maschine (100 kW) lädt in Stunde 1 mit ihren freien 50 kW, der Speicher gibt in Stunde 2
        // 50 kWh ab und ist leer; in Stunde 4 lädt sie wieder 50 kWh, in Stunde 5 füllt sie ihn.
        double kapazitaet = kaeltevolumen * 1.16 * 6 / 1000;
        Assert.Equal(50 + kapazitaet, p.KaelteLadungKwh!.Value, 6);
        Assert.Equal(50, p.KaelteEntladungKwh!.Value, 6);
        Assert.Equal(3, p.KaelteFahrplanStunden);
        // Die Maschine läuft von Stunde 1 bis 5 durch: ein Start.
        Assert.Equal(1, p.KaelteStarts);
        Assert.Equal(0L, Convert.ToInt64(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Ergebnis\"")));
    }
}
