/*
 * Checks UebersichtErgebnisGrafikBau. Versionen gives each version column its own colour and
 * counts versions without a Simuliert entry as not simulated. Diagramme splits a result group into
 * one chart per unit and skips rows without a value. Zeile builds a row of two cells, the second
 * one deviating.
 */
using EPOS.UI.Seiten.Berichte;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Die Vergleichsgrafik der Übersicht: Versionen und je Einheit ein Diagramm.</summary>
public class UebersichtErgebnisGrafikTests
{
    private static ErgebnisVergleichZeile Zeile(string name, string einheit, bool ohneWert = false) => new()
    {
        Bezeichnung = name, Einheit = einheit, OhneWert = ohneWert,
        Zellen = [new ErgebnisVergleichZelle { Wert = 10 }, new ErgebnisVergleichZelle { Wert = 12, WeichtAb = true, Abweichung = "+20 %" }],
    };

    [Fact]
    public void Je_Einheit_ein_Diagramm_ohne_Zeilen_ohne_Wert_und_Versionen_ohne_Angabe_nicht_simuliert()
    {
        var stand = new UebersichtErgebnisStand
        {
            Versionsspalten = [new VersionsSpalte("Stamm", ""), new VersionsSpalte("Variante", "")],
            Simuliert = [true],
        };
        var versionen = UebersichtErgebnisGrafikBau.Versionen(stand);
        // Simuliert holds one entry for two columns, so the second version counts as not
        // simulated.
        Assert.Equal(new[] { true, false }, versionen.Select(v => v.Simuliert));
        Assert.NotEqual(versionen[0].Farbe, versionen[1].Farbe);

        var gruppe = new ErgebnisVergleichGruppe
        {
            Schluessel = "STROM", Titel = "Strom",
            Zeilen = [Zeile("Bedarf", "MWh"), Zeile("Deckung", "%"), Zeile("Netz", "MWh"), Zeile("Leer", "kW", ohneWert: true)],
        };
        var diagramme = UebersichtErgebnisGrafikBau.Diagramme(gruppe, versionen, 640);
        // One chart per unit in order of first appearance, MWh then %, keyed as group key plus
        // index; the kW row has no value and gets no chart.
        Assert.Equal(new[] { "STROM-0", "STROM-1" }, diagramme.Select(d => d.Kennung));
        Assert.Equal(new[] { "Bedarf", "Netz" }, diagramme[0].Zeilen.Select(z => z.Bezeichnung));
        // The title joins the group title and the unit in brackets.
        Assert.Equal("Strom [MWh]", diagramme[0].Bezeichnung);
        Assert.NotNull(diagramme[1].Modell);
    }
}
