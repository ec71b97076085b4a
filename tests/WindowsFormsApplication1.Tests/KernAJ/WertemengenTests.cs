/*
 * Checks the value sets stored in the database. These are operating mode with a default, profile
 * value counts per mode, profile unit checks, holiday lists, construction-year classes, and
 * origins stored as text.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class WertemengenTests
{
    [Theory]
    [InlineData("Parallelbetrieb", "Parallelbetrieb")]
    [InlineData(" Alternativbetrieb ", "Alternativbetrieb")]
    [InlineData(null, "Teilparallelbetrieb")]
    [InlineData("parallelbetrieb", "Teilparallelbetrieb")]
    public void Betriebsart_bleibt_wenn_bekannt_sonst_Teilparallel(string? gespeichert, string erwartet)
        => Assert.Equal(erwartet, DbWerte.BetriebsartOderDefault(gespeichert));

    [Theory]
    [InlineData("Monat", 12)]
    [InlineData("Tag", 365)]
    [InlineData("Stunde", 8760)]
    [InlineData("Woche", 0)]
    public void Quellprofil_braucht_je_Betriebsart_seine_Werteanzahl(string betriebsart, int anzahl)
        => Assert.Equal(anzahl, DbWerte.QuellprofilWerteanzahl(betriebsart));

    [Fact]
    public void Quellprofil_ohne_Einheit_gilt_als_Grad_nicht_als_kW()
    {
        // A missing unit counts as degrees. "KW" matches kW regardless of case, while an empty
        // text does not.
        Assert.True(DbWerte.IstQuellprofilEinheitGrad(null));
        Assert.True(DbWerte.IstQuellprofilEinheitGrad(" °C "));
        Assert.False(DbWerte.IstQuellprofilEinheitGrad("kW"));
        Assert.True(DbWerte.IstQuellprofilEinheitKw("KW"));
        Assert.False(DbWerte.IstQuellprofilEinheitKw(""));
    }

    [Fact]
    public void Bundesweite_Feiertage_sind_Teil_aller_Feiertage()
        => Assert.All(DbWerte.KOND_FEIERTAGE, f => Assert.Contains(f, DbWerte.KOND_FEIERTAGE_ALLE));

    [Theory]
    [InlineData(1500, 'A')]
    [InlineData(1859, 'A')]
    [InlineData(1860, 'B')]
    [InlineData(1978, 'F')]
    [InlineData(1979, 'G')]
    [InlineData(2020, 'L')]
    [InlineData(2021, 'M')]
    [InlineData(2100, 'M')]
    public void Baujahr_faellt_in_seine_Baualtersklasse(int jahr, char klasse)
        => Assert.Equal(klasse, Baujahrregel.Klasse(jahr));

    [Theory]
    [InlineData(1499)]
    [InlineData(2101)]
    public void Baujahr_ausserhalb_der_Spanne_hat_keine_Klasse(int jahr)
        => Assert.Null(Baujahrregel.Klasse(jahr));

    [Fact]
    public void Flaechenherkunft_wird_als_Text_gespeichert_ohne_Herkunft_als_NULL()
    {
        Assert.Equal("KOERPER", FlaechenherkunftWerte.Wert(Flaechenherkunft.Koerper));
        Assert.Null(FlaechenherkunftWerte.Wert(null));
        // Importherkunft.Leer is stored as NULL, like a missing origin.
        Assert.Null(ImportherkunftWerte.Wert(Importherkunft.Leer));
        Assert.Equal("MANUELL", ImportherkunftWerte.Wert(Importherkunft.Manuell));
    }
}
