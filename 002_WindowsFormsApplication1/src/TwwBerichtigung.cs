using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>Ein Wert einer Berichtigung: Ort bestimmt, wohin er gehört — der
/// leere Ort den eigenen Nummernkopf, sonst den Namen der Kindzeile,
/// Spalte den Spaltenkopf, Alt und Neu Text und kodierter Wert.</summary>
internal sealed record TwwBerichtigungWert(string Ort, string Spalte,
    string Alt, string Neu);

/// <summary>Ein betroffenes Hauptprojekt und der Weg dorthin: direkt, oder
/// über den genannten Generator.</summary>
internal sealed record TwwBetroffenesProjekt(long IdProjekt, bool Direkt,
    string Ueber);

/// <summary>Ein Eintrag der Berichtigungsliste: was sich im Austauschstoff
/// einer Nummer geändert hat (Kopf- oder Kindtabelle, kodiert, vorher/
/// nachher), die Provenienz des alten und des neuen Teils, und die
/// betroffenen Projekte.</summary>
internal sealed class TwwBerichtigung
{
    internal long Id { get; init; }
    internal string Tabelle { get; init; } = "";
    internal string Bezeichner { get; init; } = "";
    internal string Katalogversion { get; init; } = "";

    /// <summary>Der Protokollschlüssel aus Bezeichner und Katalogversion.</summary>
    internal string Schluessel =>
        TwwPaketteilCtrl.Protokollschluessel(Bezeichner, Katalogversion);

    /// <summary>Das Paar dieses Eintrags je Quelle.</summary>
    internal string Kennung => TwwPaketteilCtrl.Kennung(Tabelle, Schluessel);
    /// <summary>
    /// Empty by default, so Kopfwerte and Kindzeilen are then empty too; Kindzeilen groups by Ort
    /// with case-sensitive ordinal comparison and keeps the order in which each Ort first appears.
    /// </summary>
    internal IReadOnlyList<TwwBerichtigungWert> Werte { get; init; }
        = Array.Empty<TwwBerichtigungWert>();
    internal string ProvenienzAlt { get; init; } = "";
    internal string ProvenienzNeu { get; init; } = "";
    /// <summary>
    /// The same project may appear more than once, directly and through a generator;
    /// BetroffeneProjekte removes these duplicates and sorts by id.
    /// </summary>
    internal IReadOnlyList<TwwBetroffenesProjekt> Projekte { get; init; }
        = Array.Empty<TwwBetroffenesProjekt>();

    /// <summary>Die Werte des Stammsatzes selbst (Ort leer).</summary>
    internal IEnumerable<TwwBerichtigungWert> Kopfwerte =>
        Werte.Where(w => w.Ort.Length == 0);

    /// <summary>Die geänderten Kindzeilen: Ort nach Ort mit der Zahl ihrer
    /// Werte, in der Folge des Teils.</summary>
    internal IReadOnlyList<KeyValuePair<string, int>> Kindzeilen =>
        Werte.Where(w => w.Ort.Length > 0)
            .GroupBy(w => w.Ort, StringComparer.Ordinal)
            .Select(g => new KeyValuePair<string, int>(g.Key, g.Count()))
            .ToList();

    /// <summary>Der Eintrag betrifft alle Generatorprojekte.</summary>
    internal bool AlleGeneratorprojekte { get; init; }

    /// <summary>Vom Zielnehmer abgelehnt: der Eintrag bleibt im Plan, unter
    /// den Abgelehnten.</summary>
    internal bool Abgelehnt { get; init; }
}

/// <summary>Der Inhalt eines Berichtigungsteils nach seiner lokalen
/// Auswertung, vor dem Einspielen: die Einträge.</summary>
internal sealed class TwwBerichtigungPlan
{
    internal int Fassung { get; init; }
    /// <summary>
    /// Unlike the other strings this has no default and stays null unless it is set at creation.
    /// </summary>
    internal string Katalogversion { get; init; }
    internal IReadOnlyList<TwwBerichtigung> Eintraege { get; init; }
        = Array.Empty<TwwBerichtigung>();

    /// <summary>Die offenen Vorschläge: was der Zielnehmer nicht abgelehnt
    /// hat.</summary>
    internal IReadOnlyList<TwwBerichtigung> Offen =>
        Eintraege.Where(e => !e.Abgelehnt).ToList();

    /// <summary>
    /// Abgelehnte and Offen split Eintraege by the same flag, so every entry lands in exactly one
    /// of them; both build a new list on each access.
    /// </summary>
    internal IReadOnlyList<TwwBerichtigung> Abgelehnte =>
        Eintraege.Where(e => e.Abgelehnt).ToList();

    /// <summary>Jedes Projekt aus den offenen Einträgen, einmal.</summary>
    internal IReadOnlyList<long> BetroffeneProjekte =>
        Offen.SelectMany(e => e.Projekte).Select(p => p.IdProjekt)
            .Distinct().OrderBy(p => p).ToList();
}

/// <summary>Das Ergebnis der Anwendung eines Berichtigungsteils: der
/// Gesamterfolg, die Sicherung, die Zahl der angewandten und der abgelehnten
/// Einträge und der Bericht.</summary>
internal sealed record TwwBerichtigungErgebnis(
    bool Erfolg, string Fehler, string Sicherung, int Uebernommen,
    int Abgelehnt, IReadOnlyList<string> Bericht);

/// <summary>Die Zahlen eines Paketteils.</summary>
internal sealed class TwwPaketteilZahlen
{
    /// <summary>
    /// A skipped part keeps its counts as they were set; this flag alone tells the display it was
    /// skipped.
    /// </summary>
    internal bool Uebergangen { get; set; }

    internal int Tagesgangsaetze { get; set; }
    internal int Tagesgaenge { get; set; }
    internal int Nutzungsarten { get; set; }
    internal int Parameter { get; set; }
    internal int Bedarfstage { get; set; }
    internal int Ereignisse { get; set; }
    internal int KategorienGebunden { get; set; }
    internal int Zapfregeln { get; set; }
    internal int Vorlagen { get; set; }
    internal int Vorlagenzeilen { get; set; }
    /// <summary>
    /// Counts existing rows that were overwritten, apart from the per-kind counts above.
    /// </summary>
    internal int Aktualisiert { get; set; }

    internal string Katalogversion { get; set; } = "";
}

/// <summary>Ergebnis des Dienst-Nachladens fehlender normierter Paketteile: ob
/// es versucht wurde, ob es gelang, was es einspielte, und seine Zeilen.</summary>
internal sealed record TwwPaketteilNachladen(bool Versucht, bool Erfolg,
    ZapfSatz Satz, IReadOnlyList<string> Bericht)
{
    /// <summary>
    /// The shared empty result, with Satz null and no report lines; callers must check Versucht
    /// before reading Satz.
    /// </summary>
    internal static readonly TwwPaketteilNachladen Nichts =
        new(false, false, null, Array.Empty<string>());
}

/// <summary>Die Zahlen eines normierten Paketteils für die Anzeige.</summary>
internal sealed class TwwNormteilZahlen
{
    internal int Parameter { get; set; }

    internal int Bedarfstage { get; set; }

    internal int Ereignisse { get; set; }

    internal int Din4708Werte { get; set; }
    internal int Tagesgangsaetze { get; set; }
    internal int Tagesgaenge { get; set; }
    internal int Nutzungsarten { get; set; }
    internal int Zapfkategorien { get; set; }
    /// <summary>
    /// Geaendert counts Aktualisiert but leaves out Tagesgaenge, Zapfkategorien, Gleich and
    /// Zurueckgetreten, so a part with only Gleich = 5 and Zapfkategorien = 2 reports no change,
    /// while Aktualisiert = 1 alone reports a change.
    /// </summary>
    internal bool Geaendert => Parameter + Bedarfstage + Ereignisse + Din4708Werte
        + Tagesgangsaetze + Nutzungsarten + Aktualisiert > 0;

    /// <summary>
    /// Kopfzeilen sums the five head counts without Ereignisse or Aktualisiert; with Parameter 3,
    /// Din4708Werte 2, Bedarfstage 1, Tagesgangsaetze 4 and Nutzungsarten 0 it gives 10.
    /// </summary>
    internal int Kopfzeilen => Parameter + Din4708Werte + Bedarfstage + Tagesgangsaetze
        + Nutzungsarten;
    internal int Gleich { get; set; }
    internal int Aktualisiert { get; set; }

    internal int Zurueckgetreten { get; set; }

    internal string Katalogversion { get; set; } = "";
}
