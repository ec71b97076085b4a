using System;
using System.Collections.Generic;

namespace EPOS.UI.Dialoge.Berichte;

/// <summary>Ein Befund der Vorlagenprüfung: Stufe, Text, Fundort, was zu tun ist, und die Kennung der Regel.</summary>
public sealed record Pruefmeldungszeile(string Stufe, string Text, string Fundort, string WasTun, string? Kennung = null);

/// <summary>Die Stufen der Prüfliste in ihrer Reihenfolge und die Normalform eines Stufennamens.</summary>
public static class Pruefstufe
{
    /// <summary>Fehler, Warnung, Hinweis – in dieser Reihenfolge erscheinen die Gruppen.</summary>
    public static readonly IReadOnlyList<string> Reihenfolge = new[] { "fehler", "warnung", "hinweis" };

    /// <summary>Der Stufenname klein und ohne Leerraum; was keine bekannte Stufe ist, gilt als Hinweis.</summary>
    public static string Normalform(string? stufe)
    {
        string s = (stufe ?? "").Trim().ToLowerInvariant();
        return s is "fehler" or "warnung" ? s : "hinweis";
    }
}

/// <summary>Die Texte der Prüfliste; der Aufrufer kann jeden ersetzen.</summary>
public sealed class PrueflisteTexte
{
    public string Titel { get; set; } = "Prüfliste";
    /// <summary>Mit den Platzhaltern {0} Zahl der Platzhalter, {1} Vorlage.</summary>
    public string Kopf { get; set; } = "{0} Platzhalter in „{1}“ geprüft";
    /// <summary>Mit dem Platzhalter {0} für die Zahl der Platzhalter.</summary>
    public string KopfOhneName { get; set; } = "{0} Platzhalter geprüft";
    /// <summary>Mit dem Platzhalter {0} für die Zahl.</summary>
    public string GruppeFehler { get; set; } = "Fehler ({0})";
    /// <summary>Mit dem Platzhalter {0} für die Zahl.</summary>
    public string GruppeWarnung { get; set; } = "Warnungen ({0})";
    /// <summary>Mit dem Platzhalter {0} für die Zahl.</summary>
    public string GruppeHinweis { get; set; } = "Hinweise ({0})";
    public string KeineBefunde { get; set; } = "Keine Befunde.";
    public string Liste { get; set; } = "Befunde";
    /// <summary>Mit dem Platzhalter {0} für den Fundort.</summary>
    public string Fundort { get; set; } = "Fundort: {0}";
    /// <summary>Mit dem Platzhalter {0} für die Abhilfe.</summary>
    public string WasTun { get; set; } = "Abhilfe: {0}";
    public string Erklaeren { get; set; } = "Erklären";
    public string ErklaerenKurztext { get; set; } = "Den Befund von der KI erklären lassen";
    public string Schliessen { get; set; } = "Schließen";
}
