using System;
using System.Collections.Generic;

namespace EPOS.UI.Seiten.Berichte;

/// <summary>
/// Der Stand, auf dem die Seite arbeitet: welche Ausgabe, welches Szenario,
/// welche Varianten gewählt sind, welche Bausteine drucken.
/// </summary>
public sealed class BerichtStand
{
    /// <summary>Die Kennung des Valeri-Szenarios.</summary>
    public const int SZENARIO_VALERI = 3;

    /// <summary>
    /// Together with SzenarioId, this is the context that the lists below belong to.
    /// </summary>
    public int AusgabeId { get; set; }

    public int SzenarioId { get; set; }

    /// <summary>Alle Varianten des Szenarios.</summary>
    public IReadOnlyList<VarianteZeile> Varianten { get; set; } = Array.Empty<VarianteZeile>();

    /// <summary>
    /// Ids of the chosen variants, kept apart from Varianten, which lists all of them.
    /// </summary>
    public IReadOnlyList<int> GewaehlteVarianten { get; set; } = Array.Empty<int>();

    /// <summary>Alle druckbaren Bausteine.</summary>
    public IReadOnlyList<BausteinZeile> Bausteine { get; set; } = Array.Empty<BausteinZeile>();

    /// <summary>Die Schlüssel der wirklich zu druckenden Bausteine.</summary>
    public IReadOnlyList<string> AktiveBausteine { get; set; } = Array.Empty<string>();

    /// <summary>
    /// Empty until a folder is set.
    /// </summary>
    public string Zielordner { get; set; } = "";

    /// <summary>
    /// Id and display name of each scenario offered for selection.
    /// </summary>
    public IReadOnlyList<(int Id, string Name)> Szenarien { get; set; } = Array.Empty<(int Id, string Name)>();
}

/// <summary>
/// Die Vorbelegung der Berichtsseite: mit oder ohne Wirtschaftlichkeit,
/// die Varianten und das Szenario.
/// </summary>
public sealed record BerichtVorbelegung(
    bool MitWirtschaftlichkeit,
    IReadOnlyList<int> Varianten,
    int SzenarioId,
    string SzenarioText);

/// <summary>Eine Zeile in der Auswahl der Varianten.</summary>
public sealed class VarianteZeile
{
    public int IdProjekt { get; set; }

    public bool IstStamm { get; set; }

    public bool Auffaellig { get; set; }

    public bool Veraltet { get; set; }

    public string Art { get; set; } = "";

    public string Bezeichner { get; set; } = "";

    public string Projektname { get; set; } = "";

    public string SimStand { get; set; } = "";

    public string Speicher { get; set; } = "";

    public string SimZeitpunkt { get; set; } = "";
}

/// <summary>Eine Zeile in der Bausteinliste.</summary>
public sealed class BausteinZeile
{
    public string Schluessel { get; set; } = "";

    public string Titel { get; set; } = "";

    public bool InExcel { get; set; }
}
