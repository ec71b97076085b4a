using System.Text.Json;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die mitgelieferten Typkennfelder der Sorptionskälte: jeder Satz ist aus dem Quellsatz des
/// Verzeichnisses <see cref="SorptionsTypkennfelder"/> auf seinen Nennpunkt normiert, besteht die
/// Prüfung seiner Bauart und liefert am Nennpunkt seine Klassenleistung mit dem Wärmeverhältnis der Datei.
/// </summary>
public class SorptionsTypkennfelderTests
{
    [Theory]
    [InlineData("EPOS.Kern.Katalog.SorptionsKatalogTypkennfelder.json", SorptionsBauart.LibrEinstufig)]
    [InlineData("EPOS.Kern.Katalog.SorptionsKatalogTypkennfelderZweistufig.json", SorptionsBauart.LibrZweistufig)]
    public void Saetze_passen_zu_Quellsatz_und_Bauart(string ressource, SorptionsBauart bauart)
    {
        using var strom = typeof(Sorptionskaeltemaschine).Assembly.GetManifestResourceStream(ressource);
        Assert.NotNull(strom);
        using var doc = JsonDocument.Parse(strom);
        var w = doc.RootElement;
        double D(JsonElement e, string n) => e.GetProperty(n).GetDouble();

        var q = w.GetProperty("quellsatz");
        var qp = new SorptionsParameter(D(q, "a"), D(q, "e"), D(q, "s_E"), D(q, "r_E"), D(q, "s_G"), D(q, "r_G"));
        var quelle = SorptionsTypkennfelder.Alle.Single(t => t.Bauart == bauart && t.QuellParameter == qp);
        Assert.Equal(quelle.QuellNennKw, D(q, "nenn_kw"));

        var np = w.GetProperty("nennpunkt");
        var g = w.GetProperty("grenzen");
        double zeta = D(np, "waermeverhaeltnis");
        var saetze = w.GetProperty("saetze").EnumerateArray().ToList();
        Assert.NotEmpty(saetze);
        foreach (var satz in saetze)
        {
            Assert.Equal(Sorptionskaeltemaschine.Schluessel(bauart), satz.GetProperty("bauart").GetString());
            var eigen = satz.TryGetProperty("nennpunkt", out var n2);
            var nenn = eigen ? n2 : np;
            var p = eigen ? satz.GetProperty("parameter") : w.GetProperty("parameter");
            double kw = D(satz, "klasse_kw");
            var k = new Sorptionskaeltemaschine
            {
                Bauart = bauart, Antriebsmedium = SorptionsAntriebsmedium.Heizwasser, NennkaelteleistungKw = kw,
                Parameter = new SorptionsParameter(D(p, "a"), D(p, "e"), D(p, "sE_rel") * kw, D(p, "rE_rel") * kw,
                    D(p, "sG_rel") * kw, D(p, "rG_rel") * kw),
                SpreizungAntriebK = D(np, "antrieb_spreizung_k"), SpreizungKuehlwasserK = D(np, "kuehlwasser_spreizung_k"),
                SpreizungKaltwasserK = D(np, "kaltwasser_spreizung_k"),
                AntriebMinC = D(g, "antrieb_min_c"), AntriebMaxC = D(g, "antrieb_max_c"),
                KuehlwasserMinC = D(g, "kuehlwasser_min_c"), KuehlwasserMaxC = D(g, "kuehlwasser_max_c"),
                Mindestteillast = D(g, "mindestteillast_prozent") / 100.0
            };
            Assert.Null(k.Pruefen());

            // Normierung wie SorptionsKatalogTypkennfelder.NormiertAusQuellsatz: bei 1 kW am Nennpunkt.
            double tH = D(nenn, "antrieb_c"), tK = D(nenn, "kuehlwasser_c"), t0 = D(nenn, "kaltwasser_c");
            var (mH, mK, m0) = k.MittlereTemperaturen(tH, tK, t0);
            var soll = quelle.AusNennwerten(1.0, zeta, qp.Ddt(mH, mK, m0));
            Assert.Equal(soll.SE, D(p, "sE_rel"), 6);
            Assert.Equal(soll.RE, D(p, "rE_rel"), 6);
            Assert.Equal(soll.SG, D(p, "sG_rel"), 6);
            Assert.Equal(soll.RG, D(p, "rG_rel"), 6);

            // Am Nennpunkt: volle Klassenleistung mit dem Wärmeverhältnis der Datei; bei wärmerem
            // Kühlwasser weniger Kälte.
            var nennStunde = k.Stunde(new SorptionsEingabe(tH, tK, t0, 10 * kw));
            Assert.Equal(kw, nennStunde.KaelteKwh, kw * 1e-6);
            Assert.Equal(zeta, nennStunde.Waermeverhaeltnis, 4);
            Assert.True(k.Stunde(new SorptionsEingabe(tH, tK + 5, t0, 10 * kw)).KaelteKwh < kw);
        }
    }
}
