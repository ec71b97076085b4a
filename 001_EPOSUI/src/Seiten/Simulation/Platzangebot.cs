namespace EPOS.UI.Seiten.Simulation;

/// <summary>
/// Eine Anlage des Projekts ohne Platz in der Konfiguration: der Warnhinweis der Übersicht und ob
/// sie sich aufnehmen lässt (sonst mit dem Grund).
/// </summary>
public sealed class Platzangebot
{
    public int IdAnlage;
    /// <summary>Der Hinweistext des Banners.</summary>
    public string Text = "";
    /// <summary>Die Kennung des Banners.</summary>
    public string Kennung = "";
    public bool AufnahmeMoeglich;
    /// <summary>Warum die Anlage nicht aufgenommen werden kann; leer, wenn sie es kann.</summary>
    public string Sperrgrund = "";
}
