namespace EPOS.UI.Dialoge.Bedarf;

public sealed partial class GebaeudeArbeitsstand
{
    /// <summary>Die Beginne der Ferienzeiträume des Stammsatzes: der Tag.</summary>
    public int?[] BeginnTag => Stand.FerienBeginnTag;

    /// <summary>Die Beginne der Ferienzeiträume des Stammsatzes: der Monat.</summary>
    public int?[] BeginnMonat => Stand.FerienBeginnMonat;

    /// <summary>Die Enden der Ferienzeiträume des Stammsatzes: der Tag.</summary>
    public int?[] EndeTag => Stand.FerienEndeTag;

    /// <summary>Die Enden der Ferienzeiträume des Stammsatzes: der Monat.</summary>
    public int?[] EndeMonat => Stand.FerienEndeMonat;

    /// <summary>
    /// Die Beginne der Ferienzeiträume als Tag im Gemeinjahr (1–365); 0, wo Tag oder Monat fehlen
    /// oder nicht im Kalender liegen.
    /// </summary>
    public int[] Ferienbeginne() => Jahrestage(BeginnTag, BeginnMonat);

    /// <summary>Die Enden der Ferienzeiträume als Tag im Gemeinjahr (1–365); 0 wie bei <see cref="Ferienbeginne"/>.</summary>
    public int[] Ferienenden() => Jahrestage(EndeTag, EndeMonat);

    private static int[] Jahrestage(int?[] tage, int?[] monate)
    {
        var jahrestage = new int[tage.Length];
        for (int i = 0; i < tage.Length; i++)
        {
            if (tage[i] is int t && i < monate.Length && monate[i] is int m && m is >= 1 and <= 12
                && t >= 1 && t <= Kalendertage.TageJeMonat[m - 1])
                jahrestage[i] = Kalendertage.Jahrestag(m, t);
        }
        return jahrestage;
    }
}
