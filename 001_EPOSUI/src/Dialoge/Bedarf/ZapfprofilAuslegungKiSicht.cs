/*
 * Gives an AI layer read and write access to the tap-profile sizing input through delegates that
 * are handed in when the object is created, since all of them are init-only. Each editable field
 * comes as a Lesen and Setzen pair, and choice fields add an Eintraege delegate with their
 * entries. Punkt and Herleitung have only a reader. The plain properties at the end forward to
 * these delegates: reading calls the reader and writing calls the setter. Any delegate may be left
 * null; the property then reads as empty and ignores writes.
 */
using KiKern;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die KI-Sicht der Zapfprofil-Auslegung: Bedarfstag, Speicher und Erzeuger, Trägheit, Ladeleistung,
/// Ladefenster, Nutzanteil, Zuschlag, Personen, Füllstandsbezug und die stochastische Rechnung, über
/// übergebene Zugriffe lesend-schreibend angebunden; Punkt und Herleitung des Ergebnisses nur zum Lesen.
/// Ein Setzer gibt die Meldung zurück, wenn er den Wert nicht übernimmt.
/// </summary>
public sealed class ZapfprofilAuslegungKiSicht
{
    /// <summary>
    /// Through the matching property, a null value and a missing reader both read as null and
    /// cannot be told apart.
    /// </summary>
    public Func<int?>? BedarfstagLesen { get; init; }
    /// <summary>
    /// A setter returns a message when it does not take the value. Call the delegate directly to
    /// see that message, because the matching property setter throws the result away.
    /// </summary>
    public Func<int?, string?>? BedarfstagSetzen { get; init; }
    /// <summary>
    /// Each read invokes the delegate again, so nothing here caches the entry list.
    /// </summary>
    public Func<IReadOnlyList<KiWahleintrag>>? BedarfstagEintraege { get; init; }
    /// <summary>
    /// Numeric fields use double?, so an empty field can be both read and written as null.
    /// </summary>
    public Func<double?>? SpeichertemperaturLesen { get; init; }
    public Func<double?, string?>? SpeichertemperaturSetzen { get; init; }
    public Func<double?>? ErzeugerleistungLesen { get; init; }
    public Func<double?, string?>? ErzeugerleistungSetzen { get; init; }
    public Func<double?>? UebertragerleistungLesen { get; init; }
    public Func<double?, string?>? UebertragerleistungSetzen { get; init; }
    public Func<int?>? SpeicherartLesen { get; init; }
    public Func<int?, string?>? SpeicherartSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? SpeicherartEintraege { get; init; }
    public Func<double?>? SensorhoeheLesen { get; init; }
    public Func<double?, string?>? SensorhoeheSetzen { get; init; }
    public Func<int?>? ErzeugerartLesen { get; init; }
    public Func<int?, string?>? ErzeugerartSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? ErzeugerartEintraege { get; init; }
    public Func<int?>? WerkstoffLesen { get; init; }
    public Func<int?, string?>? WerkstoffSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? WerkstoffEintraege { get; init; }
    public Func<int?>? BauformLesen { get; init; }
    public Func<int?, string?>? BauformSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? BauformEintraege { get; init; }
    public Func<double?>? UebertemperaturLesen { get; init; }
    public Func<double?, string?>? UebertemperaturSetzen { get; init; }
    public Func<double?>? TraegheitWasserLesen { get; init; }
    public Func<double?, string?>? TraegheitWasserSetzen { get; init; }
    public Func<double?>? TraegheitMasseLesen { get; init; }
    public Func<double?, string?>? TraegheitMasseSetzen { get; init; }
    public Func<double?>? TraegheitKapazitaetLesen { get; init; }
    public Func<double?, string?>? TraegheitKapazitaetSetzen { get; init; }
    public Func<double?>? TraegheitUmgebungLesen { get; init; }
    public Func<double?, string?>? TraegheitUmgebungSetzen { get; init; }
    /// <summary>
    /// StochastischSetzen takes a plain bool, so this field has no empty state to write.
    /// </summary>
    public Func<bool>? StochastischLesen { get; init; }
    public Func<bool, string?>? StochastischSetzen { get; init; }
    public Func<int?>? PerzentilLesen { get; init; }
    public Func<int?, string?>? PerzentilSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? PerzentilEintraege { get; init; }
    public Func<int?>? RealisierungenLesen { get; init; }
    public Func<int?, string?>? RealisierungenSetzen { get; init; }
    /// <summary>
    /// Punkt and Herleitung are text for reading only. Without a reader the properties give an
    /// empty string.
    /// </summary>
    public Func<string>? PunktLesen { get; init; }
    public Func<string>? HerleitungLesen { get; init; }
    public Func<int?>? LadeleistungModusLesen { get; init; }
    public Func<int?, string?>? LadeleistungModusSetzen { get; init; }
    public Func<double?>? LadeleistungManuellLesen { get; init; }
    public Func<double?, string?>? LadeleistungManuellSetzen { get; init; }
    public Func<double?>? LadefensterLesen { get; init; }
    public Func<double?, string?>? LadefensterSetzen { get; init; }
    public Func<double?>? LadefensterBeginnLesen { get; init; }
    public Func<double?, string?>? LadefensterBeginnSetzen { get; init; }
    public Func<double?>? NutzanteilLesen { get; init; }
    public Func<double?, string?>? NutzanteilSetzen { get; init; }
    public Func<double?>? ZuschlagLesen { get; init; }
    public Func<double?, string?>? ZuschlagSetzen { get; init; }
    public Func<int?>? PersonenModusLesen { get; init; }
    public Func<int?, string?>? PersonenModusSetzen { get; init; }
    public Func<double?>? PersonenManuellLesen { get; init; }
    public Func<double?, string?>? PersonenManuellSetzen { get; init; }
    /// <summary>
    /// The fill-level basis travels as an int here, while the input record holds an enum. Any
    /// conversion between them sits in the delegates, since this class does none.
    /// </summary>
    public Func<int?>? FuellstandBezugLesen { get; init; }
    public Func<int?, string?>? FuellstandBezugSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? FuellstandBezugEintraege { get; init; }
    /// <summary>Die Wahl Auto (0) / Manuell (1) der Ladeleistung und der Personen.</summary>
    public Func<IReadOnlyList<KiWahleintrag>>? AutoManuellEintraege { get; init; }

    /// <summary>
    /// Example: Bedarfstag = 5 calls BedarfstagSetzen(5) and drops its message. A later read
    /// returns whatever BedarfstagLesen gives, which stays the old value if the setter refused 5.
    /// </summary>
    public int? Bedarfstag { get => BedarfstagLesen?.Invoke(); set => BedarfstagSetzen?.Invoke(value); }
    public double? Speichertemperatur { get => SpeichertemperaturLesen?.Invoke(); set => SpeichertemperaturSetzen?.Invoke(value); }
    public double? Erzeugerleistung { get => ErzeugerleistungLesen?.Invoke(); set => ErzeugerleistungSetzen?.Invoke(value); }
    public double? Uebertragerleistung { get => UebertragerleistungLesen?.Invoke(); set => UebertragerleistungSetzen?.Invoke(value); }
    public int? Speicherart { get => SpeicherartLesen?.Invoke(); set => SpeicherartSetzen?.Invoke(value); }
    public double? Sensorhoehe { get => SensorhoeheLesen?.Invoke(); set => SensorhoeheSetzen?.Invoke(value); }
    public int? Erzeugerart { get => ErzeugerartLesen?.Invoke(); set => ErzeugerartSetzen?.Invoke(value); }
    public int? Werkstoff { get => WerkstoffLesen?.Invoke(); set => WerkstoffSetzen?.Invoke(value); }
    public int? Bauform { get => BauformLesen?.Invoke(); set => BauformSetzen?.Invoke(value); }
    public double? Uebertemperatur { get => UebertemperaturLesen?.Invoke(); set => UebertemperaturSetzen?.Invoke(value); }
    public double? TraegheitWasserKg { get => TraegheitWasserLesen?.Invoke(); set => TraegheitWasserSetzen?.Invoke(value); }
    public double? TraegheitMasseKg { get => TraegheitMasseLesen?.Invoke(); set => TraegheitMasseSetzen?.Invoke(value); }
    public double? TraegheitWaermekapazitaet { get => TraegheitKapazitaetLesen?.Invoke(); set => TraegheitKapazitaetSetzen?.Invoke(value); }
    public double? TraegheitUmgebungC { get => TraegheitUmgebungLesen?.Invoke(); set => TraegheitUmgebungSetzen?.Invoke(value); }
    /// <summary>
    /// ?? false turns a missing reader into false, so this property never reads as null.
    /// </summary>
    public bool Stochastisch { get => StochastischLesen?.Invoke() ?? false; set => StochastischSetzen?.Invoke(value); }
    public int? Perzentil { get => PerzentilLesen?.Invoke(); set => PerzentilSetzen?.Invoke(value); }
    public int? Realisierungen { get => RealisierungenLesen?.Invoke(); set => RealisierungenSetzen?.Invoke(value); }
    public string Punkt => PunktLesen?.Invoke() ?? "";
    public string Herleitung => HerleitungLesen?.Invoke() ?? "";
    public int? LadeleistungModus { get => LadeleistungModusLesen?.Invoke(); set => LadeleistungModusSetzen?.Invoke(value); }
    public double? LadeleistungManuell { get => LadeleistungManuellLesen?.Invoke(); set => LadeleistungManuellSetzen?.Invoke(value); }
    public double? Ladefenster { get => LadefensterLesen?.Invoke(); set => LadefensterSetzen?.Invoke(value); }
    public double? LadefensterBeginn { get => LadefensterBeginnLesen?.Invoke(); set => LadefensterBeginnSetzen?.Invoke(value); }
    public double? Nutzanteil { get => NutzanteilLesen?.Invoke(); set => NutzanteilSetzen?.Invoke(value); }
    public double? Zuschlag { get => ZuschlagLesen?.Invoke(); set => ZuschlagSetzen?.Invoke(value); }
    public int? PersonenModus { get => PersonenModusLesen?.Invoke(); set => PersonenModusSetzen?.Invoke(value); }
    public double? PersonenManuell { get => PersonenManuellLesen?.Invoke(); set => PersonenManuellSetzen?.Invoke(value); }
    public int? FuellstandBezug { get => FuellstandBezugLesen?.Invoke(); set => FuellstandBezugSetzen?.Invoke(value); }
}
