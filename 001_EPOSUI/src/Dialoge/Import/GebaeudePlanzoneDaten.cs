namespace EPOS.UI.Dialoge.Import;

/// <summary>Eine geplante Zone im Zonenplan des Gebäudeimports mit ihren Räumen.</summary>
/// <param name="Schluessel">Der Schlüssel der Zone.</param>
/// <param name="Name">Der Name der Zone.</param>
public sealed record GebaeudePlanzoneDaten(string Schluessel, string Name)
{
    /// <summary>Die Räume der Zone.</summary>
    public IReadOnlyList<GebaeudePlanraumDaten> Raumliste { get; init; } = [];

    /// <summary>Die Zahl der Räume der Zone.</summary>
    public int Raeume => Raumliste.Count;

    /// <summary>Die Fläche der Zone in m²: die Summe der Flächen ihrer Räume.</summary>
    public double Flaeche => Raumliste.Sum(r => r.Flaeche);

    /// <summary>Ob die Zone beheizt ist; <c>null</c>, wenn es nicht feststeht.</summary>
    public bool? Beheizt { get; init; }

    /// <summary>Der Schlüssel der Nutzung der Zone.</summary>
    public string Nutzung { get; init; } = "";

    /// <summary>Der Text des Nutzungsprofils; leer ohne Profil.</summary>
    public string Profiltext { get; init; } = "";

    /// <summary>Die Herkunft der Zone; leer ohne Angabe.</summary>
    public string Herkunft { get; init; } = "";

    /// <summary>Die Herkunft als Text; leer ohne Angabe.</summary>
    public string HerkunftText { get; init; } = "";

    /// <summary>Ob die Zone aus der Projektdatei stammt.</summary>
    public bool AusProjektdatei { get; init; }

    /// <summary>Der Schlüssel der Zone in der Gebäudeansicht.</summary>
    public string Ansichtsschluessel { get; init; } = "";

    /// <summary>Der Heizsollwert der Zone in °C; <c>null</c> ohne Wert.</summary>
    public double? Sollwert { get; init; }

    /// <summary>Ob der Sollwert aus der Datei gewählt werden kann.</summary>
    public bool DateisollwertWaehlbar { get; init; }

    /// <summary>Ob der Sollwert aus der Datei gewählt ist.</summary>
    public bool DateisollwertGewaehlt { get; init; }

    /// <summary>Ob die Sollwerte aus der Datei für alle Zonen gelten.</summary>
    public bool DateisollwertAlle { get; init; }

    /// <summary>Woher die Nutzung der Zone stammt; <c>null</c> ohne Herleitung.</summary>
    public GebaeudeZonenherleitungDaten? Herleitung { get; init; }
}
