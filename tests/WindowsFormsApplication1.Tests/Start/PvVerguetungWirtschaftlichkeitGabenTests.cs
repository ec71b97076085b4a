/*
 * Builds one project with a PV plant, costs, a simulation result and law parameters, then checks
 * the feed-in compensation through PvVerguetungGaben(2). Two tests render
 * PhotovoltaikVerguetungDialog with bUnit through a helper from
 * ProjektDatenquelleKatalogGabenTests and read its preview and key-figure texts. The other two
 * change the gaben's Modell, call the Speichern delegate, and read Zahlungsrechnung for the
 * expected scenario. Expected numbers are formatted with N in the current culture and compared
 * with the dialog's texts.
 */
using System.Globalization;
using Bunit;
using EPOS.UI.Dialoge.Wirtschaftlichkeit;
using EPOS.UI.Dienste;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die PV-Einspeisevergütung eines Projekts über ihre Gaben: der Dialog zeigt die Leistung der
/// Module, die Stromgestehungskosten aus den Kostenpositionen und den Erlös des ersten Jahres; die
/// eingeschaltete Vergütung geht je Jahr in den Kapitalwert.
/// </summary>
[Collection("Datenbank")]
public class PvVerguetungWirtschaftlichkeitGabenTests
{
    /// <summary>
    /// BHKW-Projekt mit 25 Modulen zu 400 W (12.000 € Investition, 150 €/a Betrieb) und einem
    /// Ergebnis: 10 MWh PV-Strom, davon 4 MWh eingespeist, 30 MWh Strombedarf; der
    /// Gesetzeskatalog nennt 6,50 ct/kWh bis 10 kWp.
    /// </summary>
    private static void Projekt()
    {
        // Migration must run first so that the tables used by the inserts below exist.
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (2, 'BHKW Nordheim')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_PV\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Leistung\") VALUES (1, 2, 'Modul 400', 400)");
        // Plant 5 carries 25 of module 1 at 400 W each, so 25 × 400 W = 10 kWp, which the first
        // test expects.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_PV\", \"PV_Leistung\") VALUES (5, 2, 3, 'PV Dach', 1, 25)");
        // Category 1 is a one-off amount of 12 000 and category 2 a yearly amount of 150, both on
        // plant 5.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ProjektWerte\" (\"ProjektID\", \"KategorieID\", \"KomponentenID\", \"ID_Anlage\", \"EingegebenerWert\", \"Bemessung\") VALUES "
            + "(2, 1, 3, 5, 12000, 'BETRAG'), (2, 2, 3, 5, 150, 'JAHRESBETRAG')");
        // Result 1 ties the PV and demand rows below to project 2.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Ergebnis\" (\"ID\", \"ID_Projekt\", \"Zeitstempel\") VALUES (1, 2, '2026-12-15T10:00:00')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ErgebnisPhotovoltaik\" (\"ID_Ergebnis\", \"ID_Anlage\", \"Stromproduktion\", \"Eigenverbrauch\", \"Einspeisung\") VALUES (1, 5, 10, 6, 4)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ErgebnisEnergiebedarf\" (\"ID_Ergebnis\", \"Strombedarf_Bilanz\") VALUES (1, 30)");
        // The rate of 6.5 ct/kWh and the limit of 10 kW both hold from 2020, so they apply to the
        // commissioning years 2025 and 2026 used in the tests.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gesetzesparameter\" (\"Schluessel\", \"Klasse\", \"JahrVon\", \"Wert\", \"Status\", \"Generation\") VALUES "
            + "('EEG_AW_KLASSE_1_CT', 'EEG', 2020, 6.5, 'GESICHERT', 1), ('EEG_AW_KLASSE_1_GRENZE_KW', 'EEG', 2020, 10, 'GESICHERT', 1)");
    }

    /// <summary>
    /// Formats a number the same way the dialog does in the current culture, e.g. "N2" for two
    /// decimals.
    /// </summary>
    private static string N(double w, string format) => w.ToString(format, CultureInfo.CurrentCulture);

    [Fact]
    public void Der_Dialog_zeigt_10_kWp_die_Gestehungskosten_und_den_Erloes_des_ersten_Jahres()
    {
        using var db = new TestDatenbank();
        Projekt();
        using var ctx = new BunitContext();
        // Loose mode lets unconfigured JavaScript calls return defaults instead of throwing.
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        // The dialog resolves an IHilfeDienst, so a no-help implementation is registered.
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        // The gaben are copied into a mutable dictionary so that the Modell entry can be replaced
        // before rendering.
        var gaben = ProjektDatenquelle.PvVerguetungGaben(2).ToDictionary(g => g.Key, g => (object?)g.Value);
        // Only the commissioning date and degradation are set; the compensation is not switched on
        // for this preview.
        gaben[nameof(PhotovoltaikVerguetungDialog.Modell)] = new ProjektPhotovoltaikModel { Inbetriebnahme = new DateTime(2026, 1, 1), Degradation = 0.5 };
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<PhotovoltaikVerguetungDialog>(ctx, gaben);

        Assert.Contains(N(10, "N2") + " kWp", dialog.Markup);
        // Year 1: 4 000 kWh at 6,50 − 0,40 = 6,10 ct/kWh, before any degradation.
        Assert.Contains("Satz " + N(6.1, "N2") + " ct/kWh · Erlös " + N(244, "N0") + " €/a", dialog.Instance.VorschauText);
        // (12 000 € / 20 a + 150 €/a) / 10 000 kWh = 7,50 ct/kWh.
        Assert.StartsWith("LCOE " + N(7.5, "N2") + " / ", dialog.Instance.KennzahlText);
        // Without storage, self-use of 6 MWh against 30 MWh demand gives 20 %.
        Assert.Contains("Autarkie " + N(20, "N1") + " %", dialog.Instance.KennzahlText);
    }

    [Fact]
    public void Mit_Stromspeicher_im_Lauf_nennen_die_Kennzahlen_dessen_Quoten_mit_Speicher()
    {
        using var db = new TestDatenbank();
        Projekt();
        // The run curtailed 1 MWh of PV and had a battery that gave back 1,5 MWh; the grid covered 22 of 30 MWh.
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_ErgebnisPhotovoltaik\" SET \"" + ErgebnisreihenSchema.SPALTE_PV_ABREGELUNG + "\" = 1");
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_ErgebnisEnergiebedarf\" SET \"Stromrestbedarf\" = 22");
        // Charge 1.8 MWh, discharge 1.5 MWh and losses 0.3 MWh balance; the storage row is what
        // makes the figures carry the "(mit Speicher)" suffix.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ErgebnisStromspeicher\" (\"ID_Ergebnis\", \"Ladung\", \"Entladung\", \"Verluste\", \"Kapazitaet\") VALUES (1, 1.8, 1.5, 0.3, 10)");
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<PhotovoltaikVerguetungDialog>(ctx,
            ProjektDatenquelle.PvVerguetungGaben(2).ToDictionary(g => g.Key, g => (object?)g.Value));

        // Self-use 10 − 4 − 1 = 5 of 10 MWh; 30 − 22 = 8 of 30 MWh covered on site.
        Assert.Contains("EV-Quote " + N(50, "N1") + " % · Autarkie " + N(8.0 / 30 * 100, "N1") + " % (mit Speicher)", dialog.Instance.KennzahlText);
    }

    [Fact]
    public void Die_eingeschaltete_Verguetung_geht_je_Jahr_in_den_Kapitalwert()
    {
        using var db = new TestDatenbank();
        Projekt();
        // Net present value before the compensation is switched on, kept as the baseline.
        double vorher = ProjektDatenquelle.Zahlungsrechnung(2, WirtschaftlichkeitSzenario.ERWARTET).Ergebnis.Kapitalwert!.Value;
        var gaben = ProjektDatenquelle.PvVerguetungGaben(2);
        var modell = (ProjektPhotovoltaikModel)gaben[nameof(PhotovoltaikVerguetungDialog.Modell)];
        modell.Aktiv = true;
        modell.Inbetriebnahme = new DateTime(2025, 1, 1);
        modell.AwOverride = 8.0;
        modell.Degradation = 0.5;
        // Speichern writes the changed Modell and returns true on success.
        Assert.True(((Func<bool>)gaben[nameof(PhotovoltaikVerguetungDialog.Speichern)])());

        var (e, bild, _) = ProjektDatenquelle.Zahlungsrechnung(2, WirtschaftlichkeitSzenario.ERWARTET);
        // Year 1: 4 000 kWh × 7,60 ct = 304 €; year 2 with 0,5 % degradation 302,48 €.
        Assert.Equal(304.0, bild.EinspeiseerloesJeJahr[1], 6);
        Assert.Equal(302.48, bild.EinspeiseerloesJeJahr[2], 6);
        // The test's own present value over 20 years: each year's 304 € shrinks by 0.5 % per year
        // after the first and is discounted at 3 % per year. Adding it to the baseline must give
        // the new value exactly, so the compensation is the only change.
        double barwert = Enumerable.Range(1, 20).Sum(t => 304.0 * Math.Pow(0.995, t - 1) / Math.Pow(1.03, t));
        Assert.Equal(vorher + barwert, e.Kapitalwert!.Value, 6);
    }

    [Fact]
    public void Die_Vorschau_zeigt_die_Erloeszeilen_der_eingeschalteten_Verguetung()
    {
        using var db = new TestDatenbank();
        Projekt();
        var gaben = ProjektDatenquelle.PvVerguetungGaben(2);
        var modell = (ProjektPhotovoltaikModel)gaben[nameof(PhotovoltaikVerguetungDialog.Modell)];
        modell.Aktiv = true;
        modell.Inbetriebnahme = new DateTime(2025, 1, 1);
        modell.AwOverride = 8.0;
        Assert.True(((Func<bool>)gaben[nameof(PhotovoltaikVerguetungDialog.Speichern)])());

        var e = ProjektDatenquelle.Zahlungsrechnung(2, WirtschaftlichkeitSzenario.ERWARTET).Ergebnis;
        // The row builders work on a list of results, here just this one.
        var liste = new List<WirtschaftlichkeitErgebnis> { e };
        // Der anzulegende Wert ist der vorgegebene: 8,00 ct/kWh.
        var aw = WirtschaftlichkeitZeilen.Sichtbare(WirtschaftlichkeitZeilen.Kennzahlen(liste, null), liste).Single(z => z.Titel == MyResource.Resource.WIRT_ZEILE_PV_AW);
        // The row shows the override of 8.00 ct/kWh itself, while the revenue above uses 7.60
        // ct/kWh after the 0.40 deduction.
        Assert.Equal(N(8, "N2") + " ct/kWh", aw.Anzeige(e, CultureInfo.CurrentCulture));
    }
}
