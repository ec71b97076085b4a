/*
 * Checks the static helpers behind a room use profile picture. Profilwert and Anzeige test a value
 * against bounds, ZeileLesen parses 24 hourly values from text, and the setters fill hour or row
 * data per size. Weg reports whether the row picture, the hourly profile or the key values govern
 * a size, and Entfernen drops stored parts so the next one takes over.
 */
using EPOS.UI.Dialoge.Bedarf;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Das Bild eines Raumnutzungsprofils: Grenzen der Werte, eingefügte Tage, Zeilen und Stunden, der
/// Weg je Größe und das Verwerfen beim Wechsel.
/// </summary>
public class RaumnutzungBildTests
{
    /// <summary>
    /// Anteil allows 0 to 1 without off; Soll takes the open bounds of heating, which accept NaN as
    /// off but no infinity.
    /// </summary>
    private static readonly RaumnutzungBildgrenzen Anteil = new(0, 1, false, "");
    private static readonly RaumnutzungBildgrenzen Soll = RaumnutzungBildgrenzen.Offen(KonditionierungGroesse.Heizen);

    [Fact]
    public void Profilwert_weist_Werte_ausserhalb_und_aus_ohne_Erlaubnis_ab()
    {
        // 1.5 lies out of range and NaN is refused where off is not allowed, while heating keeps
        // NaN.
        Assert.Equal(0.5, RaumnutzungBild.Profilwert(0.5, Anteil));
        Assert.Null(RaumnutzungBild.Profilwert(1.5, Anteil));
        Assert.Null(RaumnutzungBild.Profilwert(double.NaN, Anteil));
        Assert.True(double.IsNaN(RaumnutzungBild.Profilwert(double.NaN, Soll)!.Value));
        Assert.Null(RaumnutzungBild.Profilwert(double.PositiveInfinity, Soll));
        Assert.Null(RaumnutzungBild.Anzeige(double.NaN, Anteil));
    }

    [Fact]
    public void ZeileLesen_verlangt_24_zulaessige_Werte()
    {
        var texte = new RaumnutzungBildTexte { MeldungAnzahl = "Anzahl {0}", MeldungWert = "Wert {0} in {1}" };
        // Twenty-three values of 0.5 plus a final aus give 24 semicolon-separated fields.
        string tag = string.Join(";", Enumerable.Range(0, 23).Select(_ => "0.5")) + ";aus";

        double[]? werte = RaumnutzungBild.ZeileLesen(tag, Soll, "aus", texte, out string? meldung);
        Assert.Null(meldung);
        Assert.Equal(0.5, werte![0]);
        Assert.True(double.IsNaN(werte[23]));

        // Three numbers fail the count, and aus fails under Anteil; the message names the count,
        // or the value with its index 23.
        Assert.Null(RaumnutzungBild.ZeileLesen("1 2 3", Soll, "aus", texte, out meldung));
        Assert.Equal("Anzahl 3", meldung);
        Assert.Null(RaumnutzungBild.ZeileLesen(tag, Anteil, "aus", texte, out meldung));
        Assert.Equal("Wert aus in 23", meldung);
    }

    [Fact]
    public void Zeilen_und_Stunden_bestimmen_den_Weg_und_fallen_beim_Wechsel_weg()
    {
        var p = new RaumnutzungProfilDaten();
        var g = KonditionierungGroesse.Personen;
        Assert.Equal(RaumnutzungBildweg.Kennwerte, RaumnutzungBild.Weg(p, g));

        // Setting one hour creates a 24-slot day with the other slots NaN, and the path becomes
        // the hourly profile.
        RaumnutzungBild.StundeSetzen(p, g, RaumnutzungTagesart.Frei, 8, 0.3);
        double[] frei = RaumnutzungBild.Stunden(p, g, RaumnutzungTagesart.Frei)!;
        Assert.Equal(0.3, frei[8]);
        Assert.True(double.IsNaN(frei[7]));
        Assert.Equal(RaumnutzungBildweg.Stundenprofil, RaumnutzungBild.Weg(p, g));

        RaumnutzungBild.ZeileSetzen(p, g, KonditionierungZeile.Tag, 0.8, false, null, null, null);
        RaumnutzungBild.ZeileSetzen(p, g, KonditionierungZeile.Nacht, 0.1, false, 22, 6, null);
        // Setting Tag again replaces its row in place, so the rows stay TAG, NACHT with 0.9, and
        // rows outrank hours.
        RaumnutzungBild.ZeileSetzen(p, g, KonditionierungZeile.Tag, 0.9, false, null, null, null);
        Assert.Equal(new[] { "TAG", "NACHT" }, p.Zeilenbild.Select(z => z.Zeile));
        Assert.Equal(0.9, RaumnutzungBild.Zeile(p, g, KonditionierungZeile.Tag)!.Wert);
        Assert.Equal(RaumnutzungBildweg.Zeilenbild, RaumnutzungBild.Weg(p, g));

        var kopie = p.Kopie();
        // A null value clears the night row, which the earlier copy still holds.
        RaumnutzungBild.ZeileSetzen(p, g, KonditionierungZeile.Nacht, null, false, null, null, null);
        Assert.Null(RaumnutzungBild.Zeile(p, g, KonditionierungZeile.Nacht));
        Assert.NotNull(RaumnutzungBild.Zeile(kopie, g, KonditionierungZeile.Nacht));

        // The first call leaves the hourly profile in charge; the second falls back to key values,
        // leaving the profile empty while the copy stays filled.
        RaumnutzungBild.Entfernen(p, g, speicher: true, kennwerte: false);
        Assert.Equal(RaumnutzungBildweg.Stundenprofil, RaumnutzungBild.Weg(p, g));
        RaumnutzungBild.Entfernen(p, g, speicher: false, kennwerte: true);
        Assert.Equal(RaumnutzungBildweg.Kennwerte, RaumnutzungBild.Weg(p, g));
        Assert.True(p.IstLeer);
        Assert.False(kopie.IstLeer);
    }
}
