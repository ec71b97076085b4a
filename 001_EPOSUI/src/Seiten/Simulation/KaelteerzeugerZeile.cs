using EPOS.UI.Bausteine;

namespace EPOS.UI.Seiten.Simulation;

/// <summary>
/// Ein Kälteerzeuger des Kältebereichs in seiner Folge: die Kachel zum Anzeigen, die Anlage und
/// das Gerät als Rohwerte, die Art der Stufe, ob er sich in der Folge verschieben lässt und sein
/// Kühlbetrieb samt dem Grund, der ihn sperrt.
/// </summary>
public sealed class KaelteerzeugerZeile
{
    /// <summary>Beginnt mit einer leeren Kachel, so dass eine Zeile nie ohne ist.</summary>
    public ErzeugerKachelDaten Kachel = new();

    /// <summary>Der Name des Erzeugers, wie ihn seine Kachel als Titel trägt.</summary>
    public string Bezeichner => Kachel.Titel;

    public int IdAnlage;

    /// <summary>Das Gerät der Anlage, dessen Kühlbetrieb geschaltet wird.</summary>
    public int IdGeraet;

    /// <summary>Die Art der Stufe: Kältemaschine oder Wärmepumpe im Kühlbetrieb.</summary>
    public KaelteStufe Art;

    /// <summary>Ob der Erzeuger in der Folge einen Platz nach vorn rücken kann.</summary>
    public bool NachVornMoeglich;

    /// <summary>Ob der Erzeuger in der Folge einen Platz nach hinten rücken kann.</summary>
    public bool NachHintenMoeglich;

    /// <summary>Ob eine Wärmepumpe zugleich in der Wärmekaskade steht.</summary>
    public bool InWaermekaskade;

    /// <summary>Ob der Kühlbetrieb eingeschaltet ist.</summary>
    public bool Kuehlbetrieb;

    /// <summary>Warum sich der Kühlbetrieb nicht einschalten lässt; leer, wenn nichts sperrt.</summary>
    public string Sperrgrund = "";

    /// <summary>Für wie viele Anlagen der Projektkopie die Einstellung gilt.</summary>
    public int AnlagenJeKopie = 1;
}
