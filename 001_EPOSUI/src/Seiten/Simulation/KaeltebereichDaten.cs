/*
 * Holds the cooling section of the built plant as plain fields: producers, cold stores, injection
 * sequence, free cooling and decentral cooling rows, plus prepared display texts; each decentral
 * row is a KaelteDezentralAnzeige record.
 */
using System.Collections.Generic;

namespace EPOS.UI.Seiten.Simulation;

/// <summary>Kältebereich aus der aufgebauten Anlage: Erzeuger, Kältespeicher — Verschaltung, Einspritzfolge, freie Kühlung.</summary>
public sealed class KaeltebereichDaten
{
    public bool Kuehlbetrieb;
    public IReadOnlyList<KaelteStufe> Folge = new List<KaelteStufe>();
    public IReadOnlyList<KaelteerzeugerZeile> Erzeuger = new List<KaelteerzeugerZeile>();
    /// <summary>
    /// Leer checks only producers and cold stores, so a section that has only free cooling or
    /// decentral rows still counts as not empty.
    /// </summary>
    public bool Leer => Erzeuger.Count == 0 && Kaeltespeicher.Count == 0;
    public IReadOnlyList<EPOS.UI.Bausteine.SpeicherKachelDaten> Kaeltespeicher = new List<EPOS.UI.Bausteine.SpeicherKachelDaten>();
    public IReadOnlyList<FreieKuehlungZeile> FreieKuehlung = new List<FreieKuehlungZeile>();
    public string FolgeHinweis = "";
    public bool FolgeGepflegt;
    public IReadOnlyList<KaelteDezentralAnzeige> Dezentral = new List<KaelteDezentralAnzeige>();
    public string DezentralSumme = "";
    public string ZentralZeile = "";
}

/// <summary>Dezentrale Kälte-Zeile der Kältebereich-Karte.</summary>
public sealed record KaelteDezentralAnzeige(
    bool Profil, int IdZuordnung, string Bezeichner, string Quelle, double? SummeMwh,
    string Eer, string Traeger, string Zaehler);
