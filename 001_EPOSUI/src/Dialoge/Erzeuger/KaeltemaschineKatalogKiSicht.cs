/*
 * Exposes one chiller record to the assistant as flat properties, each of which reads the current
 * working record through ArbeitLesen on every access. Writes go through Setzen, which does nothing
 * while no working record exists and otherwise applies the change and then raises Geaendert.
 * Sorption and R744 fields additionally need their sub-record, which SorptionSetzen and R744Setzen
 * check inside the same Setzen call. Selection fields keep an int? position in the record. Wahl
 * turns a text list into key/text entries, Schluessel turns the stored position into its key, and
 * Platz maps a key or list text back to a position.
 */
using System.Globalization;
using KiKern;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Die Sicht des Assistenten auf den Kältemaschinenkatalog (Pfade
/// <c>KaeltemaschineKatalogKiSicht.&lt;Eigenschaft&gt;</c>): der gewählte Satz über
/// <see cref="SatzLesen"/>/<see cref="SatzSetzen"/>, alle übrigen Felder im Arbeitssatz aus
/// <see cref="ArbeitLesen"/>. Ohne Arbeitssatz (neuer, ausgelieferter Satz) lesen sich die Felder
/// leer und jedes Setzen bleibt ohne Wirkung. Auswahlfelder tragen als Schlüssel ihren Platz in
/// der Liste (<c>"0"</c>, <c>"1"</c> …); gesetzt wird über den Schlüssel oder den Listentext.
/// </summary>
public sealed class KaeltemaschineKatalogKiSicht
{
    /// <summary>
    /// Only the record choice goes through these two delegates; every other property goes through
    /// ArbeitLesen. The getter and setter of Kaeltemaschine still use ?. so an unset delegate reads
    /// as "" and ignores writes.
    /// </summary>
    public Func<string> SatzLesen { get; init; } = null!;
    public Action<string> SatzSetzen { get; init; } = null!;
    /// <summary>
    /// Each list provider is invoked anew on every read of a Wahl property and on every set. An
    /// unset provider counts as an empty list, so Platz then accepts no key or text and keeps the
    /// old position.
    /// </summary>
    public Func<IReadOnlyList<KiWahleintrag>>? SatzEintraege { get; init; }
    public Func<IReadOnlyList<string>>? Rueckkuehlarten { get; init; }
    public Func<IReadOnlyList<KaeltemittelListeneintrag>>? Kaeltemittelliste { get; init; }
    public Func<IReadOnlyList<string>>? TeillastWege { get; init; }
    public Func<IReadOnlyList<string>>? Verdichterregelungen { get; init; }
    public Func<IReadOnlyList<string>>? Randwege { get; init; }
    public Func<IReadOnlyList<string>>? Geraetearten { get; init; }
    public Func<IReadOnlyList<string>>? SaisonArten { get; init; }

    /// <summary>Die Sorptionsregeln; sie grenzen die wählbaren Bauarten und Medien ein.</summary>
    public Func<SorptionWahlen?>? SorptionRegeln { get; init; }

    /// <summary>Der Arbeitssatz; <c>null</c>, solange nichts bearbeitbar ist.</summary>
    public Func<KaeltemaschineDaten?> ArbeitLesen { get; init; } = null!;

    /// <summary>Meldet, dass ein Feld des Arbeitssatzes gesetzt wurde.</summary>
    public Action? Geaendert { get; init; }

    /// <summary>
    /// These are separate static instances built with the resource defaults. The Sorption and R744
    /// selection lists are read from them rather than from a delegate, so changes to the lists of
    /// other text instances are not seen here.
    /// </summary>
    private static readonly KaeltemaschineSorptionTexte SorptionTexte = new();
    private static readonly KaeltemaschineR744Texte R744Texte = new();

    /// <summary>
    /// Not cached: getters and setters each see whatever record ArbeitLesen returns at that moment.
    /// </summary>
    private KaeltemaschineDaten? Arbeit => ArbeitLesen?.Invoke();

    /// <summary>Setzt im Arbeitssatz und meldet es; ohne Arbeitssatz nichts.</summary>
    private void Setzen(Action<KaeltemaschineDaten> setzen)
    {
        // Read once so that the null check and the write act on the same record.
        var d = Arbeit;
        if (d == null) return;
        setzen(d);
        // Raised after every write to an existing record, including when SorptionSetzen or
        // R744Setzen skipped the change because the sub-record is null.
        Geaendert?.Invoke();
    }

    /// <summary>
    /// A missing Sorption block swallows the write silently; the main record is not given a new
    /// one.
    /// </summary>
    private void SorptionSetzen(Action<KaeltemaschineSorptionDaten> setzen) =>
        Setzen(d => { if (d.Sorption != null) setzen(d.Sorption); });

    private void R744Setzen(Action<KaeltemaschineR744Daten> setzen) =>
        Setzen(d => { if (d.R744 != null) setzen(d.R744); });

    /// <summary>Die Einträge einer Textliste: Schlüssel ist der Platz, Text der Listentext.</summary>
    internal static IReadOnlyList<KiWahleintrag> Wahl(IReadOnlyList<string>? liste, IReadOnlyList<int>? nur = null) =>
        (liste ?? []).Select((text, platz) => (text, platz))
            .Where(e => nur == null || nur.Contains(e.platz))
            .Select(e => new KiWahleintrag(e.platz.ToString(CultureInfo.InvariantCulture), e.text))
            .ToList();

    /// <summary>Der Schlüssel zum Platz; leer ohne Wahl.</summary>
    internal static string Schluessel(int? platz) =>
        platz is int p ? p.ToString(CultureInfo.InvariantCulture) : "";

    /// <summary>
    /// Der Platz zum Eingabewert: ein Schlüssel (Platz in der Liste) oder ein Listentext
    /// (ohne Rücksicht auf Groß- und Kleinschreibung, Ränder zählen nicht). Leeres ergibt
    /// <c>null</c> (keine Wahl); Unbekanntes lässt den alten Platz stehen.
    /// </summary>
    internal static int? Platz(IReadOnlyList<string>? liste, string? wert, int? bisher)
    {
        // Null, empty and whitespace-only input all end here as null, which clears the selection.
        string w = (wert ?? "").Trim();
        if (w.Length == 0) return null;
        var l = liste ?? [];
        // A key takes precedence over a text match. With the list ["Luft","Wasser"], "1" gives 1
        // and " wasser " gives 1. "5" and "-1" fail the range check, fall through to the text
        // search, and without a match the old position is kept.
        if (int.TryParse(w, NumberStyles.Integer, CultureInfo.InvariantCulture, out int p) && p >= 0 && p < l.Count)
            return p;
        // With duplicate texts the first position wins.
        for (int i = 0; i < l.Count; i++)
            if (string.Equals(l[i]?.Trim(), w, StringComparison.OrdinalIgnoreCase)) return i;
        // Unknown input leaves the position unchanged rather than clearing it. Only empty input
        // clears it.
        return bisher;
    }

    // ---------------- Satz ----------------

    public IReadOnlyList<KiWahleintrag> KaeltemaschineWahl => SatzEintraege?.Invoke() ?? [];

    /// <summary>
    /// Goes to SatzSetzen, not Setzen, so it works without a working record and does not raise
    /// Geaendert.
    /// </summary>
    public string Kaeltemaschine
    {
        get => SatzLesen?.Invoke() ?? "";
        set => SatzSetzen?.Invoke(value ?? "");
    }

    // ---------------- Kenndaten ----------------

    public string Bezeichner { get => Arbeit?.Bezeichner ?? ""; set => Setzen(d => d.Bezeichner = value ?? ""); }
    /// <summary>
    /// Text fields store "" instead of null; numeric fields below accept null, which clears the
    /// value.
    /// </summary>
    public string Firma { get => Arbeit?.Firma ?? ""; set => Setzen(d => d.Firma = value ?? ""); }
    public string Typ { get => Arbeit?.Typ ?? ""; set => Setzen(d => d.Typ = value ?? ""); }
    public string Beschreibung { get => Arbeit?.Beschreibung ?? ""; set => Setzen(d => d.Beschreibung = value ?? ""); }
    public double? Nennkaelteleistung { get => Arbeit?.Nennkaelteleistung; set => Setzen(d => d.Nennkaelteleistung = value); }
    public double? NennEer { get => Arbeit?.NennEer; set => Setzen(d => d.NennEer = value); }
    public double? Mindestteillast { get => Arbeit?.Mindestteillast; set => Setzen(d => d.Mindestteillast = value); }
    public double? Hilfsstrom { get => Arbeit?.Hilfsstrom; set => Setzen(d => d.Hilfsstrom = value); }
    public double? KaltwasserMin { get => Arbeit?.KaltwasserMin; set => Setzen(d => d.KaltwasserMin = value); }
    public double? Gwp { get => Arbeit?.Gwp; set => Setzen(d => d.Gwp = value); }
    public double? Fuellmenge { get => Arbeit?.Fuellmenge; set => Setzen(d => d.Fuellmenge = value); }
    public double? Saisonkennzahl { get => Arbeit?.Saisonkennzahl; set => Setzen(d => d.Saisonkennzahl = value); }

    /// <summary>Die Kältemittel der Tabelle: Schlüssel ist das Kürzel.</summary>
    public IReadOnlyList<KiWahleintrag> KaeltemittelWahl =>
        (Kaeltemittelliste?.Invoke() ?? []).Select(e => new KiWahleintrag(e.Code, e.Text)).ToList();

    /// <summary>Das Kürzel des Kältemittels; ein Klartext der Tabelle wird auf sein Kürzel gebracht.</summary>
    public string Kaeltemittel
    {
        // The record holds the refrigerant code, not a list position, so this field does not use
        // Wahl, Schluessel or Platz.
        get => Arbeit?.Kaeltemittel ?? "";
        set
        {
            // Matching compares trimmed table texts only, ignoring case. For an entry with Code
            // "A" and Text "Alpha", "alpha" stores "A", while "A" or any unknown value is stored
            // trimmed as given, and empty input stores "".
            string w = (value ?? "").Trim();
            var treffer = (Kaeltemittelliste?.Invoke() ?? [])
                .FirstOrDefault(e => string.Equals(e.Text?.Trim(), w, StringComparison.OrdinalIgnoreCase));
            // The table lookup runs before Setzen, even when there is no working record.
            Setzen(d => d.Kaeltemittel = treffer?.Code ?? w);
        }
    }

    public IReadOnlyList<KiWahleintrag> RueckkuehlartWahl => Wahl(Rueckkuehlarten?.Invoke());
    /// <summary>
    /// Same pattern for every selection field below: read as key, set by key or list text through
    /// Platz.
    /// </summary>
    public string Rueckkuehlart
    {
        get => Schluessel(Arbeit?.RueckkuehlartIndex);
        // The current position is read inside the lambda, so an unknown input writes back the
        // value already in the record.
        set => Setzen(d => d.RueckkuehlartIndex = Platz(Rueckkuehlarten?.Invoke(), value, d.RueckkuehlartIndex));
    }

    public IReadOnlyList<KiWahleintrag> GeraeteartWahl => Wahl(Geraetearten?.Invoke());
    public string Geraeteart
    {
        get => Schluessel(Arbeit?.GeraeteartIndex);
        set => Setzen(d => d.GeraeteartIndex = Platz(Geraetearten?.Invoke(), value, d.GeraeteartIndex));
    }

    public IReadOnlyList<KiWahleintrag> SaisonArtWahl => Wahl(SaisonArten?.Invoke());
    public string SaisonArt
    {
        get => Schluessel(Arbeit?.SaisonArtIndex);
        set => Setzen(d => d.SaisonArtIndex = Platz(SaisonArten?.Invoke(), value, d.SaisonArtIndex));
    }

    // ---------------- Teillast ----------------

    public IReadOnlyList<KiWahleintrag> TeillastWegWahl => Wahl(TeillastWege?.Invoke());
    public string TeillastWeg
    {
        // The teillast position refers to TeillastWege as supplied by the host, so its keys depend
        // on that list's order.
        get => Schluessel(Arbeit?.TeillastWegIndex);
        set => Setzen(d => d.TeillastWegIndex = Platz(TeillastWege?.Invoke(), value, d.TeillastWegIndex));
    }

    public IReadOnlyList<KiWahleintrag> VerdichterregelungWahl => Wahl(Verdichterregelungen?.Invoke());
    public string Verdichterregelung
    {
        get => Schluessel(Arbeit?.VerdichterregelungIndex);
        set => Setzen(d => d.VerdichterregelungIndex = Platz(Verdichterregelungen?.Invoke(), value, d.VerdichterregelungIndex));
    }

    /// <summary>
    /// Plain pass-through of the curve coefficients with no range checks here.
    /// </summary>
    public double? KurveA { get => Arbeit?.KurveA; set => Setzen(d => d.KurveA = value); }
    public double? KurveB { get => Arbeit?.KurveB; set => Setzen(d => d.KurveB = value); }
    public double? KurveC { get => Arbeit?.KurveC; set => Setzen(d => d.KurveC = value); }
    public double? KurveLastgradMin { get => Arbeit?.KurveLastgradMin; set => Setzen(d => d.KurveLastgradMin = value); }
    public double? Cd { get => Arbeit?.Cd; set => Setzen(d => d.Cd = value); }

    /// <summary>
    /// Keys of this selection refer to positions in Randwege.
    /// </summary>
    public IReadOnlyList<KiWahleintrag> KennfeldrandWahl => Wahl(Randwege?.Invoke());
    public string Kennfeldrand
    {
        get => Schluessel(Arbeit?.RandwegIndex);
        set => Setzen(d => d.RandwegIndex = Platz(Randwege?.Invoke(), value, d.RandwegIndex));
    }

    /// <summary>Die Kennlinienpunkte (Pfad <c>Kennlinie[].Spalte</c>); leer ohne Arbeitssatz.</summary>
    public IReadOnlyList<KaeltemaschinePunktDaten> Kennlinie => Arbeit?.Kennlinie ?? [];

    // ---------------- Sorption (nur mit Sorptionswerten) ----------------

    public IReadOnlyList<KiWahleintrag> SorptionBauartWahl => Wahl(SorptionTexte.Bauarten, SorptionRegeln?.Invoke()?.FreigegebeneBauarten);
    /// <summary>
    /// The offered entries are filtered by SorptionRegeln but keep their full-list positions as
    /// keys. With released Bauarten [0, 2], the keys are "0" and "2".
    /// </summary>
    public string SorptionBauart
    {
        get => Schluessel(Arbeit?.Sorption?.BauartIndex);
        // Platz resolves against the unfiltered Bauarten list, so the release filter only shapes
        // what is offered, not what is accepted.
        set => SorptionSetzen(s => s.BauartIndex = Platz(SorptionTexte.Bauarten, value, s.BauartIndex));
    }

    /// <summary>
    /// Same filtering as the Bauart: released media keep their original positions as keys.
    /// </summary>
    public IReadOnlyList<KiWahleintrag> SorptionMediumWahl => Wahl(SorptionTexte.Medien, SorptionRegeln?.Invoke()?.FreigegebeneMedien);
    public string SorptionMedium
    {
        get => Schluessel(Arbeit?.Sorption?.MediumIndex);
        set => SorptionSetzen(s => s.MediumIndex = Platz(SorptionTexte.Medien, value, s.MediumIndex));
    }

    /// <summary>
    /// Herkunft has no release filter and always offers the full list.
    /// </summary>
    public IReadOnlyList<KiWahleintrag> SorptionHerkunftWahl => Wahl(SorptionTexte.Herkuenfte);
    public string SorptionHerkunft
    {
        get => Schluessel(Arbeit?.Sorption?.HerkunftIndex);
        set => SorptionSetzen(s => s.HerkunftIndex = Platz(SorptionTexte.Herkuenfte, value, s.HerkunftIndex));
    }

    /// <summary>
    /// Every Sorption getter reads null while the record or its Sorption block is missing.
    /// </summary>
    public double? SorptionNennZeta { get => Arbeit?.Sorption?.NennZeta; set => SorptionSetzen(s => s.NennZeta = value); }
    public double? SorptionNennAntrieb { get => Arbeit?.Sorption?.NennAntrieb; set => SorptionSetzen(s => s.NennAntrieb = value); }
    public double? SorptionNennAntriebSpreizung { get => Arbeit?.Sorption?.NennAntriebSpreizung; set => SorptionSetzen(s => s.NennAntriebSpreizung = value); }
    public double? SorptionNennKuehlwasser { get => Arbeit?.Sorption?.NennKuehlwasser; set => SorptionSetzen(s => s.NennKuehlwasser = value); }
    public double? SorptionNennKuehlwasserSpreizung { get => Arbeit?.Sorption?.NennKuehlwasserSpreizung; set => SorptionSetzen(s => s.NennKuehlwasserSpreizung = value); }
    public double? SorptionNennKaltwasser { get => Arbeit?.Sorption?.NennKaltwasser; set => SorptionSetzen(s => s.NennKaltwasser = value); }
    public double? SorptionNennKaltwasserSpreizung { get => Arbeit?.Sorption?.NennKaltwasserSpreizung; set => SorptionSetzen(s => s.NennKaltwasserSpreizung = value); }
    public double? SorptionAntriebMin { get => Arbeit?.Sorption?.AntriebMin; set => SorptionSetzen(s => s.AntriebMin = value); }
    public double? SorptionAntriebMax { get => Arbeit?.Sorption?.AntriebMax; set => SorptionSetzen(s => s.AntriebMax = value); }
    public double? SorptionKuehlwasserMin { get => Arbeit?.Sorption?.KuehlwasserMin; set => SorptionSetzen(s => s.KuehlwasserMin = value); }
    public double? SorptionKuehlwasserMax { get => Arbeit?.Sorption?.KuehlwasserMax; set => SorptionSetzen(s => s.KuehlwasserMax = value); }
    public double? SorptionHilfsstrom { get => Arbeit?.Sorption?.Hilfsstrom; set => SorptionSetzen(s => s.Hilfsstrom = value); }
    public double? SorptionBrennerWirkungsgrad { get => Arbeit?.Sorption?.BrennerWirkungsgrad; set => SorptionSetzen(s => s.BrennerWirkungsgrad = value); }
    public double? SorptionAnfahrverlust { get => Arbeit?.Sorption?.Anfahrverlust; set => SorptionSetzen(s => s.Anfahrverlust = value); }
    /// <summary>
    /// The only integer field of the view; the others are double?.
    /// </summary>
    public int? SorptionMindestlaufzeit { get => Arbeit?.Sorption?.Mindestlaufzeit; set => SorptionSetzen(s => s.Mindestlaufzeit = value); }

    /// <summary>Die Stützpunkte der Sorptionsmaschine (Pfad <c>SorptionPunkte[].Spalte</c>).</summary>
    public IReadOnlyList<SorptionPunktDaten> SorptionPunkte => Arbeit?.Sorption?.Punkte ?? [];

    // ---------------- R744 (nur mit R744-Werten) ----------------

    public bool R744Kreisprozess { get => Arbeit?.R744?.Kreisprozess ?? false; set => R744Setzen(r => r.Kreisprozess = value); }
    /// <summary>
    /// R744 number fields read null without the R744 block; the two flags read false instead.
    /// </summary>
    public double? R744Approach { get => Arbeit?.R744?.Approach; set => R744Setzen(r => r.Approach = value); }
    public double? R744Graedigkeit { get => Arbeit?.R744?.Graedigkeit; set => R744Setzen(r => r.Graedigkeit = value); }
    public double? R744VerfluessigungMin { get => Arbeit?.R744?.VerfluessigungMin; set => R744Setzen(r => r.VerfluessigungMin = value); }
    public double? R744Unterkuehlung { get => Arbeit?.R744?.Unterkuehlung; set => R744Setzen(r => r.Unterkuehlung = value); }
    public double? R744Umschalt { get => Arbeit?.R744?.Umschalt; set => R744Setzen(r => r.Umschalt = value); }
    public double? R744VerdampferGraedigkeit { get => Arbeit?.R744?.VerdampferGraedigkeit; set => R744Setzen(r => r.VerdampferGraedigkeit = value); }
    public double? R744Ueberhitzung { get => Arbeit?.R744?.Ueberhitzung; set => R744Setzen(r => r.Ueberhitzung = value); }
    public double? R744HochdruckMax { get => Arbeit?.R744?.HochdruckMax; set => R744Setzen(r => r.HochdruckMax = value); }
    public double? R744EtaIsA { get => Arbeit?.R744?.EtaIsA; set => R744Setzen(r => r.EtaIsA = value); }
    public double? R744EtaIsB { get => Arbeit?.R744?.EtaIsB; set => R744Setzen(r => r.EtaIsB = value); }
    public double? R744Variantenfaktor { get => Arbeit?.R744?.Variantenfaktor; set => R744Setzen(r => r.Variantenfaktor = value); }
    public double? R744EjektorWirkungsgrad { get => Arbeit?.R744?.EjektorWirkungsgrad; set => R744Setzen(r => r.EjektorWirkungsgrad = value); }
    public double? R744MitteldruckBar { get => Arbeit?.R744?.MitteldruckBar; set => R744Setzen(r => r.MitteldruckBar = value); }
    public double? R744MitteldruckMaxBar { get => Arbeit?.R744?.MitteldruckMaxBar; set => R744Setzen(r => r.MitteldruckMaxBar = value); }
    /// <summary>
    /// false is also what reads back when the R744 block is missing, so it cannot be told apart
    /// from an explicit false.
    /// </summary>
    public bool R744EjektorNurTranskritisch { get => Arbeit?.R744?.EjektorNurTranskritisch ?? false; set => R744Setzen(r => r.EjektorNurTranskritisch = value); }

    /// <summary>
    /// The keys refer to positions in the static R744 text instance, not in any text set supplied
    /// by the host.
    /// </summary>
    public IReadOnlyList<KiWahleintrag> R744SystemvarianteWahl => Wahl(R744Texte.Systemvarianten);
    public string R744Systemvariante
    {
        get => Schluessel(Arbeit?.R744?.SystemvarianteIndex);
        set => R744Setzen(r => r.SystemvarianteIndex = Platz(R744Texte.Systemvarianten, value, r.SystemvarianteIndex));
    }

    // ---------------- Freikühlung ----------------

    public double? FkLeistung { get => Arbeit?.FkLeistung; set => Setzen(d => d.FkLeistung = value); }
    /// <summary>
    /// Free-cooling fields sit directly on the main record and need no sub-record.
    /// </summary>
    public double? FkAussen { get => Arbeit?.FkAussen; set => Setzen(d => d.FkAussen = value); }
    public double? FkRuecklauf { get => Arbeit?.FkRuecklauf; set => Setzen(d => d.FkRuecklauf = value); }
    public double? FkHilfsstrom { get => Arbeit?.FkHilfsstrom; set => Setzen(d => d.FkHilfsstrom = value); }
}
