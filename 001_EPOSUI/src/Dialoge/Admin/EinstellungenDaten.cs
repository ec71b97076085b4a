/*
 * Holds the program settings, the result of saving them, a settings view for the KI and the
 * default texts for the report section. EinstellungenKiSicht has no state of its own. Each
 * settings property fetches the object from Satz on every access, and each write goes through
 * Setzen, which changes that object and then raises Gesetzt. The report fields and the chart
 * colours go through their own read and write delegates. Each of their setters also raises
 * Gesetzt, even when the write delegate is missing. A missing read delegate yields an empty
 * string, null or an empty list.
 */
using System;
using System.Collections.Generic;
using KiKern;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Admin;

/// <summary>Die Werte der Programmeinstellungen: Pfade, Adressen, Vorgaben für neue Projekte, Zapfprofil und Diagrammfarben.</summary>
public sealed class Einstellungensatz
{
    /// <summary>
    /// Every string field starts as an empty string, so a fresh instance never returns null for any
    /// of them.
    /// </summary>
    public string VdiPfad { get; set; } = "";
    public string DbExportPfad { get; set; } = "";
    public string DbImportPfad { get; set; } = "";
    public string DbPfad { get; set; } = "";
    public string DbName { get; set; } = "";
    public string WikiUrl { get; set; } = "";
    public string PvgisUrl { get; set; } = "";
    public string GeokodierungUrl { get; set; } = "";
    public string TryPortalUrl { get; set; } = "";
    public string TryRegionalUrl { get; set; } = "";
    public string AllgemeinPfad { get; set; } = "";
    /// <summary>Die Diagrammfarben als Text (<see cref="WindowsFormsApplication1.Zeichnung.Diagrammfarben"/>).</summary>
    public string DiagrammFarben { get; set; } = "";
    public bool NeueProjekteMitKuehlung { get; set; }
    /// <summary>
    /// Stays null until a value is set; the matching kind below defaults to Prozent.
    /// </summary>
    public double? NeueProjekteVorheizToleranz { get; set; }
    public Vorheiztoleranzart NeueProjekteVorheizToleranzArt { get; set; } = Vorheiztoleranzart.Prozent;
    public bool AufbauwahlImmerNaechster { get; set; }
    /// <summary>
    /// The Zapf values are kept as plain text and are not parsed or checked here.
    /// </summary>
    public string ZapfAnzeigetemperatur { get; set; } = "";
    public string ZapfStundenschwelle { get; set; } = "";
    public string ZapfNenninhalte { get; set; } = "";
    public string ZapfKatalogordner { get; set; } = "";
    public string ZapfImportordner { get; set; } = "";
}

/// <summary>Die Antwort des Speicherns: ob es gelang, sonst die Meldung.</summary>
public sealed record SpeicherBefund(bool Ok, string Meldung);

/// <summary>
/// Die Sicht der KI auf die Einstellungen: die Felder des Satzes, die Berichtsfelder und je
/// Diagrammfarbrolle deren Farbe (über den Indexer mit dem Rollennamen).
/// </summary>
public sealed class EinstellungenKiSicht
{
    /// <summary>
    /// Satz is invoked again on every read and write and never cached, so the view always works on
    /// whatever object it returns at that moment.
    /// </summary>
    public Func<Einstellungensatz>? Satz { get; init; }
    public Func<string, string?>? FarbeLesen { get; init; }
    public Action<string, string>? FarbeSetzen { get; init; }
    /// <summary>Wird nach jedem Setzen gerufen.</summary>
    public Action? Gesetzt { get; init; }
    public Func<string>? BerichtFirmaLesen { get; init; }
    public Action<string?>? BerichtFirmaSetzen { get; init; }
    public Func<string>? BerichtVorlagenordnerLesen { get; init; }
    public Action<string?>? BerichtVorlagenordnerSetzen { get; init; }
    public Func<string>? BerichtLogoLesen { get; init; }
    public Action<string?>? BerichtLogoSetzen { get; init; }
    public Func<int?>? BerichtVorgabeWordLesen { get; init; }
    public Action<int?>? BerichtVorgabeWordSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? BerichtVorgabeWordEintraege { get; init; }
    public Func<int?>? BerichtVorgabeExcelLesen { get; init; }
    public Action<int?>? BerichtVorgabeExcelSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? BerichtVorgabeExcelEintraege { get; init; }

    /// <summary>
    /// Without Satz, each access gets a new default instance, so reads return defaults and a
    /// written value is not kept.
    /// </summary>
    private Einstellungensatz S => Satz?.Invoke() ?? new Einstellungensatz();

    /// <summary>
    /// Gesetzt runs only after the change is applied, so a listener already reads the new value.
    /// </summary>
    private void Setzen(Action<Einstellungensatz> setzen)
    {
        setzen(S);
        Gesetzt?.Invoke();
    }

    /// <summary>
    /// A null assignment is stored as an empty string, so the settings fields stay non-null; the
    /// four URL setters below do the same.
    /// </summary>
    public string WikiUrl { get => S.WikiUrl; set => Setzen(s => s.WikiUrl = value ?? ""); }
    public string GeokodierungUrl { get => S.GeokodierungUrl; set => Setzen(s => s.GeokodierungUrl = value ?? ""); }
    public string PvgisUrl { get => S.PvgisUrl; set => Setzen(s => s.PvgisUrl = value ?? ""); }
    public string TryPortalUrl { get => S.TryPortalUrl; set => Setzen(s => s.TryPortalUrl = value ?? ""); }
    public string TryRegionalUrl { get => S.TryRegionalUrl; set => Setzen(s => s.TryRegionalUrl = value ?? ""); }
    public bool NeueProjekteMitKuehlung { get => S.NeueProjekteMitKuehlung; set => Setzen(s => s.NeueProjekteMitKuehlung = value); }
    public bool AufbauwahlImmerNaechster { get => S.AufbauwahlImmerNaechster; set => Setzen(s => s.AufbauwahlImmerNaechster = value); }
    public Vorheiztoleranzart NeueProjekteVorheizToleranzArt { get => S.NeueProjekteVorheizToleranzArt; set => Setzen(s => s.NeueProjekteVorheizToleranzArt = value); }
    /// <summary>
    /// Unlike the strings, null is stored as it comes.
    /// </summary>
    public double? NeueProjekteVorheizToleranz { get => S.NeueProjekteVorheizToleranz; set => Setzen(s => s.NeueProjekteVorheizToleranz = value); }

    /// <summary>
    /// The value goes to BerichtFirmaSetzen unchanged, null included, and Gesetzt runs even if no
    /// setter delegate was given; the other report setters work the same way.
    /// </summary>
    public string BerichtFirma { get => BerichtFirmaLesen?.Invoke() ?? ""; set { BerichtFirmaSetzen?.Invoke(value); Gesetzt?.Invoke(); } }
    public string BerichtVorlagenordner { get => BerichtVorlagenordnerLesen?.Invoke() ?? ""; set { BerichtVorlagenordnerSetzen?.Invoke(value); Gesetzt?.Invoke(); } }
    public string BerichtLogo { get => BerichtLogoLesen?.Invoke() ?? ""; set { BerichtLogoSetzen?.Invoke(value); Gesetzt?.Invoke(); } }
    public int? BerichtVorgabeWord { get => BerichtVorgabeWordLesen?.Invoke(); set { BerichtVorgabeWordSetzen?.Invoke(value); Gesetzt?.Invoke(); } }
    /// <summary>
    /// The Wahl lists are read-only, so reading them never raises Gesetzt.
    /// </summary>
    public IReadOnlyList<KiWahleintrag> BerichtVorgabeWordWahl => BerichtVorgabeWordEintraege?.Invoke() ?? Array.Empty<KiWahleintrag>();
    public int? BerichtVorgabeExcel { get => BerichtVorgabeExcelLesen?.Invoke(); set { BerichtVorgabeExcelSetzen?.Invoke(value); Gesetzt?.Invoke(); } }
    public IReadOnlyList<KiWahleintrag> BerichtVorgabeExcelWahl => BerichtVorgabeExcelEintraege?.Invoke() ?? Array.Empty<KiWahleintrag>();

    /// <summary>Die Farbe der Diagrammrolle als Hex-Text; null bei unbekannter Rolle.</summary>
    public string? this[string rolle]
    {
        // Without FarbeLesen, every role reads as null.
        get => FarbeLesen?.Invoke(rolle);
        // A null colour reaches FarbeSetzen as an empty string.
        set { FarbeSetzen?.Invoke(rolle, value ?? ""); Gesetzt?.Invoke(); }
    }
}

/// <summary>Die Texte des Berichtsteils der Einstellungen; der Aufrufer kann jeden ersetzen.</summary>
public sealed class EinstellungenBerichtTexte
{
    /// <summary>
    /// The defaults are fixed German literals, not resource texts, so they do not follow the UI
    /// culture.
    /// </summary>
    public string Rubrik { get; set; } = "Berichte";
    public string Hinweis { get; set; } = "Firmenname, Logo und Vorlagen für Word- und Excel-Berichte.";
    public string LabelFirma { get; set; } = "Firma";
    public string HinweisFirma { get; set; } = "Erscheint im Kopf der Berichte.";
    public string LabelVorlagenordner { get; set; } = "Vorlagenordner";
    public string HinweisVorlagenordner { get; set; } = "Der Ordner mit den Berichtsvorlagen.";
    public string HinweisGemeinsamerOrdner { get; set; } = "Der Vorlagenordner wird mit anderen Arbeitsplätzen geteilt.";
    public string LabelLogo { get; set; } = "Logo";
    public string HinweisLogo { get; set; } = "Bilddatei für den Kopf der Berichte.";
    public string LogoFehlt { get; set; } = "Die Logodatei wurde nicht gefunden.";
    public string KnopfLogoEntfernen { get; set; } = "Logo entfernen";
    public string LabelVorgabeWord { get; set; } = "Vorgabe Word";
    public string LabelVorgabeExcel { get; set; } = "Vorgabe Excel";
    public string HinweisVorgabe { get; set; } = "Die Vorlage, die ein neuer Bericht vorschlägt.";
    public string NichtVerfuegbar { get; set; } = "Dieses Feld steht hier nicht zur Verfügung.";
    public string NichtWaehlbar { get; set; } = "Diese Vorlage kann nicht gewählt werden.";
}
