using EPOS.UI.Bausteine;
using WindowsFormsApplication1;

namespace EPOS.UI.Seiten.Simulation;

/// <summary>
/// Eine Gruppe von Kachelbausteinen auf der Konfigseite: eine Kachel pro
/// Erzeuger.
/// </summary>
public sealed class KachelGruppe
{
    /// <summary>
    /// Heading of the group. LeerText stands in while no generator of the area is stored.
    /// </summary>
    public string Titel = "";

    /// <summary>Die Kacheln der Gruppe.</summary>
    public IReadOnlyList<ErzeugerZeile> Zeilen = [];

    /// <summary>Der Platzhalter, solange kein Erzeuger des Bereichs hinterlegt ist.</summary>
    public string LeerText = "";

    /// <summary>Je Art ein Einstieg in die Projektanlagen der Quellenwahl.</summary>
    public IReadOnlyList<AnlagenEinstieg> Anlagen = [];
}

/// <summary>
/// Ein Einstieg in die Projektanlagen des Projekts: <see cref="Art"/> ist die
/// Art der Anlage, <see cref="Name"/> der angezeigte Name der Zeile.
/// </summary>
public sealed record AnlagenEinstieg(string Art, string Name);

/// <summary>
/// Der Datenrahmen der Konfigseite: die Erzeuger-Kacheln der Gruppen, die
/// Speicher sowie die Sperre, wenn das Projekt einer anderen Sitzung gehoert.
/// </summary>
public sealed class SimulationKonfigDaten
{
    /// <summary>
    /// All lists and strings start empty rather than null, so the page can bind every field before
    /// any data is filled in.
    /// </summary>
    public int IdProjekt;

    public bool Gesperrt;

    /// <summary>Der Grund der Sperre.</summary>
    public string Sperrgrund = "";

    /// <summary>Die Gruppen der Erzeuger-Kacheln.</summary>
    public IReadOnlyList<KachelGruppe> Gruppen = [];

    public IReadOnlyList<SpeicherKachelDaten> Speicher = [];

    public string SpeicherLeerText = "";

    /// <summary>Der Stand des Stromspeichers.</summary>
    public StromspeicherStand Stromspeicherstand = new();

    /// <summary>
    /// BoosterDavor defaults to true, so the booster comes before the buffer unless the order is
    /// set otherwise.
    /// </summary>
    public bool BoosterSichtbar;

    /// <summary>Die Reihenfolge von Booster und Puffer.</summary>
    public bool BoosterDavor = true;

    /// <summary>
    /// Initialised so the cooling section and the building block are never null.
    /// </summary>
    public KaeltebereichDaten Kaeltebereich = new();

    /// <summary>Der Gebaeudeblock mit seinen Zeilen.</summary>
    public GebaeudeKonfigBlock Gebaeude = new();

    /// <summary>Die Zeile Kurzuebersicht der Klimaanlage.</summary>
    public string Klimazeile = "";

    /// <summary>Der Hinweis, wenn die Projektanlagen einer anderen Sitzung gehoeren.</summary>
    public string AnlagenSperrgrund = "";

    public bool PvGewaehlt;

    public bool KaskadeGepflegt;
}

/// <summary>
/// Der Gebaeudeblock der Konfigseite: je Gebaeude eine Zeile mit Zonen,
/// Nutzfläche, Rechenweg und Uebergabe.
/// </summary>
public sealed class GebaeudeKonfigBlock
{
    public IReadOnlyList<GebaeudeKonfigZeile> Zeilen = [];

    /// <summary>Die Kurzzeile ueber dem Block.</summary>
    public string Kurzzeile = "";

    public string Zaehler = "";

    /// <summary>Warum die Auswahl gesperrt ist, sonst leer.</summary>
    public string AuswahlSperrgrund = "";

    /// <summary>Warum das Dialogfenster geschlossen bleibt, sonst leer.</summary>
    public string DialogSperrgrund = "";
}

/// <summary>
/// One row per building. Zones, area and transfer are held as display strings, so no number
/// formatting happens here.
/// </summary>
public sealed class GebaeudeKonfigZeile
{
    public int IdZ;

    public string Name = "";

    public string Zonen = "";

    public string Nutzflaeche = "";

    public string Rechenweg = "";

    public string Uebergabe = "";

    public string Stand = "";

    /// <summary>Die Marke hinter der Übergabegröße; leer, wenn keine gilt.</summary>
    public string UebergabeMarke = "";

    public string Kuehlung = "";

    public bool KuehlungAktiv;

    /// <summary><c>true</c>, wenn die Zeile eine Projektkopie hat.</summary>
    public bool HatProjektkopie;
}

/// <summary>
/// Der Stand des Stromspeichers mit den Grenzen zum Netz.
/// </summary>
public sealed class StromspeicherStand
{
    /// <summary>Gibt es einen Stromspeicher im Projekt?</summary>
    public bool Vorhanden;

    /// <summary>Die Zeile zum Stand der Flotte.</summary>
    public string Standzeile = "";

    /// <summary>
    /// The grid limits below are nullable, so an unset limit stays distinct from a limit of zero
    /// kW.
    /// </summary>
    public bool FlotteSteht;

    /// <summary>Die Grenze des Netzbezugs in kW.</summary>
    public System.Nullable<double> NetzbezugGrenzeKw;

    /// <summary>Die Grenze der Einspeisung in kW.</summary>
    public System.Nullable<double> EinspeisegrenzeKw;

    /// <summary>Der Platzhalter ohne Stromspeicher.</summary>
    public string LeerText = "";
}
