using System;
using System.Collections.Generic;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Hilfe;

/// <summary>Was der Über-Dialog zeigt: Produkt, Fassung, Hersteller, Kontakt und den Diagnosetext.</summary>
public sealed record UeberDaten(
    string Produktname,
    string Claim,
    string Versionszeile,
    string Herstellerzeile,
    string Telefon,
    string Mail,
    string Zeiten,
    string Diagnosetext)
{
    /// <summary>Ohne Angaben.</summary>
    public static readonly UeberDaten Leer = new("", "", "", "", "", "", "", "");
}

/// <summary>
/// Der Anstoß von außen (etwa ein Moduswechsel des Programms): die offene Ansicht trägt sich als
/// <see cref="Empfaenger"/> ein und wieder aus.
/// </summary>
public sealed class UeberAnstoss
{
    /// <summary>Der Empfänger des Anstoßes; null, solange keine Ansicht angemeldet ist.</summary>
    public Func<Task>? Empfaenger { get; set; }
}

/// <summary>Das Ergebnis des Supportpakets: der Pfad der Datei, was darin ist, was fehlt, oder der Fehler.</summary>
public sealed record SupportpaketAnzeige(string Pfad, IReadOnlyList<string> Enthalten, IReadOnlyList<string> Fehlend, string Fehler = "");

/// <summary>Die Texte des Über-Dialogs, aus den Ressourcen vorbelegt.</summary>
public sealed class UeberTexte
{
    public string Titel { get; set; } = "Über";
    public string ZoneKontakt { get; set; } = Resource.UEB_ZONE_KONTAKT;
    public string ZoneDiagnose { get; set; } = Resource.UEB_ZONE_DIAGNOSE;
    public string Telefon { get; set; } = Resource.UEB_TELEFON;
    public string Mail { get; set; } = Resource.UEB_MAIL;
    public string MailFehler { get; set; } = Resource.UEB_MAIL_FEHLER;
    public string Zeiten { get; set; } = Resource.UEB_ZEITEN;
    public string Fernwartung { get; set; } = Resource.UEB_FERNWARTUNG;
    public string DiagnoseHinweis { get; set; } = Resource.UEB_DIAGNOSE_HINWEIS;
    public string Kopieren { get; set; } = Resource.UEB_KOPIEREN;
    public string Kopiert { get; set; } = Resource.UEB_KOPIERT;
    public string Protokollordner { get; set; } = Resource.UEB_PROTOKOLLORDNER;
    public string ModusGewechselt { get; set; } = Resource.UEB_MODUS_GEWECHSELT;
    public string Schliessen { get; set; } = Resource.UEB_SCHLIESSEN;
    public string KiProtokoll { get; set; } = "KI-Protokoll beilegen";
    public string KiProtokollHinweis { get; set; } = "Das Protokoll der KI-Gespräche kann persönliche Angaben enthalten.";
    public string Supportpaket { get; set; } = "Supportpaket speichern";
    public string SupportpaketHinweis { get; set; } = "Das Supportpaket fasst Protokolle und Einstellungen für den Support in einer Datei zusammen.";
    /// <summary>Mit dem Platzhalter {0} für den Pfad.</summary>
    public string SupportpaketGespeichert { get; set; } = "Gespeichert: {0}";
    /// <summary>Mit dem Platzhalter {0} für die Liste.</summary>
    public string SupportpaketEnthalten { get; set; } = "Enthalten: {0}";
    /// <summary>Mit dem Platzhalter {0} für die Liste.</summary>
    public string SupportpaketFehlend { get; set; } = "Nicht gefunden: {0}";
    /// <summary>Mit dem Platzhalter {0} für den Fehler.</summary>
    public string SupportpaketFehler { get; set; } = "Das Supportpaket konnte nicht gespeichert werden: {0}";
}
