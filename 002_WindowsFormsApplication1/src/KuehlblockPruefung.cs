using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Prüfung eingehender Kühlstützstellen je Block (Vorlauf + Kreis) vor dem Import
/// in die Datenbank. Ein Block, den <see cref="Kuehlkennlinie.BlockBefund"/> nicht als
/// gültig befindet, wird nicht übernommen und gemeldet; das Programm fährt fort.
/// </summary>
public static class KuehlblockPruefung
{
    /// <summary>
    /// Ein abgelehnter Block mit seinem Befund.
    /// </summary>
    public readonly struct Abgelehnt
    {
        public Abgelehnt(int vorlauf, int last, KuehlblockBefund befund)
        {
            Vorlauf = vorlauf;
            Last = last;
            Befund = befund;
        }

        public int Vorlauf { get; }
        public int Last { get; }
        public KuehlblockBefund Befund { get; }
    }

    /// <summary>
    /// Prüft jeden Block einzeln: gültige Blöcke bleiben in der Liste, ungültige werden
    /// entfernt und gemeldet.
    /// </summary>
    public static List<(int Vorlauf, int Last, double Leistung, double Cop, int Kreis)> Pruefen(
        IEnumerable<(int Vorlauf, int Last, double Leistung, double Cop, int Kreis)>? kuehlung,
        out List<Abgelehnt> abgelehnt)
    {
        // A null input yields an empty result and no rejections.
        var liste = kuehlung == null ? [] : kuehlung.ToList();
        var befund = new Dictionary<(int Vorlauf, int Kreis), KuehlblockBefund>();
        abgelehnt = new List<Abgelehnt>();
        // A block is one flow temperature within one circuit, and it is accepted or rejected as a
        // whole.
        foreach (var block in liste.GroupBy(z => (z.Vorlauf, z.Kreis)))
        {
            var koeff = Kuehlkennlinie.BlockBefund(block.Key.Vorlauf, block.Select(z => z.Last));
            befund[block.Key] = koeff;
            if (koeff != KuehlblockBefund.Gueltig)
            {
                abgelehnt.Add(new Abgelehnt(block.Key.Vorlauf, block.Key.Kreis, koeff));
            }
        }

        // This keeps the input order, and the lookup never misses because every row's key was
        // grouped above.
        return liste.Where(z => befund[(z.Vorlauf, z.Kreis)] == KuehlblockBefund.Gueltig).ToList();
    }
}
