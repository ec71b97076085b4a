namespace WindowsFormsApplication1;

/// <summary>
/// Ergebnis der Bedarfskennzahl N nach DIN 4708-2 aus einer Wohnungstabelle: je Zeile Anzahl
/// der Wohnungen, Personen je Wohnung und Zapfstellenbedarf wv [Wh] je Wohnung. N ist der
/// Bedarf aller Wohnungen bezogen auf den Bedarf der Einheitswohnung (3,5 Personen, 5820 Wh).
/// </summary>
internal sealed record Din4708Ergebnis
{
    /// <summary>Personen der Einheitswohnung.</summary>
    internal const double EINHEIT_PERSONEN = 3.5;

    /// <summary>Zapfstellenbedarf der Einheitswohnung [Wh] (Badewanne 140 l).</summary>
    internal const double EINHEIT_WV_WH = 5820.0;

    /// <summary>Die Rechnung hatte verwertbare Zeilen.</summary>
    public bool Gueltig { get; init; }

    /// <summary>Alle Wohnungen entsprechen der Einheitswohnung.</summary>
    public bool Einheitswohnung { get; init; }

    /// <summary>Bedarfskennzahl N; null ohne gültige Zeilen.</summary>
    public double? KennzahlN { get; init; }

    /// <summary>Leistungskennzahl Pb; null, solange sie nicht angegeben ist.</summary>
    public double? Pb { get; init; }

    /// <summary>Personenzahl np der Einheitswohnung.</summary>
    public double EinheitPersonen { get; init; } = EINHEIT_PERSONEN;

    /// <summary>Anzahl Wohneinheiten über alle Zeilen.</summary>
    public double EinheitWohneinheiten { get; init; }

    /// <summary>Die Zeilen der Wohnungstabelle.</summary>
    public IReadOnlyList<Din4708Wohnungszeile> Zeilen { get; init; } = Array.Empty<Din4708Wohnungszeile>();

    /// <summary>
    /// N = Σ(n · p · wv) / (3,5 · 5820 Wh). Zeilen ohne Wohnungen, Personen oder Bedarf zählen
    /// nicht; ohne verwertbare Zeile ist das Ergebnis ungültig.
    /// </summary>
    internal static Din4708Ergebnis Aus(IReadOnlyList<Din4708Wohnungszeile> zeilen, double? pb)
    {
        var gueltige = zeilen.Where(z => z.Anzahl > 0 && z.Personen > 0 && z.WvWh > 0).ToList();
        if (gueltige.Count == 0)
        {
            return new Din4708Ergebnis { Zeilen = zeilen, Pb = pb };
        }
        double summe = gueltige.Sum(z => z.Anzahl * z.Personen * z.WvWh);
        return new Din4708Ergebnis
        {
            Gueltig = true,
            Einheitswohnung = gueltige.All(z => z.Personen == EINHEIT_PERSONEN && z.WvWh == EINHEIT_WV_WH),
            KennzahlN = summe / (EINHEIT_PERSONEN * EINHEIT_WV_WH),
            Pb = pb,
            EinheitWohneinheiten = gueltige.Sum(z => z.Anzahl),
            Zeilen = zeilen,
        };
    }
}

/// <summary>Eine Zeile der Wohnungstabelle: Anzahl n, Personen p und Zapfstellenbedarf wv [Wh].</summary>
internal sealed record Din4708Wohnungszeile(double Anzahl, double Personen, double WvWh);
