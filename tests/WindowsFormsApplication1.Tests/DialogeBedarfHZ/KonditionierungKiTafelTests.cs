/*
 * Checks the text interface the assistant uses on matrix cells: Setzen parses a cell text into the
 * editor under a dotted or kond_ key, Lesen formats it back, unfitting input raises
 * ArgumentException, and a missing editor raises InvalidOperationException.
 */
using System;
using EPOS.UI.Dialoge.Bedarf;
using KiKern;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Die Zellen der Matrix als Text für den Assistenten: lesen, setzen und abweisen.</summary>
public class KonditionierungKiTafelTests
{
    /// <summary>
    /// One shared instance built on the zone lookup; each call gets the editor to work on.
    /// </summary>
    private static readonly KonditionierungKiTafel Tafel = new(KiKonditionierungsfelder.FindeZone);

    private static KonditionierungBearbeitung Zone() =>
        new(new GebaeudeArbeitsstand(), new ZoneDaten { Id = 3 }, () => new KonditionierungWeg(), () => new KonditionierungTexte());

    [Fact]
    public void Texte_werden_gesetzt_und_zurueckgelesen()
    {
        var b = Zone();
        Tafel.Setzen(b, "Heizen.Tag", "21.5");
        // One text sets value and window together; AUS reads back lower case, and a percent sign
        // is accepted for persons.
        Tafel.Setzen(b, "kond_heizen_nacht", "16 22–6");
        Tafel.Setzen(b, "Heizen.Wochenende", "AUS");
        Tafel.Setzen(b, "Personen.Tag", "80 %");
        Tafel.Setzen(b, "Heizen.Saison", "01.10.–30.04.");

        Assert.Equal(21.5, b.Wert(KonditionierungGroesse.Heizen, KonditionierungZeile.Tag));
        Assert.Equal<(int?, int?)>((22, 6), b.Zeiten(KonditionierungGroesse.Heizen, KonditionierungZeile.Nacht));
        Assert.Equal("aus", Tafel.Lesen(b, "Heizen.Wochenende"));
        Assert.Equal(80.0, b.Wert(KonditionierungGroesse.Personen, KonditionierungZeile.Tag));
        Assert.Equal("01.10.–30.04.", Tafel.Lesen(b, "Heizen.Saison"));

        // Nur das Fenster: der Wert der Nacht bleibt; leer leert die Zelle.
        Tafel.Setzen(b, "Heizen.Nacht", "23-5");
        // The window-only text kept the earlier night value 16.
        Assert.Equal(16.0, b.Wert(KonditionierungGroesse.Heizen, KonditionierungZeile.Nacht));
        Tafel.Setzen(b, "Heizen.Tag", "");
        Assert.Null(b.Wert(KonditionierungGroesse.Heizen, KonditionierungZeile.Tag));
        Assert.Null(Tafel.Lesen(null, "Heizen.Tag"));
    }

    [Fact]
    public void Unpassende_Eingaben_werden_abgewiesen()
    {
        var b = Zone();
        // Refused: cooling by day at 24, off for appliances, a non-number, a season with a single
        // date and hour 30.
        Assert.Throws<ArgumentException>(() => Tafel.Setzen(b, "Kuehlen.Tag", "24"));
        Assert.Throws<ArgumentException>(() => Tafel.Setzen(b, "Geraete.Tag", "aus"));
        Assert.Throws<ArgumentException>(() => Tafel.Setzen(b, "Heizen.Tag", "warm"));
        Assert.Throws<ArgumentException>(() => Tafel.Setzen(b, "Heizen.Saison", "1.10."));
        Assert.Throws<ArgumentException>(() => Tafel.Setzen(b, "Heizen.Nacht", "16 22–30"));
        Assert.Throws<InvalidOperationException>(() => Tafel.Setzen(null, "Heizen.Tag", "20"));
    }
}
