using EPOS.UI.Bausteine;

namespace EPOS.UI.Seiten.Simulation;

/// <summary>
/// Eine Zuordnung von der Gruppen-Seite: Anlage, Typ und DB-Wert bleiben
/// als Rohwert neben dem fertigen Baustein - die Baustein-Form zum Anzeigen,
/// den DB-Wert zum Setzen in der Projektkopie.
/// </summary>
public sealed class ErzeugerZeile
{
    /// <summary>
    /// Starts with an empty tile, so a row is never without one. Per the class summary, DbWert is
    /// the value set in the project copy.
    /// </summary>
    public ErzeugerKachelDaten Kachel = new();

    public int IdAnlage;

    public int IdType;

    /// <summary>Bezeichner zum Anzeigen und zum Speichern der Zeile.</summary>
    public string Bezeichner = "";

    /// <summary>Der DB-Wert der Zeile.</summary>
    public string DbWert = "";

    public bool IstStrom;

    public int StromPlatz;

    public bool Verfuegbar;

    public bool HatAnlage;

    public bool IstWaermepumpe;

    public string WpTypAnzeige = "";

    public bool QuellenwahlMoeglich;

    public bool BauartGebunden;

    /// <summary>Die Prioritaet des Erzeugers in der Reihenfolge der Kaskade.</summary>
    public int Prioritaet;
}
