using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Simulation;

namespace EPOS.UI.Seiten.Simulation;

/// <summary>
/// Die Datenlieferanten und Schreibwege der Simulationskonfiguration: Laden der Seite, die
/// Reihenfolge der Erzeuger, Quellen, Betriebsmodi, Kälte und die Einstiege in die Nachbarmasken.
/// Jeder Weg darf fehlen; die Seite prüft vor jedem Aufruf.
/// </summary>
public sealed class SimulationKonfigDienste
{
    /// <summary>Liest die Konfiguration des Projekts.</summary>
    public Func<int, SimulationKonfigDaten>? Laden { get; init; }

    /// <summary>Sichert den Stand; <c>true</c> nach Erfolg.</summary>
    public Func<bool>? Speichern { get; init; }

    /// <summary>Nimmt den Erzeuger mit dem Datenbankwert in die Reihenfolge auf.</summary>
    public Action<string>? Aufnehmen { get; init; }

    /// <summary>Nimmt den Erzeuger aus der Reihenfolge.</summary>
    public Action<string>? Entfernen { get; init; }

    /// <summary>Verschiebt den Erzeuger um die Richtung (−1 nach vorn, +1 nach hinten).</summary>
    public Action<string, int>? Verschieben { get; init; }

    /// <summary>Belegt einen Stromplatz; ein leerer Wert leert ihn.</summary>
    public Action<int, string>? StromAuswahl { get; init; }

    /// <summary>Übernimmt die automatische Reihenfolge.</summary>
    public Action? AutomatikUebernehmen { get; init; }

    /// <summary>Setzt den Lesepunkt vor (<c>true</c>) oder nach der Quelle; <c>true</c> nach Erfolg.</summary>
    public Func<bool, bool>? LesepunktSchreiben { get; init; }

    /// <summary>Das Anlagenschema des Projekts.</summary>
    public Func<int, SchemaBild?>? SchemaLaden { get; init; }

    /// <summary>Die Gaben des Betriebsmodus einer Anlage.</summary>
    public Func<int, IReadOnlyDictionary<string, object>?>? BetriebsmodusGaben { get; init; }

    /// <summary>Schreibt den Betriebsmodus einer Anlage.</summary>
    public Action<int, string>? BetriebsmodusSchreiben { get; init; }

    /// <summary>Schreibt die Priorität einer Anlage.</summary>
    public Action<int, int>? PrioritaetSchreiben { get; init; }

    /// <summary>Die wählbaren Quellentypen zum Anlagentyp.</summary>
    public Func<int, IReadOnlyList<Quellentyp>>? Quellentypen { get; init; }

    /// <summary>Der gespeicherte Quellentyp einer Anlage.</summary>
    public Func<int, string>? QuelleTyp { get; init; }

    /// <summary>Die konstante Quelltemperatur einer Anlage in °C.</summary>
    public Func<int, double>? QuelleTemperatur { get; init; }

    /// <summary>Schreibt einen einfachen Quellentyp mit seiner Temperatur.</summary>
    public Action<int, string, double>? QuelleEinfachSchreiben { get; init; }

    /// <summary>Wählt eine CSV-Datei als Quelle der Anlage.</summary>
    public Func<int, Task<Rueckmeldung>>? QuelleCsvWaehlen { get; init; }

    /// <summary>Die Gaben der Quelle Pufferspeicher.</summary>
    public Func<int, IReadOnlyDictionary<string, object>?>? QuellePufferGaben { get; init; }

    /// <summary>Schreibt die Quelle Pufferspeicher.</summary>
    public Func<int, QuellePufferspeicherDaten, Rueckmeldung>? QuellePufferSchreiben { get; init; }

    /// <summary>Die Gaben des Quellprofils.</summary>
    public Func<int, IReadOnlyDictionary<string, object>?>? QuellprofilGaben { get; init; }

    /// <summary>Bindet das Quellprofil an die Anlage.</summary>
    public Action<int, int>? QuellprofilSchreiben { get; init; }

    /// <summary>Die Gaben der Quelle Erdreich.</summary>
    public Func<int, IReadOnlyDictionary<string, object>?>? QuelleErdreichGaben { get; init; }

    /// <summary>Schreibt die Quelle Erdreich.</summary>
    public Action<int, QuelleErdreichDaten>? QuelleErdreichSchreiben { get; init; }

    /// <summary>Meldet den abgebrochenen Erdreichdialog.</summary>
    public Action<int>? QuelleErdreichAbgebrochen { get; init; }

    /// <summary>Die Gaben der Wärmesenke einer Anlage.</summary>
    public Func<int, IReadOnlyDictionary<string, object>?>? WaermesenkeGaben { get; init; }

    /// <summary>Übernimmt das Ergebnis des Wärmesenkendialogs; <c>null</c> beim Abbruch.</summary>
    public Func<int, WaermesenkeErgebnis?, Rueckmeldung>? WaermesenkeFertig { get; init; }

    /// <summary>Der Einstieg in die Pufferverwaltung für einen Puffer.</summary>
    public Func<int, PufferverwaltungEinstieg?>? PufferVerwaltungGaben { get; init; }

    /// <summary>Öffnet die Pufferauslegung (0 = neuer Puffer).</summary>
    public Action<int>? PufferAuslegungOeffnen { get; init; }

    /// <summary>Öffnet die Pufferauslegung des Trinkwarmwassers.</summary>
    public Action? PufferAuslegungBrauchwasserOeffnen { get; init; }

    /// <summary>Öffnet die Stromspeicherauslegung.</summary>
    public Action? AuslegungOeffnen { get; init; }

    /// <summary>Öffnet die Klimaregion.</summary>
    public Action? KlimaregionOeffnen { get; init; }

    /// <summary>Verschiebt einen Kälteerzeuger in der Kältefolge; ein Text nennt den Grund der Ablehnung.</summary>
    public Func<int, int, string?>? KaelteVerschieben { get; init; }

    /// <summary>Stellt die Kältefolge auf die Vorgabe zurück; ein Text nennt den Grund der Ablehnung.</summary>
    public Func<string?>? KaelteVorgabefolge { get; init; }

    /// <summary>Die Konfiguration einer Kältemaschinen-Anlage.</summary>
    public Func<int, KaeltemaschineKonfigurationGaben?>? KaeltemaschineKonfigurationLaden { get; init; }

    /// <summary>Sichert die Konfiguration einer Kältemaschinen-Anlage; ein Text nennt den Fehler.</summary>
    public Func<KaeltemaschineAnlageDaten, string?>? KaeltemaschineKonfigurationSpeichern { get; init; }

    /// <summary>Schaltet den Kühlbetrieb einer Wärmepumpe; ein Text nennt den Fehler.</summary>
    public Func<int, bool, string?>? KuehlbetriebWpSchreiben { get; init; }

    /// <summary>
    /// Öffnet die Bearbeitung einer dezentralen Kältezeile (Profil oder Lastgang, Zuordnung); der
    /// Nachzug meldet das Ergebnis, ein Text, warum sie sich nicht öffnen ließ.
    /// </summary>
    public Func<bool, int, Action<string?>, string?>? KaelteDezentralBearbeiten { get; init; }

    /// <summary>Die Gaben des Gebäudedialogs zur Gebäudezuordnung.</summary>
    public Func<int, IReadOnlyDictionary<string, object>?>? GebaeudeDialogGaben { get; init; }

    /// <summary>Öffnet die Gebäudeauswahl; der Nachzug meldet das Ergebnis.</summary>
    public Func<Action<string?>, string?>? GebaeudeAuswahlOeffnen { get; init; }

    /// <summary>Öffnet die Anlagen der Art; der Nachzug meldet das Ergebnis.</summary>
    public Func<string, Action<string?>, string?>? AnlagenOeffnen { get; init; }

    /// <summary>Die Gaben des Trinkwarmwasserblatts.</summary>
    public Func<BrauchwasserBlattGaben?>? BrauchwasserGaben { get; init; }
}
