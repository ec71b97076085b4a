using System.Globalization;
using Bunit;
using EPOS.UI.Dialoge.Wirtschaftlichkeit;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten;
using EPOS.UI.Seiten.Berichte;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Steuerwahlen der BHKW-Wirtschaftlichkeit aus den Gaben der Projektquelle: gespeichert, wieder
/// gelesen und mit den Sätzen des Gesetzeskatalogs in Steuerzeilen und Kapitalwert gerechnet.
/// </summary>
[Collection("Datenbank")]
public class BhkwSteuernGabenTests
{
    /// <summary>
    /// Ein Projekt über 10 Jahre zu 5 % mit einem BHKW (50 kW) und einem Lauf: 700 MWh Gas für 200 MWh
    /// Strom und 400 MWh Wärme, 150 MWh davon eingespeist; der Katalog führt die Energiesteuersätze für Erdgas.
    /// </summary>
    private static void Projekt()
    {
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Klinik')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ProjektWirtschaftlichkeit\" (\"ID_Projekt\", \"Betrachtungszeitraum\", \"Zinssatz\", \"Preissteigerung_Energie\", "
            + "\"Preissteigerung_Betrieb\") VALUES (5, 10, 5, 0, 0)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_BHKW\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Pel\", \"Ptherm\", \"Brennstoff\") VALUES (1, 5, 'BHKW 50', 50, 100, 'Erdgas')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"ID_BHKW\") VALUES (4, 5, 'BHKW 50', 1)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Ergebnis\" (\"ID\", \"ID_Projekt\", \"Zeitstempel\") VALUES (1, 5, '2026-03-01T10:00:00')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ErgebnisBHKW\" (\"ID_Ergebnis\", \"Waermeproduktion\", \"Stromproduktion\", \"Gasverbrauch\", \"Stromeinspeisung\") VALUES (1, 400, 200, 700, 150)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ErgebnisBHKWModul\" (\"ID_Ergebnis\", \"ID_Anlage\", \"Waermeproduktion\", \"Stromproduktion\") VALUES (1, 4, 400, 200)");
        foreach (var (schluessel, wert) in new[] { ("ENERGIESTEUER_ERDGAS", 5.5), ("ENERGIESTEUER_53A_ERDGAS", 4.42), ("ENERGIESTEUER_54_ERDGAS", 1.38), ("ENERGIESTEUER_54_SOCKEL", 250.0) })
            DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gesetzesparameter\" (\"Schluessel\", \"Klasse\", \"JahrVon\", \"Wert\", \"Einheit\", \"Generation\") VALUES (?, 'ENERGIESTEUER', 2020, ?, '€/MWh', 1)",
                new DbParam("?", schluessel), new DbParam("?", wert));
    }

    private static double Rente(double jahr) => Enumerable.Range(1, 10).Sum(t => jahr / Math.Pow(1.05, t));

    [Fact]
    public void Die_Steuerwahlen_bleiben_gespeichert_und_ihre_Entlastungen_erhoehen_den_Kapitalwert()
    {
        using var db = new TestDatenbank();
        Projekt();
        var quelle = new ProjektDatenquelle();
        var daten = quelle.BhkwDaten(5)!;
        double ohne = daten.ErgebnisseLaden(new[] { 5 }).Single().Kapitalwert!.Value;

        (daten.Parameter.EnergiesteuerWahl, daten.Parameter.RaeumlicherZusammenhang, daten.Parameter.HocheffizienzNachweis, daten.Parameter.StromsteuerBefreiungModus)
            = ("PARAGRAF_53A", true, true, "ERLOES");
        Assert.True(daten.SpeichereVorgaben(daten.Parameter));
        daten = quelle.BhkwDaten(5)!;
        Assert.Equal(("PARAGRAF_53A", true, true, "ERLOES"), (daten.Parameter.EnergiesteuerWahl, daten.Parameter.RaeumlicherZusammenhang,
            daten.Parameter.HocheffizienzNachweis, daten.Parameter.StromsteuerBefreiungModus));

        // § 53a: 700 MWh × 4.42 €/MWh = 3 094 € (use (200 + 400) / 700 = 86 % ≥ 70 %); the 50 MWh used
        // on site are free of the 2.05 ct/kWh electricity tax: 1 025 €, booked as revenue.
        var e = daten.ErgebnisseLaden(new[] { 5 }).Single();
        Assert.Equal(3094.0, e.EnergiesteuerJahr1, 6);
        var n = e.EnergiesteuerNachweise.Single();
        Assert.Equal(("BHKW 50", "53A", 700.0, 4.42), (n.Anlage, n.Paragraf, n.Menge, n.SatzEur));
        Assert.Equal(1025.0, e.StromsteuerBefreiungJahr1, 6);
        Assert.Equal(ohne + Rente(3094 + 1025), e.Kapitalwert!.Value, 6);
        // The preview of § 53 split by energy takes the power share of the fuel: 700 × 200 / 600.
        Assert.Equal(700.0 * 200 / 600 * 5.5, e.EnergiesteuerVorschau.Single(z => z.Wahl == "PARAGRAF_53" && z.Aufteilung == "ENERGETISCH").BetragEur, 6);

        // The economics page shows the relief as a part of its Kapitalwert and as a column of the payments.
        var seite = ((Func<string, IReadOnlyDictionary<string, object>>)quelle.BerichteKostenGaben(5)!["SeitenGaben"]!)(BerichteKostenSeite.SEITE_WIRTSCHAFT);
        Assert.True(((Func<IReadOnlyList<int>, Action<Laufschritt>, Task<LaufErgebnis>>)seite["Berechnen"])(Array.Empty<int>(), _ => { }).Result.Erfolg);
        var ansicht = ((Func<WirtschaftlichkeitStand>)seite["Laden"])().Ansicht;
        Assert.Equal(Rente(3094).ToString("N0", CultureInfo.CurrentCulture) + " €",
            ansicht.Bestandteile.Zeilen.Single(z => z.Schluessel == "ENERGIESTEUER_GUTSCHRIFT").Zellen[0]);
        Assert.Contains(MyResource.Resource.WIRT_REIHE_STROMSTEUER_BEFREIUNG, ansicht.Zahlungsreihen[0].Tafel.Spalten);
    }

    [Fact]
    public void Der_CO2_Preis_verteuert_den_Brennstoff_des_Gastraegers_um_seine_Emissionen()
    {
        using var db = new TestDatenbank();
        Projekt();
        // The CHP burns the carrier "Erdgas BHKW", whose fuel is natural gas of the catalogue (240 g/kWh on Hi).
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_carrier\" (\"id\", \"name\", \"price_work\", \"ID_Brennstoff\") VALUES (8, 'Erdgas BHKW', 0.06, 1)");
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Energieanlagen\" SET \"ID_Carrier\" = 8 WHERE \"ID\" = 4");
        var daten = new ProjektDatenquelle().BhkwDaten(5)!;
        var ohne = daten.ErgebnisseLaden(new[] { 5 }).Single();
        WirtschaftlichkeitParameter p = ProjektDatenquelle.WirtParameter(5);
        p.CO2Preis = 45;
        Assert.True(ProjektDatenquelle.WirtParameterSpeichern(p));

        // By hand: 700 MWh × 240 g/kWh = 168 t; × 45 €/t = 7 560 € a year, in the energy costs and the Kapitalwert.
        var e = daten.ErgebnisseLaden(new[] { 5 }).Single();
        Assert.Equal(0.0, ohne.CO2AbgabeJahr);
        Assert.Equal(7560.0, e.CO2AbgabeJahr, 6);
        Assert.Equal(ohne.EnergiekostenJahr!.Value + 7560, e.EnergiekostenJahr!.Value, 6);
        Assert.Equal(ohne.Kapitalwert!.Value - Rente(7560), e.Kapitalwert!.Value, 6);
        // A price whose CO₂ share is switched on already holds it: no second charge.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_BrennstoffBestandteil\" (\"ID_Projekt\", \"ID_Energietraeger\", \"CO2\", \"CO2_Aktiv\") VALUES (5, 8, 1.08, 1)");
        Assert.Equal(0.0, daten.ErgebnisseLaden(new[] { 5 }).Single().CO2AbgabeJahr);
    }

    [Fact]
    public void Paragraf_54_der_Anlage_gilt_nur_fuer_das_produzierende_Gewerbe_und_mindert_um_den_Sockel()
    {
        using var db = new TestDatenbank();
        Projekt();
        var quelle = new ProjektDatenquelle();
        var daten = quelle.BhkwDaten(5)!;
        var anlage = daten.Anlagen.Single();
        (anlage.EnergiesteuerWahl, anlage.AufteilungMethode) = ("PARAGRAF_54", "ENERGETISCH");
        Assert.True(daten.SpeichereAnlage(anlage));
        Assert.Equal(("PARAGRAF_54", "ENERGETISCH"), (quelle.BhkwDaten(5)!.Anlagen.Single().EnergiesteuerWahl, quelle.BhkwDaten(5)!.Anlagen.Single().AufteilungMethode));

        var e = daten.ErgebnisseLaden(new[] { 5 }).Single();
        Assert.Equal(0.0, e.EnergiesteuerJahr1);
        Assert.Equal(MyResource.Resource.STEUER_ENERGIEST_54_UNTERNEHMENSART, e.EnergiesteuerVorschau.Single(z => z.Wahl == "PARAGRAF_54").Grund);

        // Heat share 400 / 600 of 700 MWh at 1.38 €/MWh less the 250 € base amount.
        daten.Parameter.Unternehmensart = "PROD_GEWERBE";
        Assert.True(daten.SpeichereVorgaben(daten.Parameter));
        e = daten.ErgebnisseLaden(new[] { 5 }).Single();
        Assert.Equal(700.0 * 400 / 600 * 1.38 - 250, e.Energiesteuer54Jahr1, 6);
        Assert.Equal(250.0, e.Energiesteuer54SockelJahr1, 6);
    }

    /// <summary>
    /// Über den BHKW-Knopf der Projektliste geöffnet, führt der Tarifknopf der BHKW-Wirtschaftlichkeit in die
    /// Tarifstruktur mit Bezugsrolle (bisher kehrte der Dialog nur zur Liste zurück); ihr „OK“ führt zur Liste.
    /// </summary>
    [Fact]
    public void Der_Tarifknopf_aus_der_Projektliste_oeffnet_die_Tarifstruktur_mit_Bezugsrolle()
    {
        using var db = new TestDatenbank();
        Projekt();
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        ctx.Services.AddSingleton<IProjektQuelle>(new ProjektDatenquelle());
        var wurzel = ctx.Render<AppWurzel>(p => p.Add(w => w.Startansicht, "PROJEKTLISTE"));
        wurzel.Find(".epos-projekt-bhkw").Click();
        wurzel.FindComponent<BhkwWirtschaftlichkeitDialog>().FindAll("button").Single(b => b.TextContent == MyResource.Resource.BHW_BTN_BHKW_TARIF).Click();
        var tarif = wurzel.FindComponent<TarifstrukturDialog>();
        Assert.Equal(TarifSicht.Bhkw, tarif.Instance.Sicht);
        Assert.Contains(MyResource.Resource.TARIF_ROLLE_BEZUG, tarif.Markup);
        tarif.Find(".epos-leiste .epos-knopf--primaer").Click();
        Assert.Empty(wurzel.FindComponents<TarifstrukturDialog>());
        Assert.Single(wurzel.FindComponents<Projektliste>());
    }
}
