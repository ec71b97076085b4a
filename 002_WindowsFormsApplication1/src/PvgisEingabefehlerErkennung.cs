using System;
using System.Text.Json;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1;

/// <summary>Ursache eines PVGIS-Fehlers — bestimmt die angezeigte Meldung.</summary>
public enum PvgisFehlerart
{
    UeberMeer,
    Eingabefehler,
    Abgelehnt,
}

/// <summary>Von PVGIS abgelehnte Eingabe: trägt den aus der Antwort gedeuteten Grund und dessen
/// Einordnung (<see cref="PvgisFehler"/>).</summary>
public sealed class PvgisEingabefehlerException : ArgumentException
{
    /// <summary>Der nutzergerechte Kern des Befundes.</summary>
    public string Grund { get; }

    /// <summary>Einordnung der Ursache, aus dem Grund abgeleitet.</summary>
    public PvgisFehlerart Art { get; }

    /// <summary>Baut den PVGIS-Eingabefehler. Der Grund wird aus der ROHEN Antwort GEDEUTET
    /// (<c>message</c> einer JSON-Antwort, sonst Rohtext).</summary>
    public PvgisEingabefehlerException(string antwort)
        : base(PvgisFehler.GrundAus(antwort))
    {
        // Same derivation as the base message, so Message and Grund always carry identical text.
        Grund = PvgisFehler.GrundAus(antwort);
        // Classified from the trimmed, possibly shortened reason, so "over the sea" past the first
        // 200 characters of a raw reply is not seen.
        Art = PvgisFehler.Einordnen(Grund);
    }
}
