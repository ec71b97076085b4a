using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die mitgelieferten Typkennfelder der Sorptionskälte, gelesen über
/// <see cref="SorptionsKatalogTypkennfelder"/>: jeder Satz ist aus dem Quellsatz des
/// Verzeichnisses <see cref="SorptionsTypkennfelder"/> auf seinen Nennpunkt normiert, besteht die
/// Prüfung seiner Bauart und liefert am Nennpunkt seine Klassenleistung mit dem Wärmeverhältnis der Datei.
/// </summary>
public class SorptionsTypkennfelderTests
{
    [Theory]
    [InlineData(false, SorptionsBauart.LibrEinstufig)]
    [InlineData(true, SorptionsBauart.LibrZweistufig)]
    public void Saetze_passen_zu_Quellsatz_und_Bauart(bool zweistufig, SorptionsBauart bauart)
    {
        var saetze = zweistufig ? SorptionsKatalogTypkennfelder.LesenZweistufig() : SorptionsKatalogTypkennfelder.Lesen();
        var h = zweistufig ? SorptionsKatalogTypkennfelder.HerkunftZweistufig() : SorptionsKatalogTypkennfelder.Herkunft();
        Assert.NotEmpty(saetze);

        var quelle = SorptionsTypkennfelder.Alle.Single(t => t.Bauart == bauart && t.QuellParameter == h.QuellParameter);
        Assert.Equal(quelle.QuellNennKw, h.QuellNennKw);

        foreach (var t in saetze)
        {
            Assert.Equal(Sorptionskaeltemaschine.Schluessel(bauart), t.Bauart);
            double kw = t.KlasseKw;
            var k = new Sorptionskaeltemaschine
            {
                Bauart = bauart, Antriebsmedium = SorptionsAntriebsmedium.Heizwasser, NennkaelteleistungKw = kw,
                Parameter = new SorptionsParameter(t.A, t.E, t.SERel * kw, t.RERel * kw, t.SGRel * kw, t.RGRel * kw),
                SpreizungAntriebK = t.Nenn.AntriebSpreizungK, SpreizungKuehlwasserK = t.Nenn.KuehlwasserSpreizungK,
                SpreizungKaltwasserK = t.Nenn.KaltwasserSpreizungK,
                AntriebMinC = t.AntriebMinC, AntriebMaxC = t.AntriebMaxC,
                KuehlwasserMinC = t.KuehlwasserMinC, KuehlwasserMaxC = t.KuehlwasserMaxC,
                Mindestteillast = t.MindestteillastProzent / 100.0
            };
            Assert.Null(k.Pruefen());

            // Normierung aus dem Quellsatz bei 1 kW am Nennpunkt des Satzes.
            var soll = SorptionsKatalogTypkennfelder.NormiertAusQuellsatz(h, bauart, t.Nenn);
            Assert.Equal(soll.SE, t.SERel, 6);
            Assert.Equal(soll.RE, t.RERel, 6);
            Assert.Equal(soll.SG, t.SGRel, 6);
            Assert.Equal(soll.RG, t.RGRel, 6);

            // Am Nennpunkt: volle Klassenleistung mit dem Wärmeverhältnis der Datei; bei wärmerem
            // Kühlwasser weniger Kälte.
            double tH = t.Nenn.AntriebC, tK = t.Nenn.KuehlwasserC, t0 = t.Nenn.KaltwasserC;
            var nennStunde = k.Stunde(new SorptionsEingabe(tH, tK, t0, 10 * kw));
            Assert.Equal(kw, nennStunde.KaelteKwh, kw * 1e-6);
            Assert.Equal(t.Nenn.Waermeverhaeltnis, nennStunde.Waermeverhaeltnis, 4);
            Assert.True(k.Stunde(new SorptionsEingabe(tH, tK + 5, t0, 10 * kw)).KaelteKwh < kw);
        }
    }
}
