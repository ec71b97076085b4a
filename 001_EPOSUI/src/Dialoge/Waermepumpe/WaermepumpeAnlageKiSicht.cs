/*
 * Exposes the heat pump plant record to the assistant as flat properties that read and write it in
 * place. Every access fetches the record afresh from Datenquelle, so the view always reflects
 * whatever record the dialog currently holds. Plain setters go through Setzen and are dropped when
 * there is no record. Vorlauf is routed through the dialog's own path when one is given, and
 * Extrapolation writes a project setting outside the record and keeps its failure reason. The
 * read-only bivalence texts are rebuilt on each read from WaermepumpeBivalenzText.Werte for the
 * current record.
 */
using EPOS.UI.Dialoge.Erzeuger;

namespace EPOS.UI.Dialoge.Waermepumpe;

/// <summary>
/// Die Sicht des Assistenten auf die Anlagenmaske der Wärmepumpe (Pfade
/// <c>WaermepumpeAnlageKiSicht.&lt;Eigenschaft&gt;</c>): die Felder der Anlage aus
/// <see cref="Datenquelle"/>, der Vorlauf über <see cref="VorlaufWeg"/> (er zieht den Rücklauf
/// nach), die Projekteinstellung Extrapolation über <see cref="ExtrapolationLesen"/>/
/// <see cref="ExtrapolationSetzen"/> und die Bivalenz-Lesewerte aus
/// <see cref="WaermepumpeBivalenzText"/>. Ohne Daten lesen sich die Felder leer und jedes Setzen
/// bleibt ohne Wirkung.
/// </summary>
public sealed class WaermepumpeAnlageKiSicht
{
    /// <summary>
    /// Left null when not initialised; Daten uses a null-conditional call, so a missing source
    /// reads as "no record" rather than throwing.
    /// </summary>
    public Func<WaermepumpeAnlageDaten?> Datenquelle { get; init; } = null!;
    public Action<int?>? VorlaufWeg { get; init; }
    public Func<bool>? ExtrapolationLesen { get; init; }

    /// <summary>Schreibt die Einstellung; <c>null</c> bei Erfolg, sonst der Grund.</summary>
    public Func<bool, string?>? ExtrapolationSetzen { get; init; }

    public Func<WaermepumpeKuehlGaben?>? Kuehlgaben { get; init; }
    public Func<KopplungGaben?>? Kopplungsgaben { get; init; }
    public Func<string>? LadestandLesen { get; init; }

    /// <summary>
    /// A single formatting text set shared by every instance; it is only passed to the bivalence
    /// and read-value line builders.
    /// </summary>
    private static readonly WaermepumpeKonfigurationTexte Texte = new();

    /// <summary>
    /// Re-evaluated on every access, so two reads in one setter may see different records if the
    /// dialog swaps its record in between.
    /// </summary>
    private WaermepumpeAnlageDaten? Daten => Datenquelle?.Invoke();

    /// <summary>
    /// Reads the record once and applies the change to that instance; with no record nothing is
    /// written and no error is raised.
    /// </summary>
    private void Setzen(Action<WaermepumpeAnlageDaten> setzen)
    {
        if (Daten is { } d) setzen(d);
    }

    /// <summary>Der Grund, aus dem das letzte Setzen der Extrapolation scheiterte; sonst <c>null</c>.</summary>
    public string? ExtrapolationFehler { get; private set; }

    public string Ladestand => LadestandLesen?.Invoke() ?? "";
    public string Bezeichner => Daten?.Bezeichner ?? "";

    public int? Vorlauf
    {
        get => Daten?.Vorlauf;
        // The record check comes first, so without a record VorlaufWeg is never called. With
        // VorlaufWeg the dialog sets the value and pulls the return temperature along. Without it
        // only Vorlauf changes, and Ruecklauf keeps its old value.
        set { if (Daten is null) return; if (VorlaufWeg != null) VorlaufWeg(value); else Daten.Vorlauf = value; }
    }

    public int? Ruecklauf { get => Daten?.Ruecklauf; set => Setzen(d => d.Ruecklauf = value); }

    public bool Extrapolation
    {
        get => ExtrapolationLesen?.Invoke() ?? false;
        // Stores the path's answer, which is null on success. Without a path the result is also
        // null, which clears any earlier failure even though nothing was written.
        set => ExtrapolationFehler = ExtrapolationSetzen?.Invoke(value);
    }

    public bool Heizstab { get => Daten?.Heizstab ?? false; set => Setzen(d => d.Heizstab = value); }
    public bool Sperrung { get => Daten?.Sperrung ?? false; set => Setzen(d => d.Sperrung = value); }
    public int? SperrzeitVon { get => Daten?.SperrzeitVon; set => Setzen(d => d.SperrzeitVon = value); }
    public int? SperrzeitBis { get => Daten?.SperrzeitBis; set => Setzen(d => d.SperrzeitBis = value); }
    public bool BivalenterBetrieb { get => Daten?.BivalenterBetrieb ?? false; set => Setzen(d => d.BivalenterBetrieb = value); }
    public int CarrierId { get => Daten?.CarrierId ?? 0; set => Setzen(d => d.CarrierId = value); }
    /// <summary>
    /// Non-nullable string fields map null to "". Einbindung and Kaeltemittel are nullable in the
    /// record, so null passes through there as "no entry".
    /// </summary>
    public string Betriebsart { get => Daten?.Betriebsart ?? ""; set => Setzen(d => d.Betriebsart = value ?? ""); }
    public double? Abschaltpunkt { get => Daten?.Abschaltpunkt; set => Setzen(d => d.Abschaltpunkt = value); }
    public string? Einbindung { get => Daten?.Einbindung; set => Setzen(d => d.Einbindung = value); }
    public bool Vorwaermbetrieb { get => Daten?.Vorwaermbetrieb ?? false; set => Setzen(d => d.Vorwaermbetrieb = value); }
    public string? Kaeltemittel { get => Daten?.Kaeltemittel; set => Setzen(d => d.Kaeltemittel = value); }

    public bool Kuehlbetrieb { get => Daten?.Kuehlbetrieb ?? false; set => Setzen(d => d.Kuehlbetrieb = value); }
    public int? KuehlVorlauf { get => Daten?.KuehlVorlauf; set => Setzen(d => d.KuehlVorlauf = value); }
    public double? KuehlHilfsstromanteil { get => Daten?.KuehlHilfsstromanteil; set => Setzen(d => d.KuehlHilfsstromanteil = value); }
    public int? KuehlCarrierId { get => Daten?.KuehlCarrierId; set => Setzen(d => d.KuehlCarrierId = value); }
    public bool KuehlFrei { get => Daten?.KuehlFrei ?? false; set => Setzen(d => d.KuehlFrei = value); }
    public double? KuehlFreiGraedigkeitK { get => Daten?.KuehlFreiGraedigkeitK; set => Setzen(d => d.KuehlFreiGraedigkeitK = value); }
    public double? KuehlFreiLeistungKw { get => Daten?.KuehlFreiLeistungKw; set => Setzen(d => d.KuehlFreiLeistungKw = value); }
    public bool KopplungAktiv { get => Daten?.KopplungAktiv ?? false; set => Setzen(d => d.KopplungAktiv = value); }

    public string Firma { get => Daten?.Firma ?? ""; set => Setzen(d => d.Firma = value ?? ""); }
    public string Beschreibung { get => Daten?.Beschreibung ?? ""; set => Setzen(d => d.Beschreibung = value ?? ""); }
    public string Typ { get => Daten?.Typ ?? ""; set => Setzen(d => d.Typ = value ?? ""); }
    public string Regelung { get => Daten?.Regelung ?? ""; set => Setzen(d => d.Regelung = value ?? ""); }
    public string Aufstellung { get => Daten?.Aufstellung ?? ""; set => Setzen(d => d.Aufstellung = value ?? ""); }
    public int? Baujahr { get => Daten?.Baujahr; set => Setzen(d => d.Baujahr = value); }
    public int? Nennleistung { get => Daten?.Nennleistung; set => Setzen(d => d.Nennleistung = value); }
    public int? HeizstabLeistung { get => Daten?.HeizstabLeistung; set => Setzen(d => d.HeizstabLeistung = value); }
    public double? Kuehlleistung { get => Daten?.Kuehlleistung; set => Setzen(d => d.Kuehlleistung = value); }
    public bool Mehrleiter { get => Daten?.Mehrleiter ?? false; set => Setzen(d => d.Mehrleiter = value); }

    // ---------------- Lesewerte der Bivalenz ----------------

    public string Lesewerte => Daten is { } d
        ? string.Join("\n", WaermepumpeKonfiguration.Lesewertzeilen(d, WaermepumpeBivalenzText.Werte(d), Texte))
        : "";

    /// <summary>
    /// Werte is called even without a record, and a null line becomes "". Callers can therefore
    /// join the result without a null check.
    /// </summary>
    public string AbschaltpunktHerleitung =>
        WaermepumpeBivalenzText.AbschaltpunktZeile(WaermepumpeBivalenzText.Werte(Daten), Texte) ?? "";

    public string BivalenzHerleitung =>
        WaermepumpeBivalenzText.Zeile(WaermepumpeBivalenzText.Werte(Daten), Texte) ?? "";

    /// <summary>
    /// Findings whose text comes back empty are dropped, so the result has no blank lines. For
    /// example, three findings where one yields "" give two lines joined by a single "\n".
    /// </summary>
    public string BivalenzBefunde => string.Join("\n",
        (WaermepumpeBivalenzText.Werte(Daten)?.Befunde ?? Array.Empty<Bivalenzbefund>())
            .Select(b => WaermepumpeBivalenzText.Befundtext(b, Texte))
            .Where(t => t.Length > 0));
}
