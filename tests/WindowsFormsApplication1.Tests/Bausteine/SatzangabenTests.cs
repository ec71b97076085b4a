/*
 * Tests how Satzangaben fills a list of label/value pairs shown beside a selected record. Missing
 * values add no entry, and catalogue numbers take their unit from the column profile.
 */
using EPOS.UI.Bausteine;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Die Satzangaben neben einem gewählten Satz.</summary>
public class SatzangabenTests
{
    [Fact]
    public void Fehlende_Werte_entfallen_und_Katalogzahlen_tragen_die_Einheit()
    {
        var angaben = new List<Satzangabe>();
        // A null cost and a pair of null temperatures add nothing to the list.
        Satzangaben.Kosten(angaben, null);
        Satzangaben.Temperaturpaar(angaben, null, null);
        Assert.Empty(angaben);

        // With only the first temperature present, the missing one is shown as an en dash: "70/–
        // °C".
        Satzangaben.Temperaturpaar(angaben, 70, null);
        Assert.EndsWith("70/– °C", Assert.Single(angaben).Wert);

        var profil = Katalogfilterprofil.AusSpalten("T", new[]
        {
            new Katalogspalte("HERSTELLER", "Hersteller", "", Katalogspaltenart.Text, true, true),
            new Katalogspalte("LEISTUNG", "Leistung", "", Katalogspaltenart.Zahl, true, true, Einheit: "kW"),
        });
        // HERSTELLER has empty text and UNBEKANNT is not in the profile, so both drop out.
        // LEISTUNG becomes "12 kW", labelled with its caption.
        var zeile = new Katalogfilterzeile(1, "A").MitText("LEISTUNG", "12").MitText("HERSTELLER", "");
        angaben.Clear();
        Satzangaben.Katalog(angaben, zeile, profil, "HERSTELLER", "LEISTUNG", "UNBEKANNT");
        Assert.Equal(new Satzangabe("Leistung", "12 kW"), Assert.Single(angaben));
    }
}
