/*
 * Checks that copying storage sizing inputs gives a deep copy, both through Kopie on
 * SpeicherOptimierungEingaben and through the generic SpeicherAuslegungKopie.Von. Each test
 * changes the copy and then asserts that the original kept its values, which shows which parts are
 * new objects and which stay shared.
 */
using SpeicherEngine;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Kopien der Stromspeicherauslegung teilen keine änderbaren Teile mit dem Original.</summary>
public class SpeicherAuslegungKopieTests
{
    [Fact]
    public void Kopie_der_Eingaben_trennt_Kosten_und_Preisprofil_vom_Original()
    {
        var reihe = new SpeicherZeitreihe { QuelleName = "last.csv" };
        var original = new SpeicherOptimierungEingaben
        {
            LeistungspreisEurProKwA = 80,
            Auslegung = new SpeicherAuslegungKonfiguration
            {
                Preisquelle = SpeicherAuslegungQuelle.Profil,
                Strompreisprofil = new KostenprofilModel { ID = 3, Bezeichner = "Winter", Monatswerte = "1;1.2" },
                LastDatei = reihe,
            },
        };
        // This list entry on the original lets the test prove that clearing the copy's list leaves
        // the original's list intact.
        original.Auslegung.DirekteKosten.AusgelassenePositionen.Add("Montage");

        var kopie = original.Kopie();
        kopie.Auslegung!.Strompreisprofil!.Bezeichner = "Sommer";
        kopie.Auslegung.DirekteKosten.InvestEurProKwh = 500;
        kopie.Auslegung.DirekteKosten.AusgelassenePositionen.Clear();

        Assert.Equal("Winter", original.Auslegung.Strompreisprofil.Bezeichner);
        // InvestEurProKwh was never set on the original, so it keeps its default 0 after the copy
        // is set to 500.
        Assert.Equal(0, original.Auslegung.DirekteKosten.InvestEurProKwh);
        Assert.Single(original.Auslegung.DirekteKosten.AusgelassenePositionen);
        // Values left untouched after copying carry over unchanged.
        Assert.Equal(SpeicherAuslegungQuelle.Profil, kopie.Auslegung.Preisquelle);
        Assert.Equal(3, kopie.Auslegung.Strompreisprofil.ID);
        // Imported series are replaced as a whole, never edited, so they stay shared.
        Assert.Same(reihe, kopie.Auslegung.LastDatei);
        // Inputs without a sizing configuration copy to inputs that also have none.
        Assert.Null(new SpeicherOptimierungEingaben().Kopie().Auslegung);
    }

    [Fact]
    public void Von_kopiert_tief_und_laesst_null_stehen()
    {
        var optionen = new SpeicherFlottenCsvOptionen { LastSpalte = 4 };
        optionen.Zeitbasis.Trennzeichen = '\t';
        // Von copies nested objects too, so Zeitbasis becomes a separate instance whose changes do
        // not reach the source.
        var kopie = SpeicherAuslegungKopie.Von(optionen);
        kopie.Zeitbasis.Trennzeichen = ',';
        Assert.NotSame(optionen.Zeitbasis, kopie.Zeitbasis);
        Assert.Equal('\t', optionen.Zeitbasis.Trennzeichen);
        Assert.Equal(4, kopie.LastSpalte);
        // A null source gives null back instead of throwing.
        Assert.Null(SpeicherAuslegungKopie.Von<KostenprofilModel>(null!));
    }
}
