namespace WindowsFormsApplication1;

/// <summary>
/// Beleg der Kennzahl-N-Herleitung (Appendix J.3.2.2.2) aus
/// <see cref="Din4708Ergebnis"/> fuer eine Einheitswohnung.
/// </summary>
internal sealed record Din4708Herleitung
{
    /// <summary>Kennzahl N der Einheitswohnung.</summary>
    public double KennzahlN { get; init; }

    /// <summary>Personenanzahl np der Einheitswohnung.</summary>
    public double Personen { get; init; }

    /// <summary>Anzahl Wohneinheiten.</summary>
    public double Wohneinheiten { get; init; }

    /// <summary>Pb aus dem Ergebnis.</summary>
    public double Pb { get; init; }

    /// <summary>True, wenn das Ergebnis Tabellenzeilen enthaelt.</summary>
    public bool MitWohnungstabelle { get; init; }

    /// <summary>
    /// Herleitung aus einem gueltigen Ergebnis
    /// (nur Einheitswohnung): fehlt N oder Pb → null.
    /// </summary>
    internal static Din4708Herleitung? Aus(Din4708Ergebnis d)
    {
        // Any missing precondition yields null instead of a partial record: the result must be
        // valid, describe a standard apartment, and carry both N and Pb, so every field of the
        // record is always set from real values.
        if (d is null || !d.Gueltig || !d.Einheitswohnung ||
            d.KennzahlN is null || d.Pb is null) return null;
        // Personen and Wohneinheiten are copied without a null check, because only N and Pb are
        // nullable here.
        return new Din4708Herleitung
        {
            KennzahlN = d.KennzahlN.Value,
            Personen = d.EinheitPersonen,
            Wohneinheiten = d.EinheitWohneinheiten,
            Pb = d.Pb.Value,
            MitWohnungstabelle = d.Zeilen.Count > 0
        };
    }
}
