/*
 * Holds what the usage-type editor works on: a mode, an editable draft, availability with its
 * reason, and pick lists of Id and name pairs, plus a record for the outcome of saving or
 * deleting. The draft's Kopie yields a copy with its own arrays, so editing the copy's arrays
 * leaves the original untouched. TwwNutzungsartEditorKiSicht stores no values: each property runs
 * a delegate given at creation, reading through a Lesen delegate and writing through a Setzen
 * delegate. A missing delegate makes reads fall back to a default and makes writes do nothing.
 */
using KiKern;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Art der Bearbeitung einer Nutzungsart im Editor.</summary>
public enum TwwEditorModus { Neu, Aendern, SpeichernUnter }

/// <summary>Die Daten des Nutzungsart-Editors: Modus, Entwurf und die Wahllisten.</summary>
public sealed class TwwNutzungsartEditorDaten
{
    public TwwEditorModus Modus { get; set; }
    public TwwNutzungsartEntwurfDaten? Entwurf { get; set; }
    /// <summary>
    /// Starts as true, so a fresh instance counts as available until something sets it to false.
    /// </summary>
    public bool Verfuegbar { get; set; } = true;
    /// <summary>Grund, aus dem der Editor nicht verfügbar ist.</summary>
    public string Grund { get; set; } = "";
    public string Hinweis { get; set; } = "";
    /// <summary>Die Wochenfaktoren der Nutzungsart als Text.</summary>
    public string Wochenfaktoren { get; set; } = "";
    /// <summary>
    /// Each entry pairs an Id with a display name; the four lists start as empty arrays, not null.
    /// </summary>
    public IReadOnlyList<(int Id, string Name)> Bezugsarten { get; set; } = Array.Empty<(int, string)>();
    public IReadOnlyList<(int Id, string Name)> Tagesgangsaetze { get; set; } = Array.Empty<(int, string)>();
    public IReadOnlyList<(int Id, string Name)> Bilanzgrenzen { get; set; } = Array.Empty<(int, string)>();
    public IReadOnlyList<(int Id, string Name)> Kalenderarten { get; set; } = Array.Empty<(int, string)>();
    public IReadOnlyList<string> Monatsnamen { get; set; } = Array.Empty<string>();
}

/// <summary>Entwurf einer Nutzungsart: Kennung, Bedarf je Niveau mit Grenzen, Temperaturen und Zeitstruktur.</summary>
public sealed class TwwNutzungsartEntwurfDaten
{
    public string Bezeichner { get; set; } = "";
    public string Katalogversion { get; set; } = "";
    public int Bezugsart { get; set; }
    public int IdTagesgangsatz { get; set; }
    /// <summary>Bedarf je Niveau (niedrig, mittel, hoch) [kWh je Einheit und Tag].</summary>
    public double?[] Bedarf { get; set; } = new double?[3];
    /// <summary>
    /// Like Bedarf, these have three slots for the levels low, medium and high, all null until set.
    /// </summary>
    public double?[] BedarfMin { get; set; } = new double?[3];
    public double?[] BedarfMax { get; set; } = new double?[3];
    public double? Zapftemperatur { get; set; }
    public double? Kaltwasser { get; set; }
    public int Bilanzgrenze { get; set; }
    public int Kalenderart { get; set; }
    public double? Ferienfaktor { get; set; }
    /// <summary>Monatsfaktoren Januar bis Dezember.</summary>
    public double?[] Monatsfaktoren { get; set; } = new double?[12];

    /// <summary>
    /// MemberwiseClone copies every field shallowly, so the copy would still share the four arrays
    /// with the original. Cloning each array afterwards gives the copy its own, so setting
    /// Bedarf[0] on the copy leaves the original's Bedarf[0] as it was. One Clone level is enough
    /// because double? elements are values.
    /// </summary>
    public TwwNutzungsartEntwurfDaten Kopie()
    {
        var k = (TwwNutzungsartEntwurfDaten)MemberwiseClone();
        k.Bedarf = (double?[])Bedarf.Clone();
        k.BedarfMin = (double?[])BedarfMin.Clone();
        k.BedarfMax = (double?[])BedarfMax.Clone();
        k.Monatsfaktoren = (double?[])Monatsfaktoren.Clone();
        return k;
    }
}

/// <summary>Ergebnis des Speicherns oder Löschens einer Nutzungsart.</summary>
public sealed record TwwNutzungsartSpeicherErgebnis(bool Ok, int Id, string Meldung, string Kennung);

/// <summary>Der Nutzungsart-Editor für die KI-Sicht: über übergebene Zugriffe lesend-schreibend angebunden.</summary>
public sealed class TwwNutzungsartEditorKiSicht
{
    public Func<string>? BezeichnerLesen { get; init; }
    public Func<string?, string?>? BezeichnerSetzen { get; init; }
    public Func<string>? KatalogversionLesen { get; init; }
    public Func<string?, string?>? KatalogversionSetzen { get; init; }
    public Func<int?>? BezugsartLesen { get; init; }
    public Func<int?, string?>? BezugsartSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? BezugsartEintraege { get; init; }
    public Func<int?>? TagesgangsatzLesen { get; init; }
    public Func<int?, string?>? TagesgangsatzSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? TagesgangsatzEintraege { get; init; }
    public Func<int?>? BilanzgrenzeLesen { get; init; }
    public Func<int?, string?>? BilanzgrenzeSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? BilanzgrenzeEintraege { get; init; }
    public Func<int?>? KalenderLesen { get; init; }
    public Func<int?, string?>? KalenderSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? KalenderEintraege { get; init; }
    /// <summary>
    /// One pair serves all three number fields, keyed by field name; the properties below pass the
    /// literals Zapftemperatur, Kaltwasser and Ferienfaktor.
    /// </summary>
    public Func<string, double?>? ZahlLesen { get; init; }
    public Func<string, double?, string?>? ZahlSetzen { get; init; }
    public Func<double?[]>? MonateLesen { get; init; }
    public Func<double?[]?, string?>? MonateSetzen { get; init; }

    /// <summary>
    /// A setter's string? return value is dropped here and does not reach whoever assigns the
    /// property.
    /// </summary>
    public string Bezeichner { get => BezeichnerLesen?.Invoke() ?? ""; set => BezeichnerSetzen?.Invoke(value); }
    public string Katalogversion { get => KatalogversionLesen?.Invoke() ?? ""; set => KatalogversionSetzen?.Invoke(value); }
    public int? Bezugsart { get => BezugsartLesen?.Invoke(); set => BezugsartSetzen?.Invoke(value); }
    public int? Tagesgangsatz { get => TagesgangsatzLesen?.Invoke(); set => TagesgangsatzSetzen?.Invoke(value); }
    public int? Bilanzgrenze { get => BilanzgrenzeLesen?.Invoke(); set => BilanzgrenzeSetzen?.Invoke(value); }
    public int? Kalender { get => KalenderLesen?.Invoke(); set => KalenderSetzen?.Invoke(value); }
    public double? Zapftemperatur { get => ZahlLesen?.Invoke("Zapftemperatur"); set => ZahlSetzen?.Invoke("Zapftemperatur", value); }
    public double? Kaltwasser { get => ZahlLesen?.Invoke("Kaltwasser"); set => ZahlSetzen?.Invoke("Kaltwasser", value); }
    public double? Ferienfaktor { get => ZahlLesen?.Invoke("Ferienfaktor"); set => ZahlSetzen?.Invoke("Ferienfaktor", value); }
    /// <summary>
    /// Without MonateLesen each read yields a new array of twelve nulls, so writes into its
    /// elements are lost; an assigned null is passed on to MonateSetzen as it is.
    /// </summary>
    public double?[] Monatsfaktoren { get => MonateLesen?.Invoke() ?? new double?[12]; set => MonateSetzen?.Invoke(value); }
}
