namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die berechneten Kennwerte eines Aufbaus nach DIN EN ISO 6946 und DIN EN ISO 13786:
/// Wärmeübergangs- und Durchlasswiderstände, U-Wert, flächenbezogene Wärmekapazität und die
/// Werte der Bezugsperiode. Ohne Ergebnis bleibt <see cref="U_WM2K"/> null und <see cref="Grund"/>
/// nennt, was fehlt.
/// </summary>
public sealed record AufbauKennwerteDaten
{
    /// <summary>Kennwerte ohne Rechnung.</summary>
    public static readonly AufbauKennwerteDaten Leer = new();

    /// <summary>Innerer Wärmeübergangswiderstand in m²K/W.</summary>
    public double RSi_M2KW { get; init; }
    /// <summary>Äußerer Wärmeübergangswiderstand in m²K/W.</summary>
    public double RSe_M2KW { get; init; }
    /// <summary>Wärmedurchlasswiderstand je Schicht in m²K/W; null, wo eine Schicht offen ist.</summary>
    public IReadOnlyList<double?> RJeSchicht_M2KW { get; init; } = [];
    /// <summary>Summe der Wärmedurchlasswiderstände der Schichten in m²K/W.</summary>
    public double? R_M2KW { get; init; }
    /// <summary>Wärmedurchgangswiderstand in m²K/W (bei inhomogenen Ebenen der Mittelwert).</summary>
    public double? RT_M2KW { get; init; }
    /// <summary>Oberer Grenzwert des Wärmedurchgangswiderstands bei inhomogenen Ebenen.</summary>
    public double? RT_Oben_M2KW { get; init; }
    /// <summary>Unterer Grenzwert des Wärmedurchgangswiderstands bei inhomogenen Ebenen.</summary>
    public double? RT_Unten_M2KW { get; init; }
    /// <summary>Relative Fehlerschranke des Mittelwerts als Bruch.</summary>
    public double? Fehlerschranke { get; init; }
    /// <summary>U-Wert in W/(m²K); null ohne Ergebnis.</summary>
    public double? U_WM2K { get; init; }
    /// <summary>Flächenbezogene Wärmekapazität in kJ/(m²K).</summary>
    public double? Kapazitaet_KJM2K { get; init; }
    /// <summary>Wirksame Wärmekapazität in der Bezugsperiode in kJ/(m²K).</summary>
    public double? KapazitaetWirksam_KJM2K { get; init; }
    /// <summary>Bezugsperiode in Tagen.</summary>
    public double? Bezugsperiode_D { get; init; }
    /// <summary>Relativer Widerstand der raumseitigen Schicht in der Bezugsperiode.</summary>
    public double? R1Rel { get; init; }
    /// <summary>Relative Kapazität der raumseitigen Schicht in der Bezugsperiode.</summary>
    public double? C1Rel { get; init; }
    /// <summary>Die Neigung, mit der die Übergangswiderstände bestimmt sind, in Grad.</summary>
    public double NeigungGrad { get; init; }
    /// <summary>Warum kein U-Wert vorliegt; leer mit Ergebnis.</summary>
    public string Grund { get; init; } = "";
    /// <summary>Warum die Bezugsperiode offen ist.</summary>
    public string PeriodeGrund { get; init; } = "";
    /// <summary>Ein Hinweis zur Rechnung.</summary>
    public string Hinweis { get; init; } = "";
    /// <summary>Warum der Aufbau zur Rechnung ungeeignet ist; leer, wo er taugt.</summary>
    public string UngeeignetGrund { get; init; } = "";
    /// <summary>Der Nachweis des Mindestwärmeschutzes.</summary>
    public MindestwaermeschutzDaten Mindestwaermeschutz { get; init; } = new();
}
