/*
 * Holds the editable data of a sorption refrigeration machine: a list of operating points plus
 * nullable nominal values, limits, auxiliary figures, an origin index and curve parameters, where
 * null means not entered. Gleich compares two instances field by field, then point by point. Kopie
 * returns a copy with its own point list, so a copy taken before editing can later be compared
 * with the edited object.
 */
namespace EPOS.UI.Dialoge.Erzeuger;

public sealed class KaeltemaschineSorptionDaten
{
    /// <summary>
    /// Starts as an empty list. Gleich and Kopie read it without a null check.
    /// </summary>
    public List<SorptionPunktDaten> Punkte { get; set; } = [];

    public int? BauartIndex { get; set; }
    public int? MediumIndex { get; set; }

    public double? NennZeta { get; set; }
    public double? NennAntrieb { get; set; }
    public double? NennAntriebSpreizung { get; set; }
    public double? NennKuehlwasser { get; set; }
    public double? NennKuehlwasserSpreizung { get; set; }
    public double? NennKaltwasser { get; set; }
    public double? NennKaltwasserSpreizung { get; set; }
    public double? AntriebMin { get; set; }
    public double? AntriebMax { get; set; }
    public double? KuehlwasserMin { get; set; }
    public double? KuehlwasserMax { get; set; }

    public double? Hilfsstrom { get; set; }
    public double? Anfahrverlust { get; set; }
    public int? Mindestlaufzeit { get; set; }

    public int? HerkunftIndex { get; set; }
    public double? Guete { get; set; }

    public double? KennlinieA { get; set; }
    public double? KennlinieE { get; set; }
    public double? KennlinieSE { get; set; }
    public double? KennlinieRE { get; set; }
    public double? KennlinieSG { get; set; }
    public double? KennlinieRG { get; set; }
    public double? BrennerWirkungsgrad { get; set; }

    /// <summary>
    /// True only when all six Kennlinie values are set, and zero counts as set. Guete and
    /// BrennerWirkungsgrad are not part of this check.
    /// </summary>
    public bool ParameterGepflegt =>
        KennlinieA is not null && KennlinieE is not null && KennlinieSE is not null
        && KennlinieRE is not null && KennlinieSG is not null && KennlinieRG is not null;

    /// <summary>
    /// Change detection for the dialog. Two nulls are equal, and one null against a value is
    /// unequal. Guete and the six Kennlinie parameters are compared as well.
    /// </summary>
    public static bool Gleich(KaeltemaschineSorptionDaten? a, KaeltemaschineSorptionDaten? b)
    {
        if (a is null || b is null)
        {
            // Example: (null, null) gives true, and (null, x) gives false.
            return a is null && b is null;
        }
        // Nullable comparisons are lifted: null against null is equal, null against 2.5 is
        // unequal, and NaN is unequal even to itself. The count check comes here so that the index
        // access below cannot run past the shorter list.
        if (a.BauartIndex != b.BauartIndex || a.MediumIndex != b.MediumIndex
            || a.NennZeta != b.NennZeta || a.NennAntrieb != b.NennAntrieb
            || a.NennAntriebSpreizung != b.NennAntriebSpreizung || a.NennKuehlwasser != b.NennKuehlwasser
            || a.NennKuehlwasserSpreizung != b.NennKuehlwasserSpreizung
            || a.NennKaltwasser != b.NennKaltwasser || a.NennKaltwasserSpreizung != b.NennKaltwasserSpreizung
            || a.AntriebMin != b.AntriebMin || a.AntriebMax != b.AntriebMax
            || a.KuehlwasserMin != b.KuehlwasserMin || a.KuehlwasserMax != b.KuehlwasserMax
            || a.Hilfsstrom != b.Hilfsstrom || a.Anfahrverlust != b.Anfahrverlust
            || a.Mindestlaufzeit != b.Mindestlaufzeit || a.HerkunftIndex != b.HerkunftIndex
            || a.Guete != b.Guete || a.KennlinieA != b.KennlinieA || a.KennlinieE != b.KennlinieE
            || a.KennlinieSE != b.KennlinieSE || a.KennlinieRE != b.KennlinieRE
            || a.KennlinieSG != b.KennlinieSG || a.KennlinieRG != b.KennlinieRG
            || a.BrennerWirkungsgrad != b.BrennerWirkungsgrad || a.Punkte.Count != b.Punkte.Count)
        {
            return false;
        }
        // Points are matched by position, so the same points in a different order make the
        // instances unequal.
        return !a.Punkte.Where((p, i) => !p.Gleich(b.Punkte[i])).Any();
    }

    public KaeltemaschineSorptionDaten Kopie()
    {
        // MemberwiseClone copies every scalar value but shares the list reference, which is why
        // the next line replaces the list with copied points.
        KaeltemaschineSorptionDaten kopie = (KaeltemaschineSorptionDaten)MemberwiseClone();
        kopie.Punkte = [.. Punkte.Select(p => p.Kopie())];
        return kopie;
    }
}

public sealed class SorptionPunktDaten
{
    public double? Antrieb { get; set; }
    public double? Kuehlwasser { get; set; }
    public double? Kaltwasser { get; set; }
    public double? Kaelte { get; set; }
    public double? Antriebswaerme { get; set; }

    public SorptionPunktDaten Kopie()
    {
        // Every member is a nullable double, so this shallow copy is already independent of the
        // source.
        return (SorptionPunktDaten)MemberwiseClone();
    }

    public bool Gleich(SorptionPunktDaten b)
    {
        // Uses the same lifted equality as the container comparison. b has to be non-null.
        return Antrieb == b.Antrieb && Kuehlwasser == b.Kuehlwasser && Kaltwasser == b.Kaltwasser
            && Kaelte == b.Kaelte && Antriebswaerme == b.Antriebswaerme;
    }
}
