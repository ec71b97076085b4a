using System;
using System.Collections.Generic;

namespace EPOS.UI.Dialoge.Simulation;

/// <summary>
/// Die Lese-, Prüf- und Schreibwege des Wärmesenkenblatts einer Anlage: ihre Senkenzeilen, die
/// Pufferspeicher des Projekts, der Parallelverbund am Leitspeicher und das Schreiben der Liste.
/// Die Wege ohne Fragezeichen muss der Anbieter belegen.
/// </summary>
public sealed class WaermesenkeDienste
{
    /// <summary>Das Ergebnis der Prüfung vor dem Schreiben.</summary>
    /// <param name="Ok">Darf geschrieben werden?</param>
    /// <param name="Fehler">Der Grund, wenn nicht.</param>
    /// <param name="Warnung">Ein Hinweis, der das Schreiben nicht sperrt.</param>
    /// <param name="AbsprungPufferVerwaltung">Fehlt ein Speicher, den die Pufferverwaltung anlegen kann?</param>
    public sealed record Pruefung(bool Ok, string? Fehler = null, string? Warnung = null,
        bool AbsprungPufferVerwaltung = false);

    /// <summary>Die gespeicherten Senkenzeilen der Anlage, nach Rang.</summary>
    public required Func<IReadOnlyList<SenkenzeileDaten>> Zeilen { get; init; }

    /// <summary>Die wählbaren Pufferspeicher des Projekts.</summary>
    public required Func<IReadOnlyList<SenkenPuffer>> Puffer { get; init; }

    /// <summary>Die Verbundkandidaten zum Ziel auf Rang 1.</summary>
    public required Func<string, IReadOnlyList<SenkenPuffer>> VerbundKandidaten { get; init; }

    /// <summary>Die Verbundkandidaten unter einem Leitspeicher; ohne diesen Weg gilt das Ziel.</summary>
    public Func<int, IReadOnlyList<SenkenPuffer>>? VerbundKandidatenLeit { get; init; }

    /// <summary>Die Kapazität des Verbunds aus Leitspeicher und Mitgliedern in kWh.</summary>
    public required Func<int, IReadOnlyList<int>, double> VerbundKapazitaet { get; init; }

    /// <summary>Die Verbundsumme zu Ziel, Leitspeicher und Mitgliedern; <c>null</c> ohne Anzeige.</summary>
    public Func<string, int, IReadOnlyList<int>, SenkenVerbundsumme?>? Verbundanzeige { get; init; }

    /// <summary>Die Rangzeile einer Pufferzeile; <c>true</c>, wenn sie unter Rang 1 steht.</summary>
    public required Func<SenkenzeileDaten, bool, string> Position { get; init; }

    /// <summary>Der Name eines Pufferspeichers; leer, wenn er unbekannt ist.</summary>
    public required Func<int, string?> PufferName { get; init; }

    /// <summary>Der Anzeigetext eines Ziels.</summary>
    public required Func<string, string?> ZielAnzeige { get; init; }

    /// <summary>Die Rückfrage zu einer Senke am Leitspeicher mit fremdem Ziel; <c>null</c> ohne Frage.</summary>
    public Func<IReadOnlyList<SenkenzeileDaten>, IReadOnlyList<int>, SenkenLeitZielFrage?>? LeitZielFrage { get; init; }

    /// <summary>Der harte Befund, der das Schreiben sperrt; <c>null</c> ohne Befund.</summary>
    public required Func<IReadOnlyList<SenkenzeileDaten>, IReadOnlyList<int>, string?> HarterBefund { get; init; }

    /// <summary>Prüft Liste und Verbund vor dem Schreiben.</summary>
    public required Func<IReadOnlyList<SenkenzeileDaten>, IReadOnlyList<int>, Pruefung> Pruefen { get; init; }

    /// <summary>Schreibt Liste und Verbund; <c>true</c>, wenn sich etwas geändert hat.</summary>
    public required Func<IReadOnlyList<SenkenzeileDaten>, IReadOnlyList<int>, bool> Schreiben { get; init; }

    /// <summary>Die weichen Befunde der Liste, die nicht sperren.</summary>
    public required Func<IReadOnlyList<SenkenzeileDaten>, IReadOnlyList<string>> WeicheBefunde { get; init; }
}
