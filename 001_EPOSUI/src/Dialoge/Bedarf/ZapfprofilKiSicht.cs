/*
 * Exposes the hot-water draw profile to the AI view entirely through delegates handed in at
 * creation. Each property getter calls its Lesen delegate and each setter calls its Setzen
 * delegate, so ZapfprofilKiSicht holds no profile state of its own. The row classes read their
 * values straight from the wrapped data object but send every write through a delegate, so a
 * written value only shows in the getter if that delegate changes the same object. Without a
 * delegate, a getter yields null, false, an empty string or an empty list, and a setter does
 * nothing.
 */
using KiKern;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Das Zapfprofil für die KI-Sicht: über übergebene Zugriffe lesend-schreibend angebunden.</summary>
public sealed class ZapfprofilKiSicht
{
    /// <summary>
    /// StufeLesen returns a plain int; the Stufe property widens it to int? so that a missing
    /// delegate reads as null, and RechenwegLesen is handled the same way.
    /// </summary>
    public Func<int>? StufeLesen { get; init; }
    public Func<int?, string>? StufeSetzen { get; init; }
    /// <summary>
    /// This and every other Eintraege delegate here have no matching property, so the choices they
    /// list can only be reached by calling the delegate itself.
    /// </summary>
    public Func<IReadOnlyList<KiWahleintrag>>? StufeEintraege { get; init; }
    public Func<int?>? ZoneLesen { get; init; }
    public Func<int?, string>? ZoneSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? ZoneEintraege { get; init; }
    public Func<IReadOnlyList<ZapfprofilZoneKiZeile>>? ZonenLesen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? NutzungsartEintraege { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? NiveauEintraege { get; init; }
    public Func<int?>? AnsichtLesen { get; init; }
    public Func<int?, string>? AnsichtSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? AnsichtEintraege { get; init; }
    public Func<int>? RechenwegLesen { get; init; }
    public Func<int?, string>? RechenwegSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? RechenwegEintraege { get; init; }
    public Func<bool>? TyptagewegLesen { get; init; }
    public Func<bool, string>? TyptagewegSetzen { get; init; }
    public Func<int?>? TyptagzoneLesen { get; init; }
    public Func<int?, string>? TyptagzoneSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? TyptagzoneEintraege { get; init; }
    public Func<int?>? TyptagartLesen { get; init; }
    public Func<int?, string>? TyptagartSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? TyptagartEintraege { get; init; }
    public Func<int?>? MessreiheLesen { get; init; }
    public Func<int?, string>? MessreiheSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? MessreiheEintraege { get; init; }
    public Func<int?>? SeedLesen { get; init; }
    public Func<int?, string>? SeedSetzen { get; init; }
    public Func<int?>? RealisierungenLesen { get; init; }
    public Func<int?, string>? RealisierungenSetzen { get; init; }
    /// <summary>
    /// AngabeLesen, AngabeSetzen and AngabeWahl take a field key as a string and have no property
    /// either, so keyed inputs are read and written only by calling these delegates with that key.
    /// </summary>
    public Func<string, object>? AngabeLesen { get; init; }
    public Func<string, object, string>? AngabeSetzen { get; init; }
    public Func<string, IReadOnlyList<KiWahleintrag>>? AngabeWahl { get; init; }
    public Func<IReadOnlyList<ZapfprofilWohnungKiZeile>>? WohnungenLesen { get; init; }
    public Func<IReadOnlyList<ZapfprofilFerienKiZeile>>? FerienLesen { get; init; }

    /// <summary>
    /// Every setter drops the string its Setzen delegate returns; a caller that needs that text has
    /// to call the delegate directly instead of assigning the property.
    /// </summary>
    public int? Stufe { get => StufeLesen?.Invoke(); set => StufeSetzen?.Invoke(value); }
    public int? Zone { get => ZoneLesen?.Invoke(); set => ZoneSetzen?.Invoke(value); }
    /// <summary>
    /// Every read of Zonen, Wohnungen or Ferien calls its delegate again; nothing is cached in this
    /// class.
    /// </summary>
    public IReadOnlyList<ZapfprofilZoneKiZeile> Zonen => ZonenLesen?.Invoke() ?? Array.Empty<ZapfprofilZoneKiZeile>();
    public int? Ansicht { get => AnsichtLesen?.Invoke(); set => AnsichtSetzen?.Invoke(value); }
    public int? Rechenweg { get => RechenwegLesen?.Invoke(); set => RechenwegSetzen?.Invoke(value); }
    /// <summary>
    /// Typtageweg reads false when no delegate is given, while the int? properties read null in
    /// that case.
    /// </summary>
    public bool Typtageweg { get => TyptagewegLesen?.Invoke() ?? false; set => TyptagewegSetzen?.Invoke(value); }
    public int? Typtagzone { get => TyptagzoneLesen?.Invoke(); set => TyptagzoneSetzen?.Invoke(value); }
    public int? Typtagart { get => TyptagartLesen?.Invoke(); set => TyptagartSetzen?.Invoke(value); }
    public int? Messreihe { get => MessreiheLesen?.Invoke(); set => MessreiheSetzen?.Invoke(value); }
    public int? Seed { get => SeedLesen?.Invoke(); set => SeedSetzen?.Invoke(value); }
    public int? Realisierungen { get => RealisierungenLesen?.Invoke(); set => RealisierungenSetzen?.Invoke(value); }
    public IReadOnlyList<ZapfprofilWohnungKiZeile> Wohnungen => WohnungenLesen?.Invoke() ?? Array.Empty<ZapfprofilWohnungKiZeile>();
    public IReadOnlyList<ZapfprofilFerienKiZeile> Ferien => FerienLesen?.Invoke() ?? Array.Empty<ZapfprofilFerienKiZeile>();
}

/// <summary>Eine WW-Zone für die KI-Sicht.</summary>
public sealed class ZapfprofilZoneKiZeile
{
    /// <summary>
    /// The wrapped zone is only read here; every write is left to the Setzen delegates.
    /// </summary>
    private readonly ZapfprofilZoneDaten _zone;

    public ZapfprofilZoneKiZeile(ZapfprofilZoneDaten zone) => _zone = zone;

    public Func<string?, string>? ZonennameSetzen { get; init; }
    public Func<int?, string>? NutzungsartSetzen { get; init; }
    public Func<double?, string>? BezugsmengeSetzen { get; init; }
    public Func<int?, string>? NiveauSetzen { get; init; }
    public Func<string>? JahresbedarfLesen { get; init; }

    public string Zonenname { get => _zone.Name; set => ZonennameSetzen?.Invoke(value); }
    public int? Nutzungsart { get => _zone.IdNutzungsart; set => NutzungsartSetzen?.Invoke(value); }
    public double? Bezugsmenge { get => _zone.Bezugsmenge; set => BezugsmengeSetzen?.Invoke(value); }
    /// <summary>
    /// Niveau is cast to int when read, while the setter passes the int? unchanged to NiveauSetzen.
    /// </summary>
    public int? Niveau { get => (int)_zone.Niveau; set => NiveauSetzen?.Invoke(value); }
    /// <summary>
    /// Jahresbedarf is read-only text from its delegate, and an empty string when no delegate is
    /// given.
    /// </summary>
    public string Jahresbedarf => JahresbedarfLesen?.Invoke() ?? "";
}

/// <summary>Eine Zeile der Wohnungstabelle für die KI-Sicht.</summary>
public sealed class ZapfprofilWohnungKiZeile
{
    private readonly ZapfprofilWohnungDaten _wohnung;

    /// <summary>
    /// The number is stored as given and stays fixed for the life of this row object.
    /// </summary>
    public ZapfprofilWohnungKiZeile(ZapfprofilWohnungDaten wohnung, int nummer)
    {
        _wohnung = wohnung;
        Nummer = nummer;
    }

    public int Nummer { get; }
    public Func<double?, string>? AnzahlSetzen { get; init; }
    public Func<double?, string>? RaumzahlSetzen { get; init; }
    public Func<double?, string>? PersonenSetzen { get; init; }
    public Func<int?, string>? AusstattungSetzen { get; init; }

    public double? Anzahl { get => _wohnung.Anzahl; set => AnzahlSetzen?.Invoke(value); }
    public double? Raumzahl { get => _wohnung.Raumzahl; set => RaumzahlSetzen?.Invoke(value); }
    public double? Personen { get => _wohnung.Personen; set => PersonenSetzen?.Invoke(value); }
    public int? Ausstattung { get => _wohnung.IdAusstattung; set => AusstattungSetzen?.Invoke(value); }
}

/// <summary>Ein Ferienzeitraum der Zone für die KI-Sicht; die letzte Zeile ist stets leer.</summary>
public sealed class ZapfprofilFerienKiZeile
{
    private readonly ZapfprofilFerienDaten _ferien;

    public ZapfprofilFerienKiZeile(ZapfprofilFerienDaten ferien, int nummer)
    {
        _ferien = ferien;
        Nummer = nummer;
    }

    public int Nummer { get; }
    public Func<string, string>? NameSetzen { get; init; }
    public Func<string, string>? VonSetzen { get; init; }
    public Func<string, string>? BisSetzen { get; init; }

    /// <summary>
    /// A null Name is passed to NameSetzen as an empty string, because that delegate takes a
    /// non-nullable string.
    /// </summary>
    public string? Name { get => _ferien.Name; set => NameSetzen?.Invoke(value ?? ""); }
    /// <summary>
    /// Von and Bis read as text formatted by Gemeinjahrdatumtext.Anzeigetext; a written value goes
    /// to VonSetzen or BisSetzen as raw text, and it is not parsed in this class.
    /// </summary>
    public string Von { get => WindowsFormsApplication1.Gemeinjahrdatumtext.Anzeigetext(_ferien.Von); set => VonSetzen?.Invoke(value); }
    public string Bis { get => WindowsFormsApplication1.Gemeinjahrdatumtext.Anzeigetext(_ferien.Bis); set => BisSetzen?.Invoke(value); }
}
