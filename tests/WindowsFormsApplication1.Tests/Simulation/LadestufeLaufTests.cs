using System.Threading;
using EPOS.UI.Dialoge.Bedarf;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Ladestufe im Lauf: eine Ladegruppe (Stromverbraucher mit Ladeprofil) lädt nach ihrem
/// Fahrplan statt nach dem Profilanteil, ihre Zeile steht in <c>Tab_ErgebnisLadegruppe</c>, und der
/// PV-Reiter bekommt den Ladeschnitt.
/// </summary>
[Collection("Datenbank")]
public class LadestufeLaufTests
{
    [Fact]
    public void Ladegruppe_laedt_nach_ihren_Abfahrten_und_der_Reiter_zeigt_ihre_Zeile()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (1, 'Ladehof')");
        var gaben = new ProjektDatenquelle().StrombedarfGaben(1)!;
        var zeile = ((Func<string, BedarfsProfilZeile>)gaben[nameof(BedarfsProfileDialog.Aufnehmen)])("Pendler Wohnhaus");
        var blatt = ((Func<int, IReadOnlyDictionary<string, object?>>)gaben[nameof(BedarfsProfileDialog.LadeprofilGaben)])(zeile.IdStamm);
        var satz = ((Func<int, LadeprofilSatz>)blatt[nameof(LadeprofilDialog.Oeffnen)]!)(zeile.IdStamm);
        satz.Anzahl = 2;
        Assert.True(((Func<LadeprofilSatz, Ladespeicherdaten>)blatt[nameof(LadeprofilDialog.Speichern)]!)(satz).Ok);

        var sim = new SimulationControl();
        int id = sim.Rechnen(1, null, CancellationToken.None);

        // Die Ladeleistung liegt nur in Viertelstunden, in denen die Fahrzeuge da sind.
        LadeErgebnis erg = sim.ladestufe.Ergebnis;
        LadegruppeImLauf g = Assert.Single(sim.ladestufe.Gruppen);
        var plan = Ladefahrplan.Bauen(g.Gruppe, g.Kalender.Tagesarten, Konditionierungdatenweg.Raster(1).W0,
            g.Kalender.FeiertagWieSonntag, g.Kalender.FerienWieSonntag);
        Assert.True(erg.LeistungKw.Sum() > 0);
        Assert.All(Enumerable.Range(0, erg.LeistungKw.Length).Where(k => !plan.Anwesend[k]), k => Assert.Equal(0.0, erg.LeistungKw[k]));
        // Der Strom der Verbraucher ist die Ladung der Gruppe (kein Profilanteil daneben).
        double ladungKwh = erg.Gruppen[0].LadeenergieKwh;
        Assert.Equal(ladungKwh, SimulationControl.ReihenLesen(id).Single(r => r.Reihe == SimulationControl.REIHE_STROMVERBRAUCHER).Werte.Sum(), 6);

        // Die Zeile der Gruppe im Ergebnis und der Ladeschnitt des PV-Reiters.
        Assert.Equal(ladungKwh, Convert.ToDouble(DataRepository.ExecuteScalar(
            "SELECT \"Ladeenergie\" FROM \"Tab_ErgebnisLadegruppe\" WHERE \"ID_Ergebnis\" = ?", new DbParam("@e", id))), 6);
        LadeAnsicht laden = ProjektDatenquelle.ErgebnisDatenLaden(1).Laden;
        Assert.Equal(("Pendler Wohnhaus", erg.Gruppen[0].Abfahrten), (laden.Gruppen.Single().Bezeichner, laden.Gesamt.Abfahrten));
        Assert.True(laden.Gesamt.Abfahrten > 0);
        Assert.Equal(ladungKwh, laden.Gesamt.LadeenergieKwh, 6);
    }
}
