/*
 * Presents the working copy of a cooling-plant dialog to the assistant as plain string, number and
 * boolean properties, using delegates the dialog supplies at construction. Every read calls
 * ArbeitLesen again, and every write except the plant and year goes through Setzen, which changes
 * the working copy and then raises Geaendert. Choice fields turn stored ids into keys through
 * Schluessel and back through Id. Multi-id fields use Namen and Ids, and block windows go through
 * SperrfensterLesen, so what is written can be read back in the same text form.
 */
using System.Globalization;
using EPOS.UI.Dialoge.Waermepumpe;
using KiKern;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Die Sicht des Assistenten auf den Kältemaschinen-Anlagendialog (Pfade
/// <c>KaeltemaschineAnlageKiSicht.&lt;Eigenschaft&gt;</c>): die gewählte Anlage über
/// <see cref="AnlageLesen"/>/<see cref="AnlageSetzen"/>, das Inbetriebnahmejahr über
/// <see cref="JahrLesen"/>/<see cref="JahrSetzen"/>, alle übrigen Felder in der Arbeitskopie aus
/// <see cref="ArbeitLesen"/>. Ohne Arbeitskopie lesen sich die Felder leer und jedes Setzen bleibt
/// ohne Wirkung. Wertelisten tragen als Schlüssel die Id (Träger, Rückkühlwerk, Puffer, Profile)
/// oder die Blattkennung als Zahl (Kopplungs- und Sorptionswahlen); gesetzt wird über den
/// Schlüssel oder den Text eines Eintrags. Die Gerätewerte der Teillast sind nur zu lesen.
/// </summary>
public sealed class KaeltemaschineAnlageKiSicht
{
    /// <summary>
    /// The plant getters and setters call these with ?., so if they are left unset, reads give an
    /// empty plant name and writes do nothing instead of throwing.
    /// </summary>
    public Func<string> AnlageLesen { get; init; } = null!;
    public Action<string> AnlageSetzen { get; init; } = null!;
    public Func<IReadOnlyList<KiWahleintrag>>? AnlageEintraege { get; init; }

    /// <summary>Die Stromträger als (Id, Name).</summary>
    public Func<IReadOnlyList<(int, string)>>? Stromtraeger { get; init; }

    /// <summary>
    /// This is called on each property access, so every read or write acts on whatever working copy
    /// the dialog holds at that moment, not on a copy cached here.
    /// </summary>
    public Func<KaeltemaschineAnlageDaten?> ArbeitLesen { get; init; } = null!;
    public Func<int?>? JahrLesen { get; init; }
    public Action<int?>? JahrSetzen { get; init; }
    public Func<RueckkuehlungGaben>? Rueckkuehlwerke { get; init; }
    public Func<SorptionAnlageGaben>? SorptionGaben { get; init; }

    /// <summary>Meldet, dass ein Feld gesetzt wurde.</summary>
    public Action? Geaendert { get; init; }

    private static readonly KopplungTexte KopplungTexte = new();
    private static readonly KaeltemaschineSorptionTexte SorptionTexte = new();

    /// <summary>
    /// The ?. means an unset ArbeitLesen behaves like a dialog with no working copy.
    /// </summary>
    private KaeltemaschineAnlageDaten? Arbeit => ArbeitLesen?.Invoke();

    /// <summary>
    /// This is the shared write path. Geaendert fires only after a working copy was found and the
    /// change was applied. It fires even when Id kept the old value because the text was unknown.
    /// </summary>
    private void Setzen(Action<KaeltemaschineAnlageDaten> setzen)
    {
        var d = Arbeit;
        if (d == null) return;
        setzen(d);
        Geaendert?.Invoke();
    }

    /// <summary>
    /// Ids become invariant-culture strings, so the keys offered here are exactly what Id can parse
    /// back. A null list gives an empty choice list.
    /// </summary>
    private static IReadOnlyList<KiWahleintrag> IdWahl(IEnumerable<(int Id, string Name)>? liste) =>
        (liste ?? []).Select(e => new KiWahleintrag(e.Id.ToString(CultureInfo.InvariantCulture), e.Name)).ToList();

    /// <summary>
    /// Die Id zum Eingabewert: der Schlüssel (eine Id der Liste) oder der Name eines Eintrags
    /// (ohne Rücksicht auf Groß- und Kleinschreibung). Leeres ergibt <c>null</c>, Unbekanntes lässt
    /// die alte Id stehen.
    /// </summary>
    internal static int? Id(IEnumerable<(int Id, string Name)>? liste, string? wert, int? bisher)
    {
        // Input that is empty or only whitespace returns null, which clears the choice instead of
        // keeping it.
        string w = (wert ?? "").Trim();
        if (w.Length == 0) return null;
        var l = (liste ?? []).ToList();
        // A number counts as a key only if it is an id in the list. For the list
        // (3,"Strom"),(7,"Gas"), "7" gives 7, while "5" falls through to the name search.
        if (int.TryParse(w, NumberStyles.Integer, CultureInfo.InvariantCulture, out int id) && l.Any(e => e.Id == id))
            return id;
        // The name search trims stored names and ignores case, so "gas" and " Gas " both give 7 in
        // the example above.
        foreach (var e in l)
            if (string.Equals(e.Name?.Trim(), w, StringComparison.OrdinalIgnoreCase)) return e.Id;
        // If neither the key nor a name matches, the caller's current value comes back, so a bad
        // entry leaves the field as it was.
        return bisher;
    }

    /// <summary>
    /// Formatting is delegated to the catalogue view, so both assistant views show ids as keys in
    /// the same way.
    /// </summary>
    private static string Schluessel(int? id) => KaeltemaschineKatalogKiSicht.Schluessel(id);

    private IEnumerable<(int Id, string Name)> Traeger => (Stromtraeger?.Invoke() ?? []).Select(t => (t.Item1, t.Item2));

    /// <summary>
    /// Only the Katalog entries of the cooling-tower offer can be chosen; their Text serves as the
    /// name.
    /// </summary>
    private IEnumerable<(int Id, string Name)> RueckkuehlwerkListe =>
        (Rueckkuehlwerke?.Invoke()?.Katalog ?? []).Select(e => (e.Id, e.Text));

    /// <summary>
    /// The ids are KopplungszielWahl constants, so the values stored in the working copy are those
    /// constants. The array order is the order the assistant is offered.
    /// </summary>
    private static readonly (int Id, string Name)[] Waermeziele =
    [
        (KopplungszielWahl.HEIZKREIS_BEIDES, KopplungTexte.ZielHeizkreisBeides),
        (KopplungszielWahl.HEIZKREIS_HEIZUNG, KopplungTexte.ZielHeizkreisHeizung),
        (KopplungszielWahl.HEIZKREIS_WARMWASSER, KopplungTexte.ZielHeizkreisWarmwasser),
        (KopplungszielWahl.PROZESSWAERME, KopplungTexte.ZielProzesswaerme),
    ];

    private static readonly (int Id, string Name)[] Kaelteziele =
    [
        (KopplungszielWahl.RAUMKUEHLUNG, KopplungTexte.ZielRaumkuehlung),
        (KopplungszielWahl.PROZESSKAELTE, KopplungTexte.ZielProzesskaelte),
    ];

    private static readonly (int Id, string Name)[] Fuehrungen =
    [
        (KopplungszielWahl.FUEHRUNG_SCHNITTMENGE, KopplungTexte.FuehrungSchnittmenge),
        (KopplungszielWahl.FUEHRUNG_KAELTE, KopplungTexte.FuehrungKaelte),
        (KopplungszielWahl.FUEHRUNG_WAERME, KopplungTexte.FuehrungWaerme),
    ];

    /// <summary>
    /// Unlike the target lists, the names here are the KI_ constants of KopplungWrgWahl, not texts
    /// from KopplungTexte.
    /// </summary>
    private static readonly (int Id, string Name)[] WrgUeberschuesse =
    [
        (KopplungWrgWahl.LUFT, KopplungWrgWahl.KI_LUFT),
        (KopplungWrgWahl.SPEICHER, KopplungWrgWahl.KI_SPEICHER),
    ];

    /// <summary>
    /// A text's position becomes its id. For example, ["a","b"] gives (0,"a"),(1,"b"), so
    /// reordering the text lists changes what stored values mean.
    /// </summary>
    private static IEnumerable<(int Id, string Name)> Plaetze(IReadOnlyList<string> texte) =>
        texte.Select((t, i) => (i, t));

    // ---------------- Anlage ----------------

    public IReadOnlyList<KiWahleintrag> AnlageWahl => AnlageEintraege?.Invoke() ?? [];

    public string Anlage
    {
        get => AnlageLesen?.Invoke() ?? "";
        // A null value is passed on as an empty string. Geaendert is not raised here, because the
        // plant switch is left to AnlageSetzen.
        set => AnlageSetzen?.Invoke(value ?? "");
    }

    public int? Inbetriebnahmejahr
    {
        get => JahrLesen?.Invoke();
        // The year bypasses Setzen, so it can be written without a working copy. It still raises
        // Geaendert, but only when a setter exists.
        set { if (JahrSetzen == null) return; JahrSetzen(value); Geaendert?.Invoke(); }
    }

    public string Bezeichner { get => Arbeit?.Bezeichner ?? ""; set => Setzen(d => d.Bezeichner = value ?? ""); }
    public int? Anzahl { get => Arbeit?.Anzahl; set => Setzen(d => d.Anzahl = value); }
    public double? KuehlVorlauf { get => Arbeit?.KuehlVorlauf; set => Setzen(d => d.KuehlVorlauf = value); }
    public double? Hilfsstrom { get => Arbeit?.KuehlHilfsstromanteil; set => Setzen(d => d.KuehlHilfsstromanteil = value); }
    public bool EigenerZaehler { get => Arbeit?.KuehlEigenerZaehler ?? false; set => Setzen(d => d.KuehlEigenerZaehler = value); }

    public IReadOnlyList<KiWahleintrag> KuehltraegerWahl => IdWahl(Traeger);
    public string Kuehltraeger
    {
        get => Schluessel(Arbeit?.KuehlCarrierId);
        // The current carrier id is passed as the fallback, so unknown text leaves the carrier
        // unchanged and empty text clears it.
        set => Setzen(d => d.KuehlCarrierId = Id(Traeger, value, d.KuehlCarrierId));
    }

    public IReadOnlyList<KiWahleintrag> RueckkuehlwerkWahl => IdWahl(RueckkuehlwerkListe);
    public string Rueckkuehlwerk
    {
        get => Schluessel(Arbeit?.RueckkuehlwerkWahl);
        set => Setzen(d => d.RueckkuehlwerkWahl = Id(RueckkuehlwerkListe, value, d.RueckkuehlwerkWahl));
    }

    // ---------------- Kopplung ----------------

    public bool KopplungAktiv { get => Arbeit?.KopplungAktiv ?? false; set => Setzen(d => d.KopplungAktiv = value); }

    public IReadOnlyList<KiWahleintrag> KopplungFuehrungWahl => IdWahl(Fuehrungen);
    public string KopplungFuehrung
    {
        // The lead mode has no field of its own here; it is read and written through the
        // KopplungszielWahl helpers on the working copy.
        get => Arbeit is { } d ? Schluessel(KopplungszielWahl.Fuehrung(d)) : "";
        // Id falls back to the lead mode currently derived from the working copy, so an unknown
        // name writes that same value back through FuehrungSetzen.
        set => Setzen(d => KopplungszielWahl.FuehrungSetzen(d, Id(Fuehrungen, value, KopplungszielWahl.Fuehrung(d))));
    }

    public IReadOnlyList<KiWahleintrag> KopplungWaermezielWahl => IdWahl(Waermeziele);
    public string KopplungWaermeziel
    {
        get => Arbeit is { } d ? Schluessel(KopplungszielWahl.Waerme(d)) : "";
        set => Setzen(d => KopplungszielWahl.WaermeSetzen(d, Id(Waermeziele, value, KopplungszielWahl.Waerme(d))));
    }

    public IReadOnlyList<KiWahleintrag> KopplungKaeltezielWahl => IdWahl(Kaelteziele);
    public string KopplungKaelteziel
    {
        get => Arbeit is { } d ? Schluessel(KopplungszielWahl.Kaelte(d)) : "";
        set => Setzen(d => KopplungszielWahl.KaelteSetzen(d, Id(Kaelteziele, value, KopplungszielWahl.Kaelte(d))));
    }

    public double? KopplungKondVorlaufMax { get => Arbeit?.KopplungKondVorlaufMax; set => Setzen(d => d.KopplungKondVorlaufMax = value); }
    public double? KopplungGraedigkeit { get => Arbeit?.KopplungGraedigkeitK; set => Setzen(d => d.KopplungGraedigkeitK = value); }
    public double? KopplungGrenzleistungszahl { get => Arbeit?.KopplungGrenzleistungszahl; set => Setzen(d => d.KopplungGrenzleistungszahl = value); }

    /// <summary>Der Vorschlag der Grenzleistungszahl mit seiner Herleitung; nur zu lesen.</summary>
    public string KopplungGrenzleistungszahlVorschlag
    {
        get
        {
            var d = Arbeit;
            // With no suggested value, the text is empty, even if a derivation is present.
            if (d?.WrgVorschlagWert is not double w) return "";
            // This uses the current culture, unlike the invariant keys. For example, 3.456 shows
            // as "3,46" under a comma-decimal culture, and the derivation, if any, is appended in
            // parentheses after trimming.
            string wert = w.ToString("0.##", CultureInfo.CurrentCulture);
            return string.IsNullOrWhiteSpace(d.WrgVorschlagHerleitung) ? wert : wert + " (" + d.WrgVorschlagHerleitung.Trim() + ")";
        }
    }

    public double? KopplungHochdruckMax { get => Arbeit?.KopplungHochdruckMaxBar; set => Setzen(d => d.KopplungHochdruckMaxBar = value); }
    public double? KopplungWrgLeistungMax { get => Arbeit?.KopplungWrgLeistungMaxKw; set => Setzen(d => d.KopplungWrgLeistungMaxKw = value); }

    public IReadOnlyList<KiWahleintrag> KopplungWrgUeberschussWahl => IdWahl(WrgUeberschuesse);
    public string KopplungWrgUeberschuss
    {
        get => Arbeit is { } d ? Schluessel(KopplungWrgWahl.Waerme(d)) : "";
        set => Setzen(d => KopplungWrgWahl.WaermeSetzen(d, Id(WrgUeberschuesse, value, KopplungWrgWahl.Waerme(d))));
    }

    // ---------------- Sorptionsantrieb ----------------

    public IReadOnlyList<KiWahleintrag> SorptionWegWahl => IdWahl(Plaetze(SorptionTexte.Wege));
    public string SorptionWeg
    {
        get => Schluessel(Arbeit?.SorptionWeg);
        set => Setzen(d => d.SorptionWeg = Id(Plaetze(SorptionTexte.Wege), value, d.SorptionWeg));
    }

    public IReadOnlyList<KiWahleintrag> SorptionTraegerWahl => IdWahl(SorptionGaben?.Invoke()?.Traeger);
    public string SorptionTraeger
    {
        get => Schluessel(Arbeit?.SorptionTraegerId);
        // SorptionGaben is invoked again for each read and inside the setter, so the carrier list
        // is current at the moment of the write.
        set => Setzen(d => d.SorptionTraegerId = Id(SorptionGaben?.Invoke()?.Traeger, value, d.SorptionTraegerId));
    }

    public double? SorptionLeistungMax { get => Arbeit?.SorptionLeistungMax; set => Setzen(d => d.SorptionLeistungMax = value); }
    public double? SorptionVorlauf { get => Arbeit?.SorptionVorlauf; set => Setzen(d => d.SorptionVorlauf = value); }

    /// <summary>Kältegeführt (Platz 0) oder wärmegeführt (Platz 1).</summary>
    public IReadOnlyList<KiWahleintrag> SorptionFuehrungWahl => IdWahl(Plaetze(SorptionTexte.Fuehrungen));
    public string SorptionFuehrung
    {
        get => Arbeit is { } d ? Schluessel(d.SorptionWaermegefuehrt ? 1 : 0) : "";
        // For example, "1" or the name at position 1 sets heat-led. Unknown text keeps the current
        // position. Empty text makes Id return null, which is not 1, so it switches the plant to
        // cold-led.
        set => Setzen(d => d.SorptionWaermegefuehrt = Id(Plaetze(SorptionTexte.Fuehrungen), value, d.SorptionWaermegefuehrt ? 1 : 0) == 1);
    }

    public double? SorptionFreigabe { get => Arbeit?.SorptionFreigabe; set => Setzen(d => d.SorptionFreigabe = value); }

    public IReadOnlyList<KiWahleintrag> SorptionBindungWahl => IdWahl(Plaetze(SorptionTexte.Bindungen));
    public string SorptionBindung
    {
        get => Schluessel(Arbeit?.SorptionBindung);
        set => Setzen(d => d.SorptionBindung = Id(Plaetze(SorptionTexte.Bindungen), value, d.SorptionBindung));
    }

    /// <summary>
    /// Both the heat sources and the buffer chargers resolve against these candidates, keyed by
    /// AnlagenId.
    /// </summary>
    private IEnumerable<(int Id, string Name)> Quellkandidaten =>
        (SorptionGaben?.Invoke()?.Kandidaten ?? []).Select(k => (k.AnlagenId, k.Name));

    /// <summary>Die Wärmequellen als Namen, durch „; “ getrennt; gesetzt über Ids oder Namen der Kandidaten.</summary>
    public string SorptionQuellen
    {
        get => Namen(Arbeit?.SorptionQuellen, Quellkandidaten);
        // The whole source list is replaced. Entries that match no candidate are dropped, so the
        // written list can be shorter than the text.
        set => Setzen(d => d.SorptionQuellen = Ids(value, Quellkandidaten));
    }

    private IEnumerable<(int Id, string Name)> Pufferliste => SorptionGaben?.Invoke()?.Puffer ?? [];

    public IReadOnlyList<KiWahleintrag> SorptionPufferWahl => IdWahl(Pufferliste);
    public string SorptionPuffer
    {
        get => Schluessel(Arbeit?.SorptionPufferId);
        set => Setzen(d => d.SorptionPufferId = Id(Pufferliste, value, d.SorptionPufferId));
    }

    /// <summary>Die Lader des Puffers als Namen, durch „; “ getrennt.</summary>
    public string SorptionPufferLader
    {
        get => Namen(Arbeit?.SorptionPufferLader, Quellkandidaten);
        set => Setzen(d => d.SorptionPufferLader = Ids(value, Quellkandidaten));
    }

    /// <summary>
    /// true asks the offer for waste-heat profiles, false for temperature profiles. A missing offer
    /// or a missing profile delegate gives no choices.
    /// </summary>
    private IEnumerable<(int Id, string Name)> Profile(bool abwaerme) =>
        SorptionGaben?.Invoke()?.Profile?.Invoke(abwaerme) ?? [];

    public IReadOnlyList<KiWahleintrag> SorptionAbwaermeProfilWahl => IdWahl(Profile(true));
    public string SorptionAbwaermeProfil
    {
        get => Schluessel(Arbeit?.SorptionAbwaermeProfilId);
        set => Setzen(d => d.SorptionAbwaermeProfilId = Id(Profile(true), value, d.SorptionAbwaermeProfilId));
    }

    public IReadOnlyList<KiWahleintrag> SorptionTemperaturProfilWahl => IdWahl(Profile(false));
    public string SorptionTemperaturProfil
    {
        get => Schluessel(Arbeit?.SorptionTemperaturProfilId);
        set => Setzen(d => d.SorptionTemperaturProfilId = Id(Profile(false), value, d.SorptionTemperaturProfilId));
    }

    /// <summary>Die Namen zu den Ids (unbekannte Ids als Zahl), durch „; “ getrennt.</summary>
    internal static string Namen(IEnumerable<int>? ids, IEnumerable<(int Id, string Name)> liste)
    {
        var l = liste.ToList();
        // For a duplicated id, the first matching entry supplies the name. For example, ids [4,9]
        // with the list (4,"BHKW") give "BHKW; 9".
        return string.Join("; ", (ids ?? []).Select(id =>
            l.Where(e => e.Id == id).Select(e => e.Name).FirstOrDefault() ?? id.ToString(CultureInfo.InvariantCulture)));
    }

    /// <summary>
    /// Die Ids zu einer durch „;“ oder „,“ getrennten Aufzählung von Ids oder Namen der Liste;
    /// Unbekanntes fällt weg, Doppeltes zählt einmal.
    /// </summary>
    internal static List<int> Ids(string? text, IEnumerable<(int Id, string Name)> liste)
    {
        var l = liste.ToList();
        var ids = new List<int>();
        // Both separators are accepted, and empty or blank parts are skipped before each part is
        // resolved like a single choice.
        foreach (string teil in (text ?? "").Split([';', ','], StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
            if (Id(l, teil, null) is int id && !ids.Contains(id)) ids.Add(id);
        return ids;
    }

    // ---------------- Gerätewerte der Teillast (nur lesen) ----------------

    public string TeillastWeg => Arbeit?.Geraet?.TeillastWeg ?? "";
    /// <summary>
    /// These device values come from Arbeit.Geraet and have no setters, so the assistant cannot
    /// change them here.
    /// </summary>
    public string Verdichterregelung => Arbeit?.Geraet?.Verdichterregelung ?? "";
    public string TaktverlustfaktorCd => Arbeit?.Geraet?.Taktverlustfaktor ?? "";
    public string KennfeldRandweg => Arbeit?.Geraet?.Kennfeldrand ?? "";

    // ---------------- Sperrzeiten ----------------

    public bool Sperrung { get => Arbeit?.Sperrung ?? false; set => Setzen(d => d.Sperrung = value); }
    public int? SperrzeitVon { get => Arbeit?.SperrzeitVon; set => Setzen(d => d.SperrzeitVon = value); }
    public int? SperrzeitBis { get => Arbeit?.SperrzeitBis; set => Setzen(d => d.SperrzeitBis = value); }

    /// <summary>
    /// Die Sperrfenster als Text „von-bis“ in Stunden, durch „; “ getrennt (z. B. „8-12; 18-20“).
    /// Gesetzt wird dieselbe Form; jedes Fenster gilt an allen Tagen. Ein Teil, der sich nicht
    /// lesen lässt oder dessen Ende nicht nach dem Beginn liegt, fällt weg; leerer Text entfernt
    /// alle Fenster.
    /// </summary>
    public string Sperrfenster
    {
        // Windows missing a start or a duration are left out. The end is start plus duration, so
        // VonH 8 and DauerH 4 read as "8-12".
        get => string.Join("; ", (Arbeit?.Sperrfenster ?? []).Where(f => f.VonH is not null && f.DauerH is not null)
            .Select(f => Zahl(f.VonH!.Value) + "-" + Zahl(f.VonH!.Value + f.DauerH!.Value)));
        set => Setzen(d => d.Sperrfenster = SperrfensterLesen(value));
    }

    /// <summary>
    /// The invariant culture and at most two decimals make 7.5 print as "7.5", which
    /// SperrfensterLesen reads back unchanged.
    /// </summary>
    private static string Zahl(double h) => h.ToString("0.##", CultureInfo.InvariantCulture);

    internal static List<SperrfensterZeile> SperrfensterLesen(string? text)
    {
        var fenster = new List<SperrfensterZeile>();
        foreach (string teil in (text ?? "").Split(';', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
        {
            // A part must split into exactly two bounds. A leading minus, as in "-1-5", gives
            // three parts and the window is dropped.
            string[] grenzen = teil.Split('-', StringSplitOptions.TrimEntries);
            // Commas become dots before parsing, so "7,5-9" gives 7.5 to 9. Valid windows satisfy
            // 0 ≤ start < end ≤ 24, so "22-6" is dropped rather than wrapping past midnight.
            if (grenzen.Length != 2
                || !double.TryParse(grenzen[0].Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out double von)
                || !double.TryParse(grenzen[1].Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out double bis)
                || von < 0 || bis > 24 || bis <= von)
                continue;
            // Windows are stored as a start and a duration, not as an end. "8-12" becomes VonH 8,
            // DauerH 4.
            fenster.Add(new SperrfensterZeile { VonH = von, DauerH = bis - von });
        }
        return fenster;
    }
}
