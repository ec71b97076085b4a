/*
 * Exercises the calendar card of the conditioning editor: a size not yet created is locked and
 * refuses a standard week, a time window is written into the 168-hour week, periods are added,
 * replaced, reranked and deleted, and holidays are added once. The last test renders the period
 * list with bUnit and clicks its buttons to check that the edit form closes on a rank move.
 */
using System.Linq;
using Bunit;
using EPOS.UI.Dialoge.Bedarf;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Kalenderkarte der Konditionierung: die Sperre, das Zeitfenster in der Woche, die
/// Perioden mit ihrem Rang und die Feiertage.
/// </summary>
public class KonditionierungKarteTests
{
    private static KonditionierungBearbeitung Haus() =>
        new(new GebaeudeArbeitsstand(), () => null, () => new KonditionierungTexte());

    /// <summary>
    /// A period of kind Zeitraum over the given day range with Aus as its setting.
    /// </summary>
    private static KonditionierungPeriode Zeitraum(int von, int bis) =>
        new() { Name = "Z", Art = KonditionierungPeriodenart.Zeitraum, Von = von, Bis = bis, Angabe = KonditionierungAngabe.Aus };

    [Fact]
    public void Gesperrte_Karte_aendert_nichts_angelegte_nimmt_Zeitfenster_ueber_Mitternacht()
    {
        var kb = Haus();
        var g = KonditionierungGroesse.Heizen;
        // Before Anlegen the card reports a lock and refuses a week of any length; afterwards the
        // lock is gone.
        Assert.NotNull(kb.Kartensperre(g));
        Assert.False(kb.StandardwocheSetzen(g, new double[168]));
        Assert.False(kb.StandardwocheSetzen(g, new double[10]));

        kb.Anlegen(g);
        Assert.Null(kb.Kartensperre(g));
        kb.GrundangabeSetzen(g, 20);
        // Window on day 6 from 22 to 2 over base value 20: slot 6*24+23 and slot 1 of day 0 become
        // NaN, wrapping past slot 167 back to 0, while slot 2 and slot 6*24+21 keep 20, and the
        // setting switches to Woche.
        Assert.True(kb.ZeitfensterAnwenden(g, new KonditionierungZeitfenster(new[] { 6 }, 22, 2, null)));

        var woche = kb.Kalender(g)!.Woche!;
        Assert.Equal(KonditionierungAngabe.Woche, kb.Kalender(g)!.Angabe);
        Assert.True(double.IsNaN(woche[6 * 24 + 23]));
        Assert.True(double.IsNaN(woche[1]));       // über Mitternacht in den Montag
        Assert.Equal(20, woche[2]);
        Assert.Equal(20, woche[6 * 24 + 21]);
    }

    [Fact]
    public void Perioden_anfuegen_ersetzen_verschieben_und_loeschen_nach_Rang()
    {
        var kb = Haus();
        var g = KonditionierungGroesse.Kuehlen;
        kb.Anlegen(g);
        // A period without a range is refused; a null rank appends, rank 9 does not exist, and
        // rank 1 is replaced by 2 to 12.
        Assert.False(kb.PeriodeSetzen(g, null, new KonditionierungPeriode { Art = KonditionierungPeriodenart.Zeitraum }));
        Assert.True(kb.PeriodeSetzen(g, null, Zeitraum(1, 10)));
        Assert.True(kb.PeriodeSetzen(g, null, Zeitraum(20, 30)));
        Assert.False(kb.PeriodeSetzen(g, 9, Zeitraum(1, 2)));
        Assert.True(kb.PeriodeSetzen(g, 1, Zeitraum(2, 12)));

        // Higher means a larger rank number: rank 2, the last, cannot move, while moving rank 1
        // swaps the two, so ordered by rank the starts read 20, 2.
        Assert.False(kb.RangVerschieben(g, 2, hoeher: true));
        Assert.True(kb.RangVerschieben(g, 1, hoeher: true));
        var perioden = kb.Kalender(g)!.Perioden;
        Assert.Equal(new int?[] { 20, 2 }, perioden.OrderBy(p => p.Rang).Select(p => p.Von).ToArray());

        // Ranks are not renumbered: the remaining period keeps rank 2, so deleting rank 1 again
        // fails.
        Assert.True(kb.PeriodeLoeschen(g, 1));
        Assert.False(kb.PeriodeLoeschen(g, 1));
        Assert.Single(kb.Kalender(g)!.Perioden);

        Assert.True(kb.FeiertageAnlegen(g, 7));
        Assert.False(kb.FeiertageAnlegen(g, 7));
        // Holidays are added once; afterwards the remaining period and one per holiday rule all
        // hold distinct ranks.
        Assert.Equal(Feiertage.Regeln.Count + 1, kb.Kalender(g)!.Perioden.Select(p => p.Rang).Distinct().Count());
    }

    [Fact]
    public void Rangknopf_bei_offenem_Formular_schliesst_es_damit_Uebernehmen_nicht_die_Nachbarperiode_ueberschreibt()
    {
        var kb = Haus();
        var g = KonditionierungGroesse.Kuehlen;
        kb.Anlegen(g);
        Assert.True(kb.PeriodeSetzen(g, null, Zeitraum(1, 10)));
        Assert.True(kb.PeriodeSetzen(g, null, Zeitraum(20, 30)));
        using var ctx = new BunitContext();
        // The list gets the live period collection and delegates to the editor, so clicks change
        // kb directly.
        var liste = ctx.Render<Periodenliste>(p => p
            .Add(l => l.Perioden, kb.Kalender(g)!.Perioden)
            .Add(l => l.Setzen, (System.Func<int?, KonditionierungPeriode, bool>)((r, q) => kb.PeriodeSetzen(g, r, q)))
            .Add(l => l.Verschieben, (System.Func<int, bool, bool>)((r, h) => kb.RangVerschieben(g, r, h))));

        // Periode auf Rang 1 bearbeiten, dann auf Rang 2 schieben: der gemerkte Rang 1 meint nun
        // die andere Periode, also schließt das Formular.
        liste.FindAll(".epos-kond-periode-bearbeiten")[0].Click();
        Assert.True(liste.Instance.FormularOffen);
        liste.FindAll(".epos-kond-rang-hoeher")[0].Click();
        Assert.False(liste.Instance.FormularOffen);
        // Rank 1 now holds the period starting at 20, and the edited one at rank 2 still starts at
        // 1.
        Assert.Equal(new int?[] { 20, 1 }, kb.Kalender(g)!.Perioden.OrderBy(p => p.Rang).Select(p => p.Von).ToArray());
    }
}
