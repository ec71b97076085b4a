using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Admin;
using WindowsFormsApplication1;

namespace EPOS.UI.Dienste;

/// <summary>
/// Dateiwahl und Meldungen des Browser-Wirts (<c>Dienste.Datei</c>, <c>Dienste.Dialog</c>): sie
/// gehen an die <see cref="Seitendialoge"/> der zuletzt verbundenen Seite (ein Anwender auf
/// 127.0.0.1). Ohne verbundene Seite wählt die Dateiwahl nichts (<c>null</c>) und Meldungen gehen
/// in die Konsolenausgabe wie beim <see cref="Protokolldialog"/>.
/// </summary>
public sealed class Seitendialogdienst : IDateidienst, IDialogdienst
{
    private static readonly object Sperre = new();
    private static readonly List<Seitendialoge> Seiten = new();
    private readonly IDialogdienst _ohneSeite = new Protokolldialog();

    /// <summary>Die Dialoge der zuletzt verbundenen Seite; <c>null</c> ohne.</summary>
    internal static Seitendialoge? Aktuell
    {
        get { lock (Sperre) return Seiten.Count > 0 ? Seiten[^1] : null; }
    }

    internal static void Anmelden(Seitendialoge seite)
    {
        lock (Sperre) { Seiten.Remove(seite); Seiten.Add(seite); }
    }

    internal static void Abmelden(Seitendialoge seite)
    {
        lock (Sperre) Seiten.Remove(seite);
    }

    /// <summary>
    /// Die Wahl für die synchronen Aufrufer: sie wartet auf die Antwort der Seite. Auf dem
    /// Dispatcher der Seite selbst kann sie nicht warten (die Seite bliebe stehen); dort und ohne
    /// Seite <c>null</c>.
    /// </summary>
    public string DateiOeffnen(string titel, string filter, string startordner)
    {
        Seitendialoge? seite = Aktuell;
        if (seite == null || seite.AufDispatcher) return null!;
        return seite.Fragen(Dateiwahlart.Oeffnen, titel, filter, null, startordner).GetAwaiter().GetResult()!;
    }

    public Task<string> Oeffnen(string titel, string filter) => Fragen(Dateiwahlart.Oeffnen, titel, filter, null);

    public Task<string> Speichern(string titel, string filter, string vorschlag) => Fragen(Dateiwahlart.Speichern, titel, filter, vorschlag);

    public Task<string> OrdnerWaehlen(string titel) => Fragen(Dateiwahlart.Ordner, titel, null, null);

    public Task<string> DateiOderOrdner(string titel, string filter) => Fragen(Dateiwahlart.DateiOderOrdner, titel, filter, null);

    public Task<string> Oeffnen(string titel, string filter, string startordner) => Fragen(Dateiwahlart.Oeffnen, titel, filter, null, startordner);

    public Task<string> Speichern(string titel, string filter, string vorschlag, string startordner) => Fragen(Dateiwahlart.Speichern, titel, filter, vorschlag, startordner);

    public Task<string> OrdnerWaehlen(string titel, string startordner) => Fragen(Dateiwahlart.Ordner, titel, null, null, startordner);

    public Task<string> DateiOderOrdner(string titel, string filter, string startordner) => Fragen(Dateiwahlart.DateiOderOrdner, titel, filter, null, startordner);

    /// <summary>Fragt die Seite; ohne eigenen Startordner beginnt die Wahl im Ordner der allgemeinen Dateien aus den Einstellungen.</summary>
    private static Task<string> Fragen(Dateiwahlart art, string? titel, string? filter, string? vorschlag, string? startordner = null)
    {
        Seitendialoge? seite = Aktuell;
        if (string.IsNullOrWhiteSpace(startordner)) startordner = WindowsFormsApplication1.Dienste.Einstellungen.Lies(nameof(Einstellungensatz.AllgemeinPfad));
        return seite == null ? Task.FromResult<string>(null!) : seite.Fragen(art, titel, filter, vorschlag, startordner)!;
    }

    public void Meldung(string text, string titel)
    {
        Seitendialoge? seite = Aktuell;
        if (seite == null) _ohneSeite.Meldung(text, titel);
        else seite.Melden(WarnStufe.Hinweis, text, titel);
    }

    public void Warnung(string text, string titel)
    {
        Seitendialoge? seite = Aktuell;
        if (seite == null) _ohneSeite.Warnung(text, titel);
        else seite.Melden(WarnStufe.Warnung, text, titel);
    }

    public void Warten(bool an) => Aktuell?.Warten(an);
}
