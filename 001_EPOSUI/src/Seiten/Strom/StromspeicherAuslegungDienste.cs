using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using EPOS.UI.Seiten.Simulation;
using SpeicherEngine;
using WindowsFormsApplication1;
using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Seiten.Strom;

/// <summary>
/// Die Lese-, Rechen- und Schreibwege der Stromspeicherauslegung: Vorgaben und Eingaben, die
/// Vorprüfung, das Peakziel, die Flottenrechnung, die Projektflotte, der Simulationslauf und die
/// Kataloge der Einheiten. Jeder Weg darf fehlen; die Seite prüft vor jedem Aufruf.
/// </summary>
public sealed class StromspeicherAuslegungDienste
{
    /// <summary>Die Vorgaben der Auslegung des Projekts.</summary>
    public Func<SpeicherOptimierungVorgaben>? Vorgaben { get; init; }

    /// <summary>Sichert die Eingaben als Einstellung des Projekts; ein Text nennt den Fehler.</summary>
    public Func<SpeicherOptimierungEingaben, Task<string>>? EinstellungenSpeichern { get; init; }

    /// <summary>Sichert die Eingaben als benanntes Profil und liefert die neuen Vorgaben.</summary>
    public Func<SpeicherOptimierungEingaben, string, Task<SpeicherOptimierungVorgaben>>? ProfilSpeichern { get; init; }

    /// <summary>Die gründliche Vorprüfung der Eingaben.</summary>
    public Func<SpeicherOptimierungEingaben, IReadOnlyList<FlottenHinweis>>? Vorpruefen { get; init; }

    /// <summary>Die schnelle Vorprüfung während der Eingabe.</summary>
    public Func<SpeicherOptimierungEingaben, IReadOnlyList<FlottenHinweis>>? VorpruefenSchnell { get; init; }

    /// <summary>Der Vorschlag eines Peakziels zu den Eingaben.</summary>
    public Func<SpeicherOptimierungEingaben, FlottenPeakZielVorschlag?>? PeakZielVorschlag { get; init; }

    /// <summary>Bestimmt das Peakziel; meldet den Fortschritt (Anteil, Text).</summary>
    public Func<SpeicherOptimierungEingaben, Action<double?, string>, Task<FlottenPeakZielErgebnis>>? PeakZielBestimmen { get; init; }

    /// <summary>Rechnet die Flotte; meldet den Fortschritt (Anteil, Text).</summary>
    public Func<SpeicherOptimierungEingaben, Action<double?, string>, Task<SpeicherFlottenErgebnis>>? FlotteRechnen { get; init; }

    /// <summary>Startet einen Simulationslauf des Projekts; meldet den Fortschritt.</summary>
    public Func<Action<double?, string>, Task<Rueckmeldung?>>? Simulationslauf { get; init; }

    /// <summary>Gibt es einen Simulationslauf des Projekts?</summary>
    public Func<bool>? LaufVorhanden { get; init; }

    /// <summary>Rechnet das Projekt mit einer Flotte?</summary>
    public Func<bool>? ProjektflotteAktiv { get; init; }

    /// <summary>Setzt die gerechnete Flotte als Projektflotte; ein Text nennt den Fehler.</summary>
    public Func<SpeicherFlottenErgebnis, Task<string>>? ProjektflotteAktivieren { get; init; }

    /// <summary>Nimmt die Projektflotte zurück; ein Text nennt den Fehler.</summary>
    public Func<Task<string>>? ProjektflotteDeaktivieren { get; init; }

    /// <summary>Übernimmt die beste Variante der Auslegung; ein Text nennt den Fehler.</summary>
    public Func<SpeicherFlottenErgebnis, Task<string>>? BesteVarianteUebernehmen { get; init; }

    /// <summary>Übernimmt Kapazität (kWh) und Leistung (kW) der Auslegung in die Speicheranlage.</summary>
    public Func<double, double, Rueckmeldung>? AuslegungUebernehmen { get; init; }

    /// <summary>Schreibt den Leistungspreis (€/kW·a) zurück.</summary>
    public Action<double>? LeistungspreisSchreiben { get; init; }

    /// <summary>Die Einspeisegrenze des Projekts in kW; <c>null</c> ohne Grenze.</summary>
    public Func<double?>? ProjektEinspeisegrenzeKw { get; init; }

    /// <summary>Speichert einen CSV-Text unter einem gewählten Namen.</summary>
    public Func<string, Task<Rueckmeldung>>? Csv { get; init; }

    /// <summary>Lässt eine Datei für den Import der Zeitreihen wählen.</summary>
    public Func<Task<SpeicherImportDatei>>? DateiWaehlen { get; init; }

    /// <summary>Die Vorschau einer Zeitreihe der Eingaben.</summary>
    public Func<SpeicherOptimierungEingaben, SpeicherZeitreihenRolle, SpeicherReihenvorschau>? ZeitreiheVorschau { get; init; }

    /// <summary>Speichert ein Bild als CSV im gewählten Zeitraster.</summary>
    public Func<Zeichenmodell, string, Zeitraster, Task>? CsvSpeichern { get; init; }

    /// <summary>Bricht die Auslegung ab.</summary>
    public Action? Abbrechen { get; init; }

    /// <summary>Die Stromspeicheranlagen des Projekts als Kandidaten der Flotte.</summary>
    public Func<IReadOnlyList<SpeicherFlottenStudieCtrl.FlottenAnlagenkandidat>>? Projektanlagen { get; init; }

    /// <summary>Die Einheit aus einer Projektanlage.</summary>
    public Func<string, FlottenEinheit>? EinheitAusProjektanlage { get; init; }

    /// <summary>Die Zeilen des Stromspeicherkatalogs.</summary>
    public Func<IReadOnlyList<Katalogfilterzeile>>? Katalogzeilen { get; init; }

    /// <summary>Das Filterprofil des Stromspeicherkatalogs.</summary>
    public Katalogfilterprofil? Katalogprofil { get; init; }

    /// <summary>Die Einheit aus einem Katalogeintrag.</summary>
    public Func<int, FlottenEinheit>? EinheitAusKatalog { get; init; }

    /// <summary>Übernimmt Einheiten mit ihren Stückzahlen als Projektanlagen.</summary>
    public Func<IReadOnlyList<FlottenEinheit>, IReadOnlyList<int>, FlottenUebernahmeErgebnis>? EinheitenUebernehmen { get; init; }

    /// <summary>Ist das Projekt schreibgeschützt?</summary>
    public Func<bool>? Schreibgeschuetzt { get; init; }

    /// <summary>Frischt den Gerätebestand der Auslegung auf.</summary>
    public Action<FlottenAuslegungEingang>? GeraetebestandAuffrischen { get; init; }

    /// <summary>Setzt die Farbe einer Farbrolle.</summary>
    public Func<Farbrolle, Farbe, Task>? FarbeSetzen { get; init; }

    /// <summary>Setzt die Farbe einer Farbrolle auf die Vorgabe zurück.</summary>
    public Func<Farbrolle, Task>? FarbeZuruecksetzen { get; init; }
}
