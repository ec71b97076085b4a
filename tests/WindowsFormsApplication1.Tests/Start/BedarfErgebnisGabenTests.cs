using System.Reflection;
using Bunit;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Simulation;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Das Bedarfsergebnis der Ergebnisseite aus den Gaben der Projektquelle: nach einem Lauf zeigt der
/// Dialog den Wärmebedarf des Projekts je Kanal und in Summe, je Monat und als Grafik.
/// </summary>
[Collection("Datenbank")]
public class BedarfErgebnisGabenTests
{
    [Fact]
    public void Der_Dialog_zeigt_nach_dem_Lauf_den_Waermebedarf_des_Projekts()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("Wärmepumpe", "Heizkessel");
        var dienste = new SimulationAnsichtDienste();
        typeof(ProjektDatenquelle).GetMethod("SimulationErgebnisEinsetzen", BindingFlags.Instance | BindingFlags.NonPublic)!
            .Invoke(new ProjektDatenquelle(), new object[] { 1, dienste });
        var gaben = (SimulationErgebnisDienste)dienste.Ergebnis![nameof(SimulationErgebnisSeite.Dienste)];
        Assert.Null(gaben.BedarfGaben(true));
        new SimulationControl().Rechnen(1, null, CancellationToken.None);

        var bedarf = gaben.BedarfGaben(true)!;
        var daten = (BedarfErgebnisDaten)bedarf[nameof(BedarfErgebnisDialog.Daten)];
        double mwhGesamt = ProjektDatenquelle.ErgebnisDatenLaden(1).Bedarf.WaermebedarfGesamtMwh;
        Assert.Equal(mwhGesamt * 1000, daten.Kennzahlen.Single(k => k.Art == Kennzahlart.Summe).Energie!.Value, 3);
        Assert.Equal(mwhGesamt * 1000, daten.Sichten.Sum(s => s.Zahlen!.Sum()), 3);
        Assert.NotNull(daten.Grafik!.Modell!(new[] { 0 }, Bedarfsraster.Monat, Energieeinheit.MWh));
        // The picture follows the chosen unit: in kWh the months, weeks and hours of the first view add up to its kWh.
        foreach (var raster in new[] { Bedarfsraster.Monat, Bedarfsraster.Woche, Bedarfsraster.Jahr })
            Assert.Equal(daten.Sichten[0].Zahlen!.Sum(), daten.Grafik.Modell(new[] { 0 }, raster, Energieeinheit.KWh).Reihen[0].Werte.Sum(), 3);

        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<BedarfErgebnisDialog>(ctx, bedarf.ToDictionary(g => g.Key, g => (object?)g.Value));
        Assert.Contains(daten.Sichten[0].Bezeichnung, dialog.Markup);
        Assert.Contains(Energieeinheit.MWh.Formatiere(mwhGesamt), dialog.Markup);
    }
}
