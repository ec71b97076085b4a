using System.Collections.Generic;

namespace EPOS.UI.Dialoge.Admin;

/// <summary>
/// Das Normteil-Übernahmeangebot am Katalog. Je nach Stand mit
/// Werten, ohne Zahlen (unlesbar) oder gemeldet abgelehnt.
/// </summary>
public sealed class TwwNormteilDaten
{
    /// <summary>Darf übernommen werden.</summary>
    public bool Uebernehmbar { get; init; }
    /// <summary>Wurde in dieser Fassung bereits gemeldet abgelehnt.</summary>
    public bool Abgelehnt { get; init; }
    /// <summary>„leer" | „belegt" (übernehmbar) oder „belegt" | „unlesbar" (nicht übernehmbar).</summary>
    public string Zustand { get; init; } = "";
    /// <summary>Zahl der Standard- und Energiespar-Kennwerte, z. B. „7 + 7".</summary>
    public string Zahlen { get; init; } = "";
    public string Wirkung { get; init; } = "";
    /// <summary>
    /// Defaults to an empty array so the view can enumerate it without a null check.
    /// </summary>
    public IReadOnlyList<string> ProjekteWohnungstabelle { get; init; } = System.Array.Empty<string>();
    public string Folge { get; init; } = "";
    /// <summary>Begründung bei <see cref="Abgelehnt"/>.</summary>
    public string Fehler { get; init; } = "";

    /// <summary>
    /// Shared empty instance used in place of null data; its strings are empty and its project list
    /// has no entries.
    /// </summary>
    public static TwwNormteilDaten Leer { get; } = new();
}

/// <summary>Das Ergebnis eines Durchgangs — mit gemeldetem Fehlschlag, nicht geworfen.</summary>
public sealed record TwwNormteilErgebnisDaten(bool Erfolg, string Fehler,
    IReadOnlyList<string> Bericht, TwwNormteilDaten Stand);

/// <summary>Die Vorgabetexte des Normteil-Angebots.</summary>
public sealed class TwwNormteilTexte
{
    /// <summary>
    /// Unlike the correction texts, these have public setters and can be changed after
    /// construction.
    /// </summary>
    public string Titel { get; set; } = "Normkennwerte des Zapfprofilkatalogs";
    public string Hinweis { get; set; } = "Normkennwerte verfügbar — übernehmen…";
    public string Ansehen { get; set; } = "Ansehen…";
    public string Uebernehmen { get; set; } = "Übernehmen";
    public string Ablehnen { get; set; } = "Nicht übernehmen";
    public string Spaeter { get; set; } = "Später";
    public string ProjekteWohnungstabelle { get; set; } = "Projekte mit Wohnungstabelle:";
    public string Bericht { get; set; } = "Bericht";
}
