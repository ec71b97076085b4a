/*
 * Checks several generator and power dialog helpers. Anlagenmerker writes back only changed values
 * and routes the carrier through an optional callback. ErzeugerProjektKiSicht locks catalog and
 * property fields depending on an AlleDatenTafel. Satzangaben.Senken adds a trimmed sink entry
 * only when there is text. PeakShavingDialog gives an annuity factor and a peak-shaving result for
 * a yearly load series.
 */
using System.Linq;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Strom;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Anlagenmerker, KI-Sperrgründe der Erzeugermasken, Senkenangabe und die Peak-Shaving-Rechnung.</summary>
public class ErzeugerStromDialogeTests
{
    [Fact]
    public void Anlagenmerker_schreibt_nur_Geaendertes_ueber_die_Wege_zurueck()
    {
        var zeile = new ErzeugerZeile { CarrierId = 3, Vorlauf = 70, Ruecklauf = 50 };
        var merker = Anlagenmerker.Von(zeile);
        int traeger = 0, uebernahmen = 0;

        // For an unchanged row no callback fires and the result is false.
        Assert.False(merker.Zurueckschreiben(zeile, (z, t) => traeger = t, z => uebernahmen++));
        Assert.Equal(0, uebernahmen);

        zeile.Vorlauf = 80;
        zeile.CarrierId = 5;
        // This carrier callback also sets CarrierId, so the row ends at 3; Vorlauf goes from 80
        // back to 70 and the takeover callback runs once.
        Assert.True(merker.Zurueckschreiben(zeile, (z, t) => { traeger = t; z.CarrierId = t; }, z => uebernahmen++));
        Assert.Equal(3, traeger);
        Assert.Equal(3, zeile.CarrierId);
        Assert.Equal(70, zeile.Vorlauf);
        Assert.Equal(1, uebernahmen);

        // Ohne Wege werden die Werte nur in der Zeile gesetzt.
        zeile.CarrierId = 9;
        // Without callbacks the remembered CarrierId 3 is written straight into the row.
        Assert.True(merker.Zurueckschreiben(zeile, null, null));
        Assert.Equal(3, zeile.CarrierId);
    }

    [Fact]
    public void ErzeugerSicht_sperrt_Alle_Daten_nach_der_Tafel_und_Eigenschaften_ohne_Tafel()
    {
        var ohne = new ErzeugerProjektKiSicht();
        // Without a table, fields prefixed katalog_ and eig_ are locked, while energietraeger is
        // open.
        Assert.NotNull(ohne.Sperrgrund("katalog_leistung"));
        Assert.NotNull(ohne.Sperrgrund("eig_volumen"));
        Assert.Null(ohne.Sperrgrund("energietraeger"));

        var offen = new ErzeugerProjektKiSicht { AlleDaten = new AlleDatenTafel { Sperrgrund = () => null } };
        // An open table whose Sperrgrund returns null leaves the catalog field unlocked.
        Assert.Null(offen.Sperrgrund("Katalog_Leistung"));
    }

    [Fact]
    public void Senken_ohne_Kopf_der_Senkenzeile_und_leer_ohne_Angabe()
    {
        var angaben = new System.Collections.Generic.List<Satzangabe>();
        // Whitespace-only text adds nothing; otherwise the value is trimmed.
        Satzangaben.Senken(angaben, "  ");
        Assert.Empty(angaben);
        Satzangaben.Senken(angaben, " Heizkreis 1 ");
        Assert.Equal("Heizkreis 1", Assert.Single(angaben).Wert);
    }

    [Fact]
    public void Annuitaetenfaktor_ohne_Zins_ohne_Dauer_und_mit_Zins()
    {
        // Zero interest gives 1/n = 1/20 = 0.05, zero duration gives 0, and at 3 % over 20 years
        // 1.03^20 ≈ 1.8061 gives 1.8061 × 0.03 / 0.8061 ≈ 0.0672.
        Assert.Equal(0.05, PeakShavingDialog.Annuitaetenfaktor(0, 20), 12);
        Assert.Equal(0, PeakShavingDialog.Annuitaetenfaktor(3, 0));
        Assert.Equal(0.0672157, PeakShavingDialog.Annuitaetenfaktor(3, 20), 6);
    }

    [Fact]
    public void PeakShaving_kappt_die_Spitze_an_der_Schwelle_und_rechnet_Ersparnis_und_Investition()
    {
        // Flat 50 kW load over 8760 steps with one 100 kW spike at index 100.
        var last = Enumerable.Repeat(50.0, 8760).ToArray();
        last[100] = 100;
        var e = new PeakShavingVorbelegung
        {
            PKw = 60, KapazitaetKwh = 100, WirkungsgradRt = 1, SoCMinProzent = 0, SoCMaxProzent = 100, StartSoCProzent = 100,
            LeistungspreisEurProKwA = 100, CCapEurProKwh = 500, CPowEurProKw = 100, IFixEur = 1000,
            KapitalzinsProzent = 0, NutzungsdauerA = 10
        };
        // The threshold is 60 kW; a full 100 kWh battery with 60 kW power has to cover the 40 kW
        // excess of the single spike.
        var r = PeakShavingDialog.Rechnen(e, last, 60, false);
        Assert.Equal(100, r.SpitzeVorherKw, 9);
        Assert.True(r.Erreicht);
        Assert.True(r.SpitzeNachherKw <= 60 + 1e-6);
        // The saving is the peak reduction times the demand price: (100 − peak after) × 100.
        Assert.Equal((100 - r.SpitzeNachherKw) * 100, r.ErsparnisEuro, 6);
        // Investment is 500 × 100 for capacity, plus 100 × 60 for power, plus 1000 fixed, giving
        // 57,000; with zero interest over 10 years the annuity is one tenth.
        Assert.Equal(500 * 100 + 100 * 60 + 1000, r.InvestitionEuro, 9);
        Assert.Equal(r.InvestitionEuro / 10, r.AnnuitaetEuro, 9);
    }
}
