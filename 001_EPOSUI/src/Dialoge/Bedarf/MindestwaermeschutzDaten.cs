using System;
using System.Collections.Generic;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Eine einzelne Zeile der Mindestwaermeschutz-Bewertung.
/// </summary>
public sealed record MindestwaermeschutzZeileDaten(
    string Bezeichnung,
    string Wert,
    string Ampel,
    string Fundstelle);

/// <summary>
/// Nachweisdaten fuer Mindestwaermeschutz.
/// </summary>
public sealed record MindestwaermeschutzDaten
{
    /// <summary>
    /// Gesamtampel.
    /// </summary>
    public string Ampel { get; init; } = "";

    /// <summary>
    /// Grundaussage (Kurztext fuer die Ampel-Zeile).
    /// </summary>
    public string Urteil { get; init; } = "";

    /// <summary>
    /// Details - bewusst generisch, damit neue Kriterien ohne
    /// DTO-Aenderung anzeigbar sind.
    /// </summary>
    public IReadOnlyList<MindestwaermeschutzZeileDaten> Zeilen { get; init; }
        = Array.Empty<MindestwaermeschutzZeileDaten>();

    /// <summary>
    /// Optionale Berechnungshinweise.
    /// </summary>
    public IReadOnlyList<string> Hinweise { get; init; }
        = Array.Empty<string>();

    /// <summary>
    /// Temperaturfaktor fRsi.
    /// </summary>
    public string FRsi { get; init; } = "";

    /// <summary>
    /// Ampel fuer fRsi.
    /// </summary>
    public string FRsiAmpel { get; init; } = "";

    /// <summary>
    /// Einzeilige Lesezeile.
    /// </summary>
    public string Lesezeile { get; init; } = "";

    /// <summary>
    /// One shared instance with empty strings and empty lists, created once. Since record equality
    /// compares the lists by reference and Array.Empty returns a cached array, a plain new() equals
    /// Leer, but a result holding a separately built empty list does not. Changed copies come from
    /// with.
    /// </summary>
    public static MindestwaermeschutzDaten Leer { get; } = new();
}

/// <summary>
/// Ergebnis eines Bauteilaufbau-Speicherns.
/// </summary>
public sealed record BauteilaufbauSpeicherErgebnis(
    bool Ok,
    string Meldung,
    int Id);
