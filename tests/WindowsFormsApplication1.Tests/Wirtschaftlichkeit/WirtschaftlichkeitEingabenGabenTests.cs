/*
 * Drives the economics page on a seeded test project through the data source's parameter functions
 * and checks the net present value, tiles and payment tables against hand-built expectations.
 * Projekt seeds the project, Seite fetches a page's parameters, Rechnen runs the calculation and
 * loads the view, and Euro and Rente rebuild the displayed euro strings and discounted sums. Each
 * test saves a dialog's values through its Speichern function, reloads them to check that they
 * persist, and recomputes.
 */
using System.Globalization;
using EPOS.UI.Dialoge.Kosten;
using EPOS.UI.Dialoge.Wirtschaftlichkeit;
using EPOS.UI.Seiten.Berichte;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Was die Wirtschaftlichkeit aus den Eingaben ihrer Dialoge rechnet, über die Gaben der Projektquelle: der Träger
/// der Wärmepumpe, Risiko und CO₂-Preis der Parameter, der KWKG-Abschlag und die KWK-Einspeisevergütung der Szenarien
/// und ein Preisstand, der erst ab einem späteren Jahr gilt.
/// </summary>
[Collection("Datenbank")]
public class WirtschaftlichkeitEingabenGabenTests
{
    /// <summary>
    /// Whole euros in the current culture plus " €", the shape the view shows, so both sides are
    /// compared as strings after rounding.
    /// </summary>
    private static string Euro(double wert) => wert.ToString("N0", CultureInfo.CurrentCulture) + " €";

    /// <summary>
    /// Present value of a constant yearly amount over years von to bis at zins percent; for
    /// example, Rente(2200, 5) = 2200 × 7.7217 ≈ 16 988 €.
    /// </summary>
    private static double Rente(double jahr, double zins, int von = 1, int bis = 10) =>
        Enumerable.Range(von, bis - von + 1).Sum(t => jahr / Math.Pow(1 + zins / 100, t));

    private static IReadOnlyDictionary<string, object> Seite(ProjektDatenquelle quelle, string seite) =>
        ((Func<string, IReadOnlyDictionary<string, object>>)quelle.BerichteKostenGaben(5)!["SeitenGaben"]!)(seite);

    /// <summary>
    /// Ein Projekt über 10 Jahre zu 5 % mit 10 000 € Investition, Haushaltsstrom (0,30 €/kWh), Wärmepumpenstrom
    /// (0,22 €/kWh, der Träger der Wärmepumpenanlage) und Erdgas, und einem Lauf: Wärmepumpe 8 MWh und Heizstab 2 MWh.
    /// </summary>
    private static void Projekt()
    {
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Schule Süd')");
        // With no price escalation every year's energy cost is equal, which is what lets Rente sum
        // a constant amount.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ProjektWirtschaftlichkeit\" (\"ID_Projekt\", \"Betrachtungszeitraum\", \"Zinssatz\", \"Preissteigerung_Energie\", \"Preissteigerung_Betrieb\") VALUES (5, 10, 5, 0, 0)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ProjektWerte\" (\"ProjektID\", \"KategorieID\", \"KomponentenID\", \"EingegebenerWert\", \"Bemessung\") VALUES (5, 1, 1, 10000, 'BETRAG')");
        // The household carrier has the lowest id, and the gas carrier has no pricing model.
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_carrier\" (\"id\", \"name\", \"einheit\", \"price_work\", \"pricing_model\") VALUES "
            + "(2, 'Strom Haushalt', 'kWh', 0.3, 'ELECTRICITY'), (3, 'Strom Wärmepumpe', 'kWh', 0.22, 'ELECTRICITY'), (4, 'Erdgas', 'kWh', 0.1, NULL)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_project_settings\" (\"ID_Projekt\", \"ID_Energieträger\") VALUES (5, 2), (5, 3), (5, 4)");
        // Ties the heat-pump plant to carrier 3, whose 0.22 € the tests expect to be applied.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"ID_Carrier\") VALUES (2, 5, 'WP', 3)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Ergebnis\" (\"ID\", \"ID_Projekt\", \"Zeitstempel\") VALUES (1, 5, '2026-03-01T10:00:00')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ErgebnisEnergiebedarf\" (\"ID_Ergebnis\", \"Waermebedarf_Gesamt\", \"Strombedarf_Bilanz\") VALUES (1, 40, 20)");
        // 8 MWh from the heat pump plus 2 MWh from the heating rod make 10 000 kWh × 0.22 € = 2
        // 200 € per year.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ErgebnisWaermepumpeModul\" (\"ID_Ergebnis\", \"ID_Anlage\", \"Stromverbrauch\", \"Heizstab\") VALUES (1, 2, 8, 2)");
    }

    private static ErgebnisAnsicht Rechnen(IReadOnlyDictionary<string, object> seite)
    {
        // Runs Berechnen with an empty list and a no-op progress callback, blocks on its task and
        // requires success before loading the view through Laden.
        Assert.True(((Func<IReadOnlyList<int>, Action<Laufschritt>, Task<LaufErgebnis>>)seite["Berechnen"])(Array.Empty<int>(), _ => { }).Result.Erfolg);
        return ((Func<WirtschaftlichkeitStand>)seite["Laden"])().Ansicht;
    }

    [Fact]
    public void Die_Waermepumpe_zahlt_ihren_Strom_zum_Preis_des_Traegers_ihrer_Anlage()
    {
        using var db = new TestDatenbank();
        Projekt();
        // 10 MWh at 0,22 €/kWh, not at the 0,30 €/kWh of the household carrier (the lowest id).
        var ansicht = Rechnen(Seite(new ProjektDatenquelle(), BerichteKostenSeite.SEITE_WIRTSCHAFT));
        Assert.Equal(Euro(2200), ansicht.Kacheln.Single(k => k.Titel == MyResource.Resource.BK_KOSTEN_ENERGIE).Wert);
        // The first cell of the first key-figure row is expected to equal −10 000 € minus the
        // discounted yearly energy cost.
        Assert.Equal(Euro(-10000 - Rente(2200, 5)), ansicht.Kennzahltafel.Zeilen[0].Zellen[0]);
    }

    [Fact]
    public void Risiko_und_CO2_Preis_der_Parameter_kommen_wieder_und_rechnen_im_Kapitalwert()
    {
        using var db = new TestDatenbank();
        Projekt();
        var quelle = new ProjektDatenquelle();
        var seite = Seite(quelle, BerichteKostenSeite.SEITE_WIRTSCHAFT);
        var unter = (Func<WirtschaftlichkeitSeite.Unterdialog, IReadOnlyDictionary<string, object>>)seite["Gaben"];
        var gaben = unter(WirtschaftlichkeitSeite.Unterdialog.Parameter);
        var p = (WirtschaftlichkeitParameter)gaben["Parameter"];
        (p.RisikoArt, p.RisikoZinszuschlag, p.CO2Preis, p.IdKraftwerkspark, p.BilanzJahr) = (Risikoart.ZINS, 1.0, 55, 3, 2030);
        (p.EmissionsMethode, p.BiomasseKonvention, p.NachhaltigkeitsnachweisBiomasse) = ("MARKT", "BILANZ", false);
        // The saved values are checked below through a fresh call of the sub-dialog, not through
        // this object.
        Assert.True(((Func<bool>)gaben["Speichern"])());

        p = (WirtschaftlichkeitParameter)unter(WirtschaftlichkeitSeite.Unterdialog.Parameter)["Parameter"];
        Assert.Equal((Risikoart.ZINS, (double?)1.0, 55.0, 3, 2030, "MARKT", "BILANZ", false), (p.RisikoArt, p.RisikoZinszuschlag, p.CO2Preis,
            p.IdKraftwerkspark, p.BilanzJahr, p.EmissionsMethode, p.BiomasseKonvention, p.NachhaltigkeitsnachweisBiomasse));
        // The 1 % surcharge discounts at 6 %.
        Assert.Equal(Euro(-10000 - Rente(2200, 6)), Rechnen(seite).Kennzahltafel.Zeilen[0].Zellen[0]);
        // The carrier card proposes the BEHG share from the CO₂ price.
        var traeger = (Func<int, EnergietraegerAnsicht>)ProjektDatenquelle.EnergietraegerGaben(5)[nameof(EnergietraegerDialog.TraegerLaden)];
        // Carrier 4, the gas carrier, cites the 55 €/t price as the origin of its proposed CO₂
        // share.
        Assert.Contains("55 €/t", traeger(4).SatzCo2!.Herkunft);

        // An expected loss of 10 000 € × 5 % counts 500 € in each year.
        gaben = unter(WirtschaftlichkeitSeite.Unterdialog.Parameter);
        // The reloaded parameters still hold the 1 % surcharge, yet with ABZUG the expected value
        // discounts at 5 %, so the surcharge no longer applies.
        p = (WirtschaftlichkeitParameter)gaben["Parameter"];
        (p.RisikoArt, p.RisikoVerlust, p.RisikoWahrscheinlichkeit) = (Risikoart.ABZUG, 10000, 5);
        Assert.True(((Func<bool>)gaben["Speichern"])());
        var ansicht = Rechnen(seite);
        // 10 000 € × 5 % = 500 € is added to the 2 200 € energy cost in each year.
        Assert.Equal(Euro(-10000 - Rente(2200 + 500, 5)), ansicht.Kennzahltafel.Zeilen[0].Zellen[0]);
        // The first payment series gains a risk column.
        Assert.Contains(MyResource.Resource.WIRT_MJ_RISIKO, ansicht.Zahlungsreihen[0].Tafel.Spalten);
    }

    [Fact]
    public void Der_KWKG_Abschlag_und_die_KWK_Einspeiseverguetung_der_Szenarien_bleiben_und_rechnen()
    {
        using var db = new TestDatenbank();
        Projekt();
        // A CHP of 50 kW with 200 MWh power, 150 MWh of it fed in: 4 000 full-load hours at 10 ct/kWh on the feed-in.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_BHKW\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Pel\", \"Ptherm\", \"Brennstoff\") VALUES (1, 5, 'BHKW 50', 50, 100, 'Erdgas')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"ID_BHKW\") VALUES (4, 5, 'BHKW 50', 1)");
        // 200 MWh at 50 kW makes 4 000 full-load hours, and 150 MWh of it is fed in.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ErgebnisBHKW\" (\"ID_Ergebnis\", \"Waermeproduktion\", \"Stromproduktion\", \"Gasverbrauch\", \"Stromeinspeisung\") VALUES (1, 400, 200, 700, 150)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ErgebnisBHKWModul\" (\"ID_Ergebnis\", \"ID_Anlage\", \"Waermeproduktion\", \"Stromproduktion\") VALUES (1, 4, 400, 200)");
        var quelle = new ProjektDatenquelle();
        var daten = quelle.BhkwDaten(5)!;
        var anlage = daten.Anlagen.Single();
        anlage.SatzEinspCt = 10;
        // The rate is set on the loaded plant and saved before the revenue is read.
        Assert.True(daten.SpeichereAnlage(anlage));
        // 150 000 kWh × 0.10 € = 15 000 € in the first year.
        Assert.Equal(15000.0, daten.ErgebnisseLaden(new[] { 5 }).Single().KwkgErloesJahr1, 6);

        // As the dialog writes its state: 10 % deduction, feed-in 0,08 €/kWh expected, 0,12 best.
        var stand = BhkwVorgabenstand.Aus(daten.Parameter);
        (stand.KwkgAbschlagNegativ, stand.EinspeiseverguetungKwk, stand.EinspeiseverguetungKwkBest) = (10, 0.08, 0.12);
        // Anwenden writes the dialog state back into the parameters, which SpeichereVorgaben then
        // stores; the reload that follows checks what was stored.
        stand.Anwenden(daten.Parameter);
        Assert.True(daten.SpeichereVorgaben(daten.Parameter));
        daten = quelle.BhkwDaten(5)!;
        Assert.Equal((10.0, (double?)0.12), (daten.Parameter.KwkgAbschlagNegativ, BhkwVorgabenstand.Aus(daten.Parameter).EinspeiseverguetungKwkBest));
        // 3 600 of 4 000 hours are paid.
        Assert.Equal(13500.0, daten.ErgebnisseLaden(new[] { 5 }).Single().KwkgErloesJahr1, 6);
        var seite = Seite(quelle, BerichteKostenSeite.SEITE_WIRTSCHAFT);
        Rechnen(seite);
        var anzeigen = (Func<int, ErgebnisAnsicht>)seite["Anzeigen"];
        string Einspeisung(int szenario) => anzeigen(szenario).Kacheln.Single(k => k.Titel == MyResource.Resource.WD_PARAM_EINSPEISEVERGUETUNG).Wert;
        // Scenarios 0 and 1 give 150 000 kWh × 0.08 € = 12 000 € and 150 000 kWh × 0.12 € = 18 000
        // €.
        Assert.Equal((Euro(150000 * 0.08), Euro(150000 * 0.12)), (Einspeisung(0), Einspeisung(1)));
    }

    [Fact]
    public void Ein_Preisstand_ab_einem_spaeteren_Jahr_gilt_im_Zahlungsbild_ab_diesem_Jahr()
    {
        using var db = new TestDatenbank();
        Projekt();
        var quelle = new ProjektDatenquelle();
        // The carrier card of the cost page: 0,40 €/kWh for the heat-pump carrier from 1 January of the fifth year.
        int ab = DateTime.Today.Year + 4;
        // The cost page's carrier parameters are fetched with a null cost row.
        var traegerGaben = ((Func<KostenZeile, IReadOnlyDictionary<string, object>>)Seite(quelle, BerichteKostenSeite.SEITE_KOSTEN)["TraegerGaben"])(null!);
        var stand = ((Func<int, EnergietraegerAnsicht>)traegerGaben["TraegerLaden"])(3).Stand!;
        (stand.Arbeitspreis, stand.GueltigAb) = (0.40, new DateOnly(ab, 1, 1));
        Assert.True(((Func<bool>)traegerGaben["Speichern"])());

        // Years 1–4 at 0,22 €/kWh, years 5–10 at 0,40 €/kWh for the 10 MWh.
        var ansicht = Rechnen(Seite(quelle, BerichteKostenSeite.SEITE_WIRTSCHAFT));
        Assert.Equal(Euro(2200), ansicht.Kacheln.Single(k => k.Titel == MyResource.Resource.BK_KOSTEN_ENERGIE).Wert);
        // From year 5 the 10 MWh cost 10 000 kWh × 0.40 € = 4 000 € a year, while the energy tile
        // still shows the first year's 2 200 €.
        Assert.Equal(Euro(-10000 - Rente(2200, 5, 1, 4) - Rente(4000, 5, 5, 10)), ansicht.Kennzahltafel.Zeilen[0].Zellen[0]);
        var tafel = ansicht.Zahlungsreihen[0].Tafel;
        // The cell index is one less than the column index, because each row's cells start one
        // column later than Spalten.
        int energie = tafel.Spalten.ToList().IndexOf(MyResource.Resource.WIRT_MJ_ENERGIE) - 1;
        // Rows 4 and 5 straddle the price change.
        Assert.Equal((Euro(-2200), Euro(-4000)), (tafel.Zeilen[4].Zellen[energie], tafel.Zeilen[5].Zellen[energie]));
    }
}
