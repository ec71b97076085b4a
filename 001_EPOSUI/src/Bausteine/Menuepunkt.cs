using WindowsFormsApplication1;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Ein Punkt des Menübands: ein Kopftitel, eine Zeile in einem Klappfenster oder ein Trennstrich.
/// Ein Punkt mit Untereinträgen klappt auf, einer mit Ziel wird gewählt.
/// </summary>
public sealed class Menuepunkt
{
    /// <summary>Der Ressourcenschlüssel des Punkts (MENU_…); zugleich seine Kennung im Band.</summary>
    public string Name { get; init; } = "";

    /// <summary>Die Maske, die der Punkt öffnet; leer bei Kopftiteln und Trennstrichen.</summary>
    public string Ziel { get; init; } = "";

    /// <summary>Das Argument zum Ziel: Reiter der Startseite, Blatt der Berichte, Sprache.</summary>
    public string Argument { get; init; } = "";

    /// <summary>Das Bild aus bilder/menue/ ohne Endung; leer ohne Bild.</summary>
    public string Bild { get; init; } = "";

    /// <summary>Die Tastenkombination, die neben der Zeile steht.</summary>
    public string Kuerzel { get; init; } = "";

    /// <summary>Der Entwicklerbereich, an dessen Freigabe der Punkt hängt; leer ohne.</summary>
    public string Bereich { get; init; } = "";

    /// <summary>Steht der Punkt am rechten Rand des Bands?</summary>
    public bool RechtsBuendig { get; init; }

    /// <summary>Ein Trennstrich statt eines Punkts.</summary>
    public bool Trenner { get; init; }

    /// <summary>Ab welcher Freigabestufe der Punkt erscheint.</summary>
    public Freigabestufe Stufe { get; init; } = Freigabestufe.NurTeile;

    /// <summary>Die Zeilen des Klappfensters.</summary>
    public IReadOnlyList<Menuepunkt> Untereintraege { get; init; } = Array.Empty<Menuepunkt>();

    /// <summary>Öffnet der Punkt ein Klappfenster?</summary>
    public bool Klappt => !Trenner && Untereintraege.Count > 0;

    /// <summary>Der angezeigte Text aus der Ressource in der eingestellten Sprache; fehlt er, der Schlüssel.</summary>
    public string Text
    {
        get
        {
            if (Trenner || Name.Length == 0) return "";
            try
            {
                return WindowsFormsApplication1.MyResource.Resource.ResourceManager.GetString(
                    Name, WindowsFormsApplication1.MyResource.Resource.Culture) ?? Name;
            }
            catch (Exception)
            {
                return Name;
            }
        }
    }

    /// <summary>Ist der Bereich des Punkts gerade nicht freigegeben?</summary>
    public bool Gesperrt => Bereich.Length > 0 && !Bereichsziele.BereichFrei(Bereich);

    /// <summary>Warum der Punkt gesperrt ist; leer, wenn er frei ist.</summary>
    public string Sperrgrund => Gesperrt ? Bereichsziele.Sperrgrund(Bereich) ?? "" : "";

    /// <summary>Ein Trennstrich ab der Stufe.</summary>
    internal static Menuepunkt Strich(Freigabestufe stufe = Freigabestufe.NurTeile) => new() { Trenner = true, Stufe = stufe };

    /// <summary>Derselbe Punkt mit anderen Untereinträgen.</summary>
    internal Menuepunkt MitUntereintraegen(IReadOnlyList<Menuepunkt> untereintraege) => new()
    {
        Name = Name, Ziel = Ziel, Argument = Argument, Bild = Bild, Kuerzel = Kuerzel, Bereich = Bereich,
        RechtsBuendig = RechtsBuendig, Trenner = Trenner, Stufe = Stufe, Untereintraege = untereintraege,
    };
}
