/*
 * Holds no values of its own: each property read calls its delegate again, so two reads can differ
 * if the page state changed in between, and list properties are rebuilt on every access. The
 * delegates are init-only and therefore fixed once the object is built. Flags and numbers share
 * one read/write pair per kind, told apart by a fixed lowercase key. String setters turn null into
 * an empty string, so the page never receives null for a text value.
 */
using System;
using System.Collections.Generic;
using KiKern;

namespace EPOS.UI.Seiten.Pufferspeicher;

/// <summary>
/// Die Sicht der KI auf die Pufferauslegung (Maske Form_PufferAuslegung). Jeder Wert wird über
/// die Wege gelesen und gesetzt, die die Seite übergibt; fehlt ein Weg, liest der Wert leer und
/// das Setzen bleibt ohne Wirkung. Zahlen laufen über <see cref="ZahlLesen"/> und
/// <see cref="ZahlSetzen"/> mit dem Feldnamen der Maske (heizgrenze, startziel …).
/// </summary>
public sealed class PufferAuslegungKiSicht
{
    /// <summary>
    /// This pair serves all three class flags below, so the delegates must handle each of the keys
    /// "heizung", "brauchwasser" and "prozess".
    /// </summary>
    public Func<string, bool>? KlasseLesen { get; init; }
    public Action<string, bool>? KlasseSetzen { get; init; }
    public Func<string>? VorlageLesen { get; init; }
    public Action<string>? VorlageSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? VorlageEintraege { get; init; }
    public Func<bool>? GeregeltLesen { get; init; }
    public Action<bool>? GeregeltSetzen { get; init; }
    public Func<bool>? ZweiterzeugerFreiLesen { get; init; }
    public Action<bool>? ZweiterzeugerFreiSetzen { get; init; }
    public Func<string>? UebergabeartLesen { get; init; }
    public Action<string>? UebergabeartSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? UebergabeartEintraege { get; init; }
    public Func<string>? SperrprofilLesen { get; init; }
    public Action<string>? SperrprofilSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? SperrprofilEintraege { get; init; }
    public Func<string>? KlassenwahlLesen { get; init; }
    public Action<string>? KlassenwahlSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? KlassenwahlEintraege { get; init; }
    public Func<bool>? NachrangLesen { get; init; }
    public Action<bool>? NachrangSetzen { get; init; }
    /// <summary>
    /// Unlike the string setters, ZahlSetzen passes null through unchanged, so null here means the
    /// field is emptied rather than replaced by a default.
    /// </summary>
    public Func<string, double?>? ZahlLesen { get; init; }
    public Action<string, double?>? ZahlSetzen { get; init; }

    /// <summary>
    /// Without KlasseLesen the flag reads false, and without KlasseSetzen an assignment is dropped
    /// with no error, so a true written here can read back as false.
    /// </summary>
    public bool KlasseHeizung { get => KlasseLesen?.Invoke("heizung") ?? false; set => KlasseSetzen?.Invoke("heizung", value); }
    public bool KlasseBrauchwasser { get => KlasseLesen?.Invoke("brauchwasser") ?? false; set => KlasseSetzen?.Invoke("brauchwasser", value); }
    public bool KlasseProzess { get => KlasseLesen?.Invoke("prozess") ?? false; set => KlasseSetzen?.Invoke("prozess", value); }

    /// <summary>
    /// A null assignment reaches VorlageSetzen as an empty string, so the setter never sees null.
    /// </summary>
    public string Vorlage { get => VorlageLesen?.Invoke() ?? ""; set => VorlageSetzen?.Invoke(value ?? ""); }
    /// <summary>
    /// VorlageEintraege is invoked on each access with no caching; a null answer yields an empty
    /// array.
    /// </summary>
    public IReadOnlyList<KiWahleintrag> VorlageWahl => Liste(VorlageEintraege);

    public bool Geregelt { get => GeregeltLesen?.Invoke() ?? false; set => GeregeltSetzen?.Invoke(value); }
    public bool ZweiterzeugerFrei { get => ZweiterzeugerFreiLesen?.Invoke() ?? false; set => ZweiterzeugerFreiSetzen?.Invoke(value); }

    public string Uebergabeart { get => UebergabeartLesen?.Invoke() ?? ""; set => UebergabeartSetzen?.Invoke(value ?? ""); }
    public IReadOnlyList<KiWahleintrag> UebergabeartWahl => Liste(UebergabeartEintraege);

    public string Sperrprofil { get => SperrprofilLesen?.Invoke() ?? ""; set => SperrprofilSetzen?.Invoke(value ?? ""); }
    /// <summary>
    /// Same fallback as the other lists: no delegate or a null answer gives an empty array.
    /// </summary>
    public IReadOnlyList<KiWahleintrag> SperrprofilWahl => Liste(SperrprofilEintraege);

    /// <summary>Die vom Anwender gewählte Klasse; leer, solange sie abgeleitet ist.</summary>
    public string Klassenwahl { get => KlassenwahlLesen?.Invoke() ?? ""; set => KlassenwahlSetzen?.Invoke(value ?? ""); }
    /// <summary>
    /// Read each time from KlassenwahlEintraege, so the offered classes follow the page's current
    /// state.
    /// </summary>
    public IReadOnlyList<KiWahleintrag> KlassenwahlWahl => Liste(KlassenwahlEintraege);

    /// <summary>Ob die vorgeschlagene Nachrangschwelle übernommen wird.</summary>
    public bool Nachrang { get => NachrangLesen?.Invoke() ?? false; set => NachrangSetzen?.Invoke(value); }

    /// <summary>
    /// A null result can mean an empty field or a missing ZahlLesen; callers here cannot tell the
    /// two apart.
    /// </summary>
    public double? Heizgrenze { get => ZahlLesen?.Invoke("heizgrenze"); set => ZahlSetzen?.Invoke("heizgrenze", value); }
    public double? Anlagenvolumen { get => ZahlLesen?.Invoke("anlagenvolumen"); set => ZahlSetzen?.Invoke("anlagenvolumen", value); }
    public double? Startziel { get => ZahlLesen?.Invoke("startziel"); set => ZahlSetzen?.Invoke("startziel", value); }
    public double? Mindestlaufzeit { get => ZahlLesen?.Invoke("mindestlaufzeit"); set => ZahlSetzen?.Invoke("mindestlaufzeit", value); }
    public double? Deckungsziel { get => ZahlLesen?.Invoke("deckungsziel"); set => ZahlSetzen?.Invoke("deckungsziel", value); }
    public double? Erzeugerleistung { get => ZahlLesen?.Invoke("erzeugerleistung"); set => ZahlSetzen?.Invoke("erzeugerleistung", value); }
    /// <summary>
    /// The two load-window values use underscore keys; ZahlLesen and ZahlSetzen must recognise
    /// exactly these strings, as they must for every key above.
    /// </summary>
    public double? LadefensterVon { get => ZahlLesen?.Invoke("ladefenster_von"); set => ZahlSetzen?.Invoke("ladefenster_von", value); }
    public double? LadefensterBis { get => ZahlLesen?.Invoke("ladefenster_bis"); set => ZahlSetzen?.Invoke("ladefenster_bis", value); }

    /// <summary>Ohne Weg oder ohne Antwort eine leere Liste.</summary>
    private static IReadOnlyList<KiWahleintrag> Liste(Func<IReadOnlyList<KiWahleintrag>>? weg) =>
        weg?.Invoke() ?? Array.Empty<KiWahleintrag>();
}
