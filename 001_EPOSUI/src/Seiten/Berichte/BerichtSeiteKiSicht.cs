using System;
using System.Collections.Generic;
using KiKern;

namespace EPOS.UI.Seiten.Berichte;

/// <summary>
/// Die Sicht der KI auf die Berichtsseite (Maske „Berichtsseite“): Ausgabe, Zielordner, Szenario,
/// die Vorlagen beider Gruppen, die Katalogsuche und die nur lesbaren Zeilen der Varianten, der
/// Bausteine und des Status. Gelesen und gesetzt wird über die Wege der Seite; fehlt ein Weg,
/// liest der Wert leer und das Setzen bleibt ohne Wirkung.
/// </summary>
public sealed class BerichtSeiteKiSicht
{
    public Func<int>? AusgabeLesen { get; init; }
    public Action<int?>? AusgabeSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? AusgabeEintraege { get; init; }
    public Func<string>? ZielordnerLesen { get; init; }
    public Action<string?>? ZielordnerSetzen { get; init; }
    public Func<int>? SzenarioLesen { get; init; }
    public Action<int?>? SzenarioSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? SzenarioEintraege { get; init; }
    public Func<string>? VariantenLesen { get; init; }
    public Func<string>? BausteineLesen { get; init; }
    public Func<string>? StatusLesen { get; init; }
    public Func<int?>? VorlageLesen { get; init; }
    public Action<int?>? VorlageSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? VorlageEintraege { get; init; }
    public Func<string>? PruefzeileLesen { get; init; }
    public Func<int?>? ExcelVorlageLesen { get; init; }
    public Action<int?>? ExcelVorlageSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? ExcelVorlageEintraege { get; init; }
    public Func<string>? ExcelPruefzeileLesen { get; init; }
    public Func<string>? KatalogsucheLesen { get; init; }
    public Action<string?>? KatalogsucheSetzen { get; init; }

    /// <summary>Die Ausgabeform (Word, Excel, beide); ohne Weg <c>null</c>.</summary>
    public int? Ausgabe { get => AusgabeLesen?.Invoke(); set => AusgabeSetzen?.Invoke(value); }
    public IReadOnlyList<KiWahleintrag> AusgabeWahl => Liste(AusgabeEintraege);

    public string Zielordner { get => ZielordnerLesen?.Invoke() ?? ""; set => ZielordnerSetzen?.Invoke(value); }

    public int? Szenario { get => SzenarioLesen?.Invoke(); set => SzenarioSetzen?.Invoke(value); }
    public IReadOnlyList<KiWahleintrag> SzenarioWahl => Liste(SzenarioEintraege);

    /// <summary>Die gewählte Word-Vorlage; das Setzen prüft die Seite und wirft mit dem Grund, wenn sie es ablehnt.</summary>
    public int? Vorlage { get => VorlageLesen?.Invoke(); set => VorlageSetzen?.Invoke(value); }
    public IReadOnlyList<KiWahleintrag> VorlageWahl => Liste(VorlageEintraege);

    /// <summary>Die Prüfzeile unter der Word-Vorlage.</summary>
    public string Pruefzeile => PruefzeileLesen?.Invoke() ?? "";

    public int? ExcelVorlage { get => ExcelVorlageLesen?.Invoke(); set => ExcelVorlageSetzen?.Invoke(value); }
    public IReadOnlyList<KiWahleintrag> ExcelVorlageWahl => Liste(ExcelVorlageEintraege);

    public string ExcelPruefzeile => ExcelPruefzeileLesen?.Invoke() ?? "";

    public string Katalogsuche { get => KatalogsucheLesen?.Invoke() ?? ""; set => KatalogsucheSetzen?.Invoke(value); }

    /// <summary>Die gewählten Varianten im Klartext.</summary>
    public string Varianten => VariantenLesen?.Invoke() ?? "";

    /// <summary>Die gesetzten Bausteine im Klartext.</summary>
    public string Bausteine => BausteineLesen?.Invoke() ?? "";

    /// <summary>Die Statuszeile der Seite.</summary>
    public string Statuszeile => StatusLesen?.Invoke() ?? "";

    private static IReadOnlyList<KiWahleintrag> Liste(Func<IReadOnlyList<KiWahleintrag>>? weg) =>
        weg?.Invoke() ?? Array.Empty<KiWahleintrag>();
}
