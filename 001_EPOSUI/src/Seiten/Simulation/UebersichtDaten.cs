using System;
using System.Collections.Generic;

namespace EPOS.UI.Seiten.Simulation;

/// <summary>
/// Was der Übersicht-Reiter zeigt: Bedarf, Deckung und Rest je Sparte, die Eigenerzeugung mit
/// ihren Quoten, die Ringe mit Legende, die Posten der Monatsbilder, die Erzeugertabellen und
/// die Hinweise. Leer, bis das Ergebnis sie füllt; Listen beginnen leer, Texte als "".
/// </summary>
public sealed class UebersichtDaten
{
    // --- Wärme ---
    public double WaermebedarfMwh, WaermedeckungProzent, RestwaermeMwh;
    public bool WaermebedarfVorhanden;
    public string WaermebedarfFeld = "", RestwaermeFeld = "", RingWaermeFeld = "";
    /// <summary>Die Deckungsfolge der Wärmeerzeuger als Text; leer ohne Kaskade.</summary>
    public string Kaskade = "";

    // --- Strom ---
    public double StrombedarfMwh, StromdeckungProzent, ReststromMwh;
    public bool StrombedarfVorhanden, StromerzeugerVorhanden;
    public string StrombedarfFeld = "", ReststromFeld = "", RingStromFeld = "";
    public double EigenerzeugungStromMwh, EinspeisungMwh;
    /// <summary><c>null</c>, wenn die Quote nicht bestimmbar ist (ohne Eigenerzeugung bzw. ohne Strombedarf).</summary>
    public double? EigenverbrauchsquoteProzent, AutarkiequoteProzent;

    /// <summary>Welche Erzeuger mit eigenem Strombedarf die Anlage hat.</summary>
    public bool Waermepumpe, Heizstab, Heizkessel, Bhkw;

    // --- Ringe und Monatsbilder ---
    public IReadOnlyList<Ringanteil> WaermeLegende = Array.Empty<Ringanteil>();
    public IReadOnlyList<Ringanteil> StromLegende = Array.Empty<Ringanteil>();
    public IReadOnlyList<Bildreihe> WaermePosten = Array.Empty<Bildreihe>();
    public IReadOnlyList<Bildreihe> StromPosten = Array.Empty<Bildreihe>();
    public IReadOnlyList<Bildreihe> KaeltePosten = Array.Empty<Bildreihe>();

    // --- Tabellen ---
    public Erzeugertabelle WaermeTabelle = new Erzeugertabelle();
    public Erzeugertabelle StromTabelle = new Erzeugertabelle();
    public Erzeugertabelle KaelteTabelle = new Erzeugertabelle();

    // --- Hinweise ---
    /// <summary>Je Bedarfskanal ohne Versorger ein Warnhinweis.</summary>
    public IReadOnlyList<string> KanaeleOhneVersorger = Array.Empty<string>();
    /// <summary>Anlagen des Projekts ohne Platz in der Konfiguration.</summary>
    public IReadOnlyList<Platzangebot> OhnePlatzAngebote = Array.Empty<Platzangebot>();
    /// <summary>Die Summe im Kopf der Energiefluss-Gruppe.</summary>
    public string EnergieflussSumme = "";
    /// <summary>Der Hinweis unter dem Energieflussbild; leer ohne Hinweis.</summary>
    public string EnergieflussHinweis = "";
}
