using System;
using System.Collections.Generic;

namespace EPOS.UI.Dialoge.Simulation;

/// <summary>
/// Die Lesewege und Prüfungen der Pufferspeicher-Eigenschaften eines Projekts: Ladereihenfolge,
/// Verbund, Kapazität, Entladeposition, Klassenset und Temperaturen. Jeder Weg liest gegen den
/// laufenden Projektkontext; die Wege ohne Fragezeichen muss der Anbieter belegen.
/// </summary>
public sealed class PufferSpProjektDienste
{
    /// <summary>Der Bestand eines Puffers; <c>null</c> ohne Puffer.</summary>
    public required Func<int, PspPufferstand?> PufferLesen { get; init; }

    /// <summary>Die Stellen, die auf den Puffer verweisen.</summary>
    public required Func<int, IReadOnlyList<string>> Referenzen { get; init; }

    /// <summary>Das Klassenset als Anzeigetext (Heizung, Brauchwasser, Prozess).</summary>
    public required Func<bool, bool, bool, string> KlassenSetAnzeige { get; init; }

    /// <summary>Die Lader des Puffers in ihrer Reihenfolge.</summary>
    public required Func<int, IReadOnlyList<PspLadezeile>> Ladereihenfolge { get; init; }

    /// <summary>Die Ladung über den Leitspeicher eines Verbunds; <c>null</c> ohne Verbund.</summary>
    public Func<int, PspVerbundladung?>? Verbundladung { get; init; }

    /// <summary>Der Text der automatischen Ladung.</summary>
    public required Func<int, string> Automatiktext { get; init; }

    /// <summary>Die Entladeposition zum Klassenset.</summary>
    public required Func<int, bool, bool, bool, string> Entladeposition { get; init; }

    /// <summary>Warum der Puffer im Verbund nicht mitgerechnet wird; leer, wenn er zählt.</summary>
    public Func<int, string?>? NichtMitgerechnet { get; init; }

    /// <summary>Die Kapazität im Verbund (Puffer, Volumen) in kWh; <c>null</c> ohne Verbund.</summary>
    public Func<int, int, double?>? KapazitaetImVerbund { get; init; }

    /// <summary>Die Kapazität aus Volumen in l und Spreizung in K, in kWh.</summary>
    public required Func<int, int, double> Kapazitaet { get; init; }

    /// <summary>Der Text der Nachrangautomatik zu Puffer und Ausschaltschwelle.</summary>
    public Func<int, double, string>? NachrangAutomatik { get; init; }

    /// <summary>Ist der Puffer Leitspeicher eines Verbunds?</summary>
    public required Func<int, bool> IstLeitspeicher { get; init; }

    /// <summary>Prüft die Eingaben gegen den Verbund; leer, wenn sie passen.</summary>
    public Func<int, PspEingaben, string?>? VerbundPruefen { get; init; }

    /// <summary>Prüft Vor- und Rücklauf als Text; leer, wenn sie passen.</summary>
    public required Func<string, string, string?> TemperaturenPruefen { get; init; }

    /// <summary>Die Zeile des Sorptionsantriebs, den der Puffer speist; <c>null</c> ohne.</summary>
    public Func<int, string?>? Sorptionsantrieb { get; init; }

    /// <summary>Vor- und Rücklauf, die das System einem neuen Puffer vorgibt; ohne Vorgabe beide leer.</summary>
    public Func<(int? Vorlauf, int? Ruecklauf)> Systemvorgaben { get; init; } = () => (null, null);

    /// <summary>Der Hinweis, dass Eingaben des Puffers (Gerät-Id, 0 für neue Zeilen) beim Übernehmen geklemmt werden; leer ohne.</summary>
    public Func<int, PspEingaben, string?> Klemmhinweis { get; init; } = (_, _) => null;
}
