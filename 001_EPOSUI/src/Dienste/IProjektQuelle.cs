using System;
using System.Collections.Generic;
using WindowsFormsApplication1;
using EPOS.UI.Dialoge.Kosten;
using EPOS.UI.Dialoge.Projekt;
using EPOS.UI.Seiten.Start;
namespace EPOS.UI.Dienste;

/// <summary>Woher die EPOS-Maske ihre Projekte und die Daten ihrer Dialoge nimmt.
/// Die Daten-Gaben liefern ohne eigene Umsetzung <c>null</c>.</summary>
public interface IProjektQuelle
{
    /// <summary>
    /// Projekte, Energietraeger, EnergietraegerUebernehmen and BhkwDaten have no default body, so
    /// every source, KeineProjekte included, must implement them.
    /// </summary>
    IReadOnlyList<ProjektZeile> Projekte();
    IReadOnlyList<(int Id, string Name)> Energietraeger();

    /// <summary>Schreibt die gewählte Struktur in das Projekt; leer bei Erfolg, sonst die Meldung.</summary>
    string? EnergietraegerUebernehmen(int idProjekt, EnergietraegerVarianteErgebnis ergebnis);
    /// <summary>
    /// The nullable result lets a source report that a project has no CHP data, so callers must
    /// check it before use.
    /// </summary>
    BhkwDialogDaten? BhkwDaten(int idProjekt);

    /// <summary>Die Eingaben der Simulationskonfiguration; ohne eigene Umsetzung dieselben
    /// wie <see cref="SimulationGaben" />.</summary>
    IReadOnlyDictionary<string, object?>? SimulationKonfigGaben(int idProjekt) => SimulationGaben(idProjekt);

    /// <summary>Die Ergebnisse der Simulation; ohne eigene Umsetzung dieselben wie
    /// <see cref="SimulationGaben" />.</summary>
    IReadOnlyDictionary<string, object?>? SimulationErgebnisGaben(int idProjekt) => SimulationGaben(idProjekt);

    /// <summary>Die Eingabeparameter des Simulationsdialogs.</summary>
    IReadOnlyDictionary<string, object?>? SimulationGaben(int idProjekt) => null;

    /// <summary>
    /// Overriding SimulationGaben alone does not feed this one, because it keeps its own null
    /// default instead of falling back like the configuration and result getters.
    /// </summary>
    IReadOnlyDictionary<string, object?>? StromspeicherAuslegungGaben(int idProjekt) => null;

    IReadOnlyDictionary<string, object?>? PufferAuslegungGaben(int idProjekt) => null;

    IReadOnlyDictionary<string, object?>? KiAssistentGaben(int idProjekt) => null;

    ProjektTransferDaten? TransferDaten() => null;

    IReadOnlyDictionary<string, object?>? AssistentGaben(int betriebsart, int idProjekt) => null;

    /// <summary>
    /// Unlike the other defaults this returns an empty array rather than null, so callers can
    /// enumerate it without a null check.
    /// </summary>
    IReadOnlyList<StartKachel> Startkacheln(int idProjekt) => Array.Empty<StartKachel>();

    IReadOnlyDictionary<string, object?>? StartseiteGaben(int idProjekt) => null;

    IReadOnlyDictionary<string, object?>? BerichteKostenGaben(int idProjekt) => null;

    IReadOnlyDictionary<string, object?>? KlimadatenGaben() => null;

    IReadOnlyDictionary<string, object?>? ProjektVarianteGaben(int idProjekt) => null;

    /// <summary>
    /// This returns a non-nullable string, empty by default, whereas EnergietraegerUebernehmen may
    /// return null.
    /// </summary>
    string ProjektVarianteUebernehmen(int idProjekt, ProjektVarianteWahl wahl) => "";

    IReadOnlyDictionary<string, object?>? ProjektKopieGaben() => null;

    /// <summary>Die Gaben der Projektwahl zum Löschen (PROJEKT_LOESCHEN): die Projekte als Zeilen.</summary>
    IReadOnlyDictionary<string, object?>? ProjektLoeschenGaben() => null;

    /// <summary>
    /// Löscht die Projekte mit jeder Zeile, die an ihnen hängt, in einem Vorgang, auf Wunsch nach
    /// einer Sicherung der Datenbank; leer bei Erfolg, sonst die Meldung.
    /// </summary>
    string ProjekteLoeschen(IReadOnlyList<int> projekte, bool sicherung) => "";

    IReadOnlyDictionary<string, object?>? PeakShavingGaben(int idProjekt) => null;

    IReadOnlyDictionary<string, object?>? StromganglinieAdminGaben() => null;

    IReadOnlyDictionary<string, object?>? WaermebedarfAdminGaben() => null;

    IReadOnlyDictionary<string, object?>? KostenverwaltungGaben() => null;

    IReadOnlyDictionary<string, object?>? NutzungsdauerGaben() => null;

    IReadOnlyDictionary<string, object?>? KaeltemittelGaben() => null;

    IReadOnlyDictionary<string, object?>? RueckkuehlwerkGaben() => null;

    IReadOnlyDictionary<string, object?>? GesetzeskatalogGaben() => null;

    IReadOnlyDictionary<string, object?>? BaustoffKatalogGaben() => null;

    IReadOnlyDictionary<string, object?>? BauteilaufbauKatalogGaben() => null;

    IReadOnlyDictionary<string, object?>? KaeltemaschineKatalogGaben() => null;

    IReadOnlyDictionary<string, object?>? KaeltemaschineAnlageGaben(int idProjekt) => null;

    IReadOnlyDictionary<string, object?>? BetriebskalenderGaben() => null;

    IReadOnlyDictionary<string, object?>? BauteilkatalogImportGaben() => null;

    IReadOnlyDictionary<string, object?>? SonnenschutzKatalogGaben() => null;

    IReadOnlyDictionary<string, object?>? SonneneintragsanteileGaben() => null;

    IReadOnlyDictionary<string, object?>? NutzungsartKatalogGaben() => null;

    /// <summary>Die Gaben des Modulkatalogs des Menübands (Form_AdminPV, Form_AdminWechselrichter, Form_AdminStromspeicher).</summary>
    IReadOnlyDictionary<string, object?>? ModulKatalogGaben(string maske) => null;

    /// <summary>Die Gaben der Gebäudeverwaltung des Menübands (Form_Gebaeude_Admin).</summary>
    IReadOnlyDictionary<string, object?>? GebaeudeAdminGaben() => null;

    /// <summary>Die Gaben des Gebäudedialogs zum Projekt (Kachel Form_Projektgebaeude der Startseite).</summary>
    IReadOnlyDictionary<string, object>? GebaeudeSeiteGaben(int idProjekt) => null;

    /// <summary>Die Gaben des Kältebedarfsdialogs zum Projekt (Kachel Form_Kaeltebedarf der Startseite).</summary>
    IReadOnlyDictionary<string, object>? KaeltebedarfGaben(int idProjekt) => null;

    /// <summary>Die Gaben des Strombedarfsdialogs mit den Ladeprofilen zum Projekt (Kachel Form_Stromverbraucher der Startseite).</summary>
    IReadOnlyDictionary<string, object>? StrombedarfGaben(int idProjekt) => null;

    /// <summary>Die Gaben des Katalogbrowsers einer Erzeugerverwaltung des Menübands (etwa Form_BHKWAdmin).</summary>
    IReadOnlyDictionary<string, object?>? ErzeugerKatalogGaben(string maske) => null;

    /// <summary>Die Gaben der Wärmepumpen-Stammdaten des Menübands (Form_WP).</summary>
    IReadOnlyDictionary<string, object?>? WaermepumpeStammGaben() => null;

    /// <summary>Die Gaben der Programmeinstellungen (EINSTELLUNGEN).</summary>
    IReadOnlyDictionary<string, object?>? EinstellungenGaben() => null;

    /// <summary>
    /// Die Gaben der Ansicht eines Menüziels aus Hilfe und Entwicklung (<see cref="EPOS.UI.Seiten.Menueansichten"/>:
    /// VERSION, FERNWARTUNG, LIZENZ, LIZENZ_VERWALTUNG, ENTWICKLER_DIAGNOSE, ENTWICKLER_AUSNAHMEN,
    /// AUSLIEFERUNGSSPERREN, KATALOGABGLEICH).
    /// </summary>
    IReadOnlyDictionary<string, object?>? MenueansichtGaben(string ziel) => null;

    LizenzLage? Lizenzlage() => null;
}
