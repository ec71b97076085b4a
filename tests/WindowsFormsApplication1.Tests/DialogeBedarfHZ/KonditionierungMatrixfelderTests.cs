/*
 * Checks extra matrix fields of the editor: which weekend days apply at zone, building or default
 * level, when a per-day weekend result is given, and the night cooling settings with undo.
 */
using System.Collections.Generic;
using System.Linq;
using EPOS.UI.Dialoge.Bedarf;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Die Zusatzfelder der Matrix: Wochenendtage, Wochenende je Tag und Nachtauskühlung.</summary>
public class KonditionierungMatrixfelderTests
{
    [Fact]
    public void Wochenendtage_der_Ebene_sonst_des_Gebaeudes_sonst_Samstag_und_Sonntag()
    {
        var arbeit = new GebaeudeArbeitsstand();
        var zone = new ZoneDaten { Id = 2 };
        var kb = new KonditionierungBearbeitung(arbeit, zone, () => new KonditionierungWeg(), () => new KonditionierungTexte());

        // With no data the default 5 and 6 applies; building data overrides it, and zone data
        // overrides the building.
        Assert.Equal(new[] { 5, 6 }, kb.MatrixWochenendtage);
        arbeit.Stand.Konditionierung = new KonditionierungDaten { Wochenendtage = new[] { 6 } };
        Assert.Equal(new[] { 6 }, kb.MatrixWochenendtage);
        zone.Konditionierung = new KonditionierungDaten { Wochenendtage = new[] { 4, 5 } };
        Assert.Equal(new[] { 4, 5 }, kb.MatrixWochenendtage);
    }

    [Fact]
    public void Wochenende_je_Tag_nur_bei_verschiedenen_Tagen_und_Nachtauskuehlung_an_der_Nachtzelle()
    {
        var arbeit = new GebaeudeArbeitsstand();
        var kb = new KonditionierungBearbeitung(arbeit, () => new KonditionierungWeg(), () => new KonditionierungTexte());
        kb.WertSetzen(KonditionierungGroesse.Heizen, KonditionierungZeile.Tag, 20);
        var kalender = arbeit.Stand.Konditionierung!.Spalte(KonditionierungGroesse.Heizen)!.Kalender;
        kalender.Zustand = KonditionierungZustand.Angelegt;
        var woche = Enumerable.Repeat(16d, 168).ToArray();
        kalender.Woche = woche;
        // Every hour holds 16, so both weekend days are equal and no per-day result is given.
        Assert.Null(kb.WochenendeJeTag(KonditionierungGroesse.Heizen));

        // Day 6 becomes NaN and one hour of day 5 becomes 21, so the days differ: Sa reads 21 and
        // So NaN.
        for (int s = 6 * 24; s < 168; s++) woche[s] = double.NaN;
        woche[5 * 24 + 10] = 21;
        var je = kb.WochenendeJeTag(KonditionierungGroesse.Heizen);
        Assert.Equal(21, je!.Value.Sa);
        Assert.True(double.IsNaN(je.Value.So));

        // Night cooling is off until ventilation has a night value; Zuruecknehmen then undoes only
        // the last step, the heating condition.
        Assert.False(kb.Nachtauskuehlung);
        kb.WertSetzen(KonditionierungGroesse.Lueftung, KonditionierungZeile.Nacht, 2);
        kb.DeltaTSetzen(3);
        kb.HeizsollwertBedingungSetzen(true);
        Assert.True(kb.Nachtauskuehlung);
        Assert.Equal(3, kb.DeltaT);
        Assert.True(kb.HeizsollwertBedingung);
        kb.Zuruecknehmen();
        Assert.False(kb.HeizsollwertBedingung);
    }
}
