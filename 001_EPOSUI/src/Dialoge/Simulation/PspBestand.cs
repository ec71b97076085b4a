using System.Collections.Generic;
namespace EPOS.UI.Dialoge.Simulation;

/// <summary>
/// Die Schichtdaten eines Pufferspeichers: Schichtzahl, Geometrie, Entnahmehöhen
/// (Anteile 0 bis 1), Lade- und Entladeleistung [kW] (0 = keine Grenze), Bereitschaftsweg,
/// Aufstellraum [°C], Schichtanteile und das Frischwassermodul mit seiner Grädigkeit [K].
/// </summary>
public sealed record PspSchichtdaten(
    int Schichten,
    double? Hoehe,
    double? LambdaEff,
    double? TNutzBW,
    double? EntnahmeHeizung,
    double? EntnahmeBW,
    double? EntnahmeProzess,
    double LadeleistungMax,
    double EntladeleistungMax,
    string? BereitschaftWeg,
    double? AufstellraumC,
    string? SchichtAnteile,
    bool Frischwassermodul,
    double? FwmGraedigkeitK);

/// <summary>
/// Der gespeicherte Bestand eines Pufferspeichers im Projekt, wie ihn
/// <see cref="PufferSpProjektDienste.PufferLesen"/> liefert. Unbesetzte Temperaturen stehen als 0.
/// </summary>
public sealed record PspPufferstand
{
    /// <summary>Id des Puffers im Projekt.</summary>
    public int Id { get; init; }

    /// <summary>Bezeichnung des Puffers.</summary>
    public string Bezeichner { get; init; } = "";

    /// <summary>Der Katalogsatz, aus dem der Puffer stammt; <c>null</c> ohne Herkunft.</summary>
    public string? Katalogherkunft { get; init; }

    /// <summary>Trinkwasserangaben; <c>null</c>, wenn der Puffer kein Trinkwasserspeicher ist.</summary>
    public PspTrinkwasser? Trinkwasser { get; init; }

    /// <summary>Gesamtvolumen [l].</summary>
    public int Gesamtvolumen { get; init; }

    /// <summary>Bereitschaftsverluste.</summary>
    public double Bereitschaftsverluste { get; init; }

    /// <summary>Nutzung für Heizung.</summary>
    public bool Heizung { get; init; }

    /// <summary>Nutzung für Brauchwasser.</summary>
    public bool Brauchwasser { get; init; }

    /// <summary>Nutzung für Prozesswärme.</summary>
    public bool Prozess { get; init; }

    /// <summary>Nutzung als Kältespeicher.</summary>
    public bool Kaelte { get; init; }

    /// <summary>Vorlauftemperatur [°C]; 0 = nicht besetzt.</summary>
    public int Vorlauf { get; init; }

    /// <summary>Rücklauftemperatur [°C]; 0 = nicht besetzt.</summary>
    public int Ruecklauf { get; init; }

    /// <summary>Einschaltschwelle.</summary>
    public double SchwelleEin { get; init; }

    /// <summary>Ausschaltschwelle.</summary>
    public double SchwelleAus { get; init; }

    /// <summary>Ausschaltschwelle der nachrangigen Erzeuger; <c>null</c> ohne eigene.</summary>
    public double? SchwelleAusNachrang { get; init; }

    /// <summary>Reserveschwelle.</summary>
    public double SchwelleReserve { get; init; }

    /// <summary>Entladepriorität.</summary>
    public int Entladeprio { get; init; }

    /// <summary>Die Schichtdaten.</summary>
    public PspSchichtdaten Schicht { get; init; } = new(1, null, null, null, null, null, null, 0, 0, null, null, null, false, null);
}
