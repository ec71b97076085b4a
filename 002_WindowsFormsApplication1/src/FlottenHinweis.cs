namespace WindowsFormsApplication1;

/// <summary>Befund je Kurvenpunkt: Punktnummer = Kurvenposition, Text = Meldung.</summary>
public sealed class FlottenKurvenbefund
{
    public int Punktnummer { get; set; }
    public string Text { get; set; } = "";
}

/// <summary>Ein Flottenhinweis: Kennung des Hinweises, Stufe für die Verteilung
/// über Meldung/Hinweis, Text der Hinweis selbst.</summary>
public sealed class FlottenHinweis
{
    public FlottenHinweisKennung Kennung { get; set; }
    public FlottenHinweisStufe Stufe { get; set; }
    public string Text { get; set; } = "";
}

/// <summary>Rückschreibeentscheid des selbstkonsistenten Spitzenziels. Die Herkunft
/// mit ihren zwei Fällen ist die festgelegte Fallunterscheidung.</summary>
public sealed class FlottenPeakZielVorschlag
{
    public double PeakZielKw { get; set; }
    public double ReferenzspitzeKw { get; set; }
    public double TagesminimumMaxKw { get; set; }
    public double SummeEntladeleistungKw { get; set; }
    public bool AusReihe { get; set; }

    public string Herleitung { get; set; } = "";

    /// <summary>
    /// Herkunft is never stored. It follows AusReihe alone, with true giving Lastgang and false
    /// giving Rueckfall, so set AusReihe to change it.
    /// </summary>
    public FlottenPeakZielHerkunft Herkunft => AusReihe
        ? FlottenPeakZielHerkunft.Lastgang
        : FlottenPeakZielHerkunft.Rueckfall;
}

/// <summary>Fortschritt des Iterationslaufs.</summary>
public sealed class FlottenPeakZielFortschritt
{
    public int Lauf { get; set; }
    public int HoechsteLaeufe { get; set; }
    public double PeakZielKw { get; set; }
    public double ErreichteSpitzeKw { get; set; }
}

public sealed class FlottenPeakZielErgebnis
{
    public double PeakZielKw { get; set; }
    public double VerbleibendeSpitzeKw { get; set; }
    public double ReferenzspitzeKw { get; set; }
    public double GrundlastKw { get; set; }
    public int Laeufe { get; set; }
    public bool Konvergiert { get; set; }
    public string Herleitung { get; set; } = "";
}
