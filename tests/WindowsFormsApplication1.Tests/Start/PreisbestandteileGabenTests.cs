using System.Globalization;
using EPOS.UI.Dialoge.Kosten;
using Microsoft.AspNetCore.Components;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Preisbestandteile der Karte des Energieträgerdialogs über seine Gaben: ein Brennstoff zeigt seine
/// Bestandteile, ein Stromträger die Zerlegung; gespeichert kommen sie wieder, „In Arbeitspreis übernehmen“
/// setzt den Arbeitspreis auf ihre Summe, und die Wirtschaftlichkeit rechnet mit ihm.
/// </summary>
[Collection("Datenbank")]
public class PreisbestandteileGabenTests
{
    private static string Ct(double wert) => wert.ToString("0.####", CultureInfo.CurrentCulture) + " ct/kWh";

    private static void Traeger()
    {
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_carrier\" (\"id\", \"name\", \"price_work\") VALUES (4, 'Erdgas', 0.10), (5, 'Strom Netz', 0.30), (6, 'Fernwärme Nord', 0.09)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Schule Nord')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_project_settings\" (\"ID_Projekt\", \"ID_Energieträger\") VALUES (7, 4), (7, 5), (7, 6)");
    }

    [Fact]
    public async Task Die_Bestandteile_eines_Gastraegers_werden_gespeichert_gezeigt_und_ihre_Summe_ist_der_Arbeitspreis()
    {
        using var db = new TestDatenbank();
        Traeger();
        var gaben = ProjektDatenquelle.EnergietraegerGaben(7);
        var laden = (Func<int, EnergietraegerAnsicht>)gaben[nameof(EnergietraegerDialog.TraegerLaden)];
        var nachrechnen = (Func<EnergietraegerAnsicht>)gaben[nameof(EnergietraegerDialog.Nachrechnen)];
        var speichern = (Func<bool>)gaben[nameof(EnergietraegerDialog.Speichern)];

        // Gas has components, electricity its breakdown, district heating neither.
        Assert.Null(laden(6).Stand!.Bestandteile);
        Assert.NotNull(laden(5).Stand!.Zerlegung);
        BrennstoffBestandteileStand b = laden(4).Stand!.Bestandteile!;
        (b.Energiesteuer, b.EnergiesteuerAktiv, b.CO2, b.CO2Aktiv, b.Netzentgelt, b.NetzentgeltAktiv) = (0.55, true, 1.1, true, 1.5, false);
        EnergietraegerAnsicht a = nachrechnen();
        // 0,55 + 1,1 count; against 10 ct/kWh 8,35 remain, the proposal for sales.
        Assert.Equal(Ct(1.65), a.BestandteilAnzeige.SummeText);
        Assert.Equal(8.35, a.VertriebVorschlag!.Value, 9);
        b.Vertrieb = 6.35;
        b.VertriebAktiv = true;
        Assert.True(speichern());

        b = laden(4).Stand!.Bestandteile!;
        Assert.Equal((0.55, true, 1.1, 1.5, false, 6.35), (b.Energiesteuer!.Value, b.EnergiesteuerAktiv, b.CO2!.Value, b.Netzentgelt!.Value, b.NetzentgeltAktiv, b.Vertrieb!.Value));
        Assert.Equal("Rest zum Arbeitspreis: " + Ct(2), nachrechnen().BestandteilAnzeige.RestText);

        // „In Arbeitspreis übernehmen“ and save: the project price is the sum, 8 ct/kWh, and the economics use it.
        await ((EventCallback)gaben[nameof(EnergietraegerDialog.InArbeitspreis)]).InvokeAsync();
        Assert.Equal(0.08, nachrechnen().Stand!.Arbeitspreis!.Value, 9);
        Assert.True(speichern());
        Assert.Equal(0.08, KostenEmissionRechner.ArbeitspreisJeKwh(7, 4)!.Value, 9);
        // The catalogue card keeps its own (empty) components.
        var katalog = (Func<int, EnergietraegerAnsicht>)ProjektDatenquelle.EnergietraegerGaben(0)[nameof(EnergietraegerDialog.TraegerLaden)];
        Assert.False(katalog(4).Stand!.Bestandteile!.EnergiesteuerAktiv);
    }

    [Fact]
    public void Die_Zerlegung_des_Strompreises_zaehlt_die_Umlagen_einzeln_oder_als_Summe()
    {
        using var db = new TestDatenbank();
        Traeger();
        var gaben = ProjektDatenquelle.EnergietraegerGaben(0);
        var laden = (Func<int, EnergietraegerAnsicht>)gaben[nameof(EnergietraegerDialog.TraegerLaden)];
        var nachrechnen = (Func<EnergietraegerAnsicht>)gaben[nameof(EnergietraegerDialog.Nachrechnen)];
        StrompreisDetailsStand z = laden(5).Stand!.Zerlegung!;
        // The defaults of the model, each switched off.
        Assert.Equal((StrompreisZerlegungModel.NETZENTGELT_VORGABE, false), (z.Netzentgelt, z.NetzentgeltAktiv));
        (z.NetzentgeltAktiv, z.StromsteuerAktiv, z.UmlagenAktiv, z.UmlageKwkgAktiv) = (true, true, true, true);
        Assert.Equal(Ct(11.436), nachrechnen().ZerlegungAnzeige.SummeText);
        z.UmlagenEinzeln = true;
        Assert.Equal(Ct(8.936), nachrechnen().ZerlegungAnzeige.SummeText);
        Assert.Equal(30 - 8.936, nachrechnen().BeschaffungVorschlag!.Value, 9);
    }
}
