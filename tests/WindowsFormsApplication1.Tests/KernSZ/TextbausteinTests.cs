using Xunit;

namespace WindowsFormsApplication1.Tests;

public class TextbausteinTests
{
    [Fact]
    public void Ohne_eigenen_Ressourcentext_gilt_die_Vorlage_mit_eingesetzten_Werten()
    {
        // Unbekannter Schlüssel: die Vorlage gilt; ein Baustein als Wert geht als Klartext ein.
        var innen = Textbaustein.T("SZ_TEST_UNBEKANNT_INNEN", "Zuschlag {0} K", 3);
        var b = Textbaustein.T("SZ_TEST_UNBEKANNT", "Vorlauf {0} °C{1}", 55, innen);

        Assert.Equal("Vorlauf 55 °CZuschlag 3 K", b.Klartext);
    }

    [Fact]
    public void Ein_Ressourceneintrag_der_nur_den_Schluessel_wiederholt_zaehlt_nicht()
    {
        // Die Ressourcen führen PAUS_WEG_K10 nur als Schlüssel.
        var b = Textbaustein.T("PAUS_WEG_K10", "{0} m² ({1})", 12, "Flach");

        Assert.Equal("12 m² (Flach)", b.Klartext);
    }

    [Fact]
    public void Klar_wird_nicht_als_Vorlage_gelesen_und_Leer_ist_leer()
    {
        Assert.Equal("Anteil {0} bleibt", Textbaustein.Klar("Anteil {0} bleibt").Klartext);
        Assert.Equal("", Textbaustein.Leer.Klartext);
    }
}
