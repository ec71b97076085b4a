/*
 * Exposes the editable state of the building forms "Form_Gebaeude1" and "Form_Gebaeude_Admin" as
 * one flat object of readable and writable properties. GebaeudeKiWege gathers optional delegates
 * and objects supplied by the form. GebaeudeKatalogKiSicht uses them for the name, the record
 * choice, the choice lists and the load state. Most other properties read and write the fields of
 * the work state's Stand directly, and the ones with choice lists accept an entry's key or text.
 * Holiday and zone rows are rebuilt on every access and hold only a position, so they always index
 * the current data. Conditioning cells go through one shared KonditionierungKiTafel, addressed by
 * keys of the form "Größe.Zeile".
 */
using System.Globalization;
using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;
using KiKern;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Wege einer Gebäudemaske zur KI-Sicht: Name und Satzwahl, Betriebsart, die Wahllisten der
/// Einordnung, die Namen der Ferienzeiträume, die Texte der Hülle, die offene Konditionierung, das
/// offene Nutzungsprofil und der Ladestand. Ein fehlender Weg liest leer.
/// </summary>
public sealed class GebaeudeKiWege
{
    /// <summary>
    /// When set, the Name getter uses only this delegate, and a null result reads as an empty
    /// string instead of falling back to the record's stored name.
    /// </summary>
    public Func<string?>? NameLesen { get; init; }
    /// <summary>Setzt den Namen; ohne Weg wird der Name des Stammsatzes gesetzt.</summary>
    public Action<string>? NameSetzen { get; init; }
    /// <summary>Der gewählte Satz der Verwaltung (Schlüssel).</summary>
    public Func<string?>? SatzLesen { get; init; }
    /// <summary>Wählt einen Satz; gibt den Grund einer abgelehnten Wahl zurück, sonst null.</summary>
    public Func<string?, string?>? SatzSetzen { get; init; }
    /// <summary>
    /// The delegates below return choice lists. A missing delegate yields an empty list, and with
    /// an empty list Schluessel accepts any non-blank value unchecked as the key.
    /// </summary>
    public Func<IReadOnlyList<KiWahleintrag>>? SatzEintraege { get; init; }
    /// <summary>
    /// Read-only path: the view offers no way to set the operating mode.
    /// </summary>
    public Func<string?>? BetriebsartLesen { get; init; }
    /// <summary>
    /// Used by the Typ setter to turn a given key or entry text into the entry's key.
    /// </summary>
    public Func<IReadOnlyList<KiWahleintrag>>? TypEintraege { get; init; }
    /// <summary>
    /// Used the same way by the Gebaeudeart setter.
    /// </summary>
    public Func<IReadOnlyList<KiWahleintrag>>? GebaeudeartEintraege { get; init; }
    /// <summary>Die Baualtersklassen; der Schlüssel ist der Listenplatz.</summary>
    public Func<IReadOnlyList<KiWahleintrag>>? BaualtersklasseEintraege { get; init; }
    /// <summary>Die Bauarten; der Schlüssel ist der Listenplatz.</summary>
    public Func<IReadOnlyList<KiWahleintrag>>? BauartEintraege { get; init; }
    /// <summary>
    /// Used the same way by the Verwendung setter.
    /// </summary>
    public Func<IReadOnlyList<KiWahleintrag>>? VerwendungEintraege { get; init; }
    /// <summary>Die Randbedingungen der Grundfläche in der Reihenfolge Erdreich, Keller, Außenluft.</summary>
    public Func<IReadOnlyList<KiWahleintrag>>? RandbedingungEintraege { get; init; }
    /// <summary>Der Name des Ferienzeitraums an einem Platz (ab 0).</summary>
    public Func<int, string>? Ferienname { get; init; }
    /// <summary>
    /// Used only when RandbedingungEintraege is missing, to build the fallback list of boundary
    /// conditions from these texts.
    /// </summary>
    public GebaeudeHuelleTexte? Texte { get; init; }
    /// <summary>Die offene Konditionierung des Gebäudes.</summary>
    public KonditionierungBearbeitung? Konditionierung { get; init; }
    /// <summary>Das im Blatt „Nutzungsprofile“ offene Profil.</summary>
    public RaumnutzungKiZugang? Nutzungsprofile { get; init; }

    /// <summary>Der Ladestand der Maske (leer, wenn alles geladen ist).</summary>
    public Func<string>? LadestandLesen { get; private set; }

    /// <summary>Setzt den Weg des Ladestands und gibt dieselben Wege zurück.</summary>
    public GebaeudeKiWege MitLadestand(Func<string> ladestand)
    {
        // LadestandLesen has a private setter, so this is the only way to set it after the object
        // initializer. Returning the same instance allows chaining directly after construction,
        // and any view already holding these paths sees the new delegate.
        LadestandLesen = ladestand;
        return this;
    }
}

/// <summary>
/// Die KI-Sicht der Gebäudemasken „Form_Gebaeude1“ und „Form_Gebaeude_Admin“: die Felder des
/// Stammsatzes im Arbeitsstand, die Brauchwasser-Einstellungen, die Ferienzeiträume, die Zonen, die
/// Zellen der Konditionierung und das offene Nutzungsprofil. Jeder Zugriff liest den aktuellen
/// Stand; eine Wahl nimmt den Schlüssel oder den Text eines Eintrags ihrer Liste.
/// </summary>
public sealed class GebaeudeKatalogKiSicht
{
    /// <summary>
    /// The view keeps no copy of the data. Every access goes through this work state, so a replaced
    /// Stand is picked up at once.
    /// </summary>
    private readonly GebaeudeArbeitsstand _arbeit;
    /// <summary>
    /// The paths the form supplied. They are read on each access, never cached.
    /// </summary>
    private readonly GebaeudeKiWege _wege;

    /// <summary>
    /// Both arguments are required and a null throws at once. Every other property relies on these
    /// two fields being set.
    /// </summary>
    public GebaeudeKatalogKiSicht(GebaeudeArbeitsstand arbeit, GebaeudeKiWege wege)
    {
        _arbeit = arbeit ?? throw new ArgumentNullException(nameof(arbeit));
        _wege = wege ?? throw new ArgumentNullException(nameof(wege));
        // The lambda is evaluated on each cell or template access, so the conditioning rows see
        // null when the form supplied no conditioning.
        Konditionierung = new GebaeudeKiKonditionierung(() => _wege.Konditionierung);
    }

    /// <summary>
    /// Re-reads _arbeit.Stand on every use, so writes always land in the current data record.
    /// </summary>
    private GebaeudeKatalogDaten S => _arbeit.Stand;
    /// <summary>
    /// Fetched through BrauchwasserArbeitsstand.Zu on every access instead of being held in a
    /// field.
    /// </summary>
    private BrauchwasserArbeitsstand Bw => BrauchwasserArbeitsstand.Zu(_arbeit);

    // ── Kopf und Einordnung ────────────────────────────────────────────────

    public string Name
    {
        // With a read path, a null result reads as ""; without one the stored name is returned.
        get => _wege.NameLesen is { } lesen ? lesen() ?? "" : S.Name;
        set
        {
            // A null value is written as "", both through the delegate and into the record.
            if (_wege.NameSetzen is { } setzen) setzen(value ?? "");
            else S.Name = value ?? "";
        }
    }

    /// <summary>Der Schlüssel des gewählten Satzes; eine abgelehnte Wahl wirft mit ihrem Grund.</summary>
    public string Satz
    {
        // Without a read path, or on a null result, the key reads as "".
        get => _wege.SatzLesen?.Invoke() ?? "";
        set
        {
            // The delegate returns a reason only when it rejects the choice, and that reason
            // becomes the exception message. Without a SatzSetzen delegate the expression is null,
            // so the assignment is silently ignored.
            if (_wege.SatzSetzen?.Invoke(value ?? "") is { } grund)
                throw new InvalidOperationException(grund);
        }
    }
    /// <summary>
    /// An empty list when the form supplies no record entries.
    /// </summary>
    public IReadOnlyList<KiWahleintrag> SatzWahl => _wege.SatzEintraege?.Invoke() ?? [];

    /// <summary>
    /// Read-only. There is no setter, and "" is returned when no path exists.
    /// </summary>
    public string Betriebsart => _wege.BetriebsartLesen?.Invoke() ?? "";

    /// <summary>
    /// The setter maps a key or entry text to the entry's key. With the entry ("A", "Alpha"),
    /// setting "alpha" stores "A", while blank stores null, which reads back as "". An unknown
    /// value throws.
    /// </summary>
    public string Typ { get => S.Typ ?? ""; set => S.Typ = Schluessel(TypWahl, value); }
    public IReadOnlyList<KiWahleintrag> TypWahl => _wege.TypEintraege?.Invoke() ?? [];

    /// <summary>
    /// Free text with no list, and null is stored as "".
    /// </summary>
    public string Beschreibung { get => S.Beschreibung; set => S.Beschreibung = value ?? ""; }

    /// <summary>
    /// Resolved like Typ, against GebaeudeartWahl.
    /// </summary>
    public string Gebaeudeart { get => S.Gebaeudeart ?? ""; set => S.Gebaeudeart = Schluessel(GebaeudeartWahl, value); }
    public IReadOnlyList<KiWahleintrag> GebaeudeartWahl => _wege.GebaeudeartEintraege?.Invoke() ?? [];

    /// <summary>Die wirksame Baualtersklasse als Listenplatz; gesetzt gilt sie ausdrücklich, leer folgt sie dem Baujahr.</summary>
    public int? Baualtersklasse { get => _arbeit.KlasseWirksam; set => _arbeit.KlasseWaehlen(value); }
    /// <summary>
    /// Entries are keyed by list position. The getter returns the work state's effective class and
    /// the setter goes through KlasseWaehlen, not a direct field write.
    /// </summary>
    public IReadOnlyList<KiWahleintrag> BaualtersklasseWahl => _wege.BaualtersklasseEintraege?.Invoke() ?? [];

    /// <summary>
    /// Reads the stored field but writes through BaujahrSetzen, so the work state can react to the
    /// new year.
    /// </summary>
    public int? Baujahr { get => S.Baujahr; set => _arbeit.BaujahrSetzen(value); }

    /// <summary>
    /// Resolved like Typ, against VerwendungWahl.
    /// </summary>
    public string Verwendung { get => S.Verwendung ?? ""; set => S.Verwendung = Schluessel(VerwendungWahl, value); }
    public IReadOnlyList<KiWahleintrag> VerwendungWahl => _wege.VerwendungEintraege?.Invoke() ?? [];

    /// <summary>
    /// No list check here. Leer trims the value and stores whitespace or null as null, which reads
    /// back as "".
    /// </summary>
    public string Energiestandard { get => S.Energiestandard ?? ""; set => S.Energiestandard = Leer(value); }

    /// <summary>Die Bauart als Listenplatz.</summary>
    public int Bauart { get => S.Bauart; set => S.Bauart = value; }
    /// <summary>
    /// The Bauart setter stores any integer as given. It is not checked against this list's
    /// positions.
    /// </summary>
    public IReadOnlyList<KiWahleintrag> BauartWahl => _wege.BauartEintraege?.Invoke() ?? [];

    /// <summary>
    /// Exactly two calculation methods are accepted, each stored in one canonical spelling.
    /// </summary>
    public string Rechenweg
    {
        get => S.Rechenweg ?? "";
        set
        {
            // Normalises the input before matching. For example, " vdi 6007 " becomes "VDI6007"
            // and "Tagesbilanz" becomes "TAGESBILANZ".
            string text = (value ?? "").Trim().ToUpperInvariant().Replace(" ", "");
            // Any other text, including empty, throws. The method therefore cannot be cleared
            // through this view, and the stored value is left unchanged on failure.
            S.Rechenweg = text switch
            {
                "VDI6007" => "VDI6007",
                "TAGESBILANZ" => "TAGESBILANZ",
                _ => throw new ArgumentException($"Den Rechenweg „{value}“ gibt es nicht (VDI6007 oder TAGESBILANZ)."),
            };
        }
    }

    // ── Hülle (Einzonenmodell) und Modellwerte ─────────────────────────────

    public double? WohnflaecheGesamt { get => S.WohnflaecheGesamt; set => S.WohnflaecheGesamt = value; }
    /// <summary>
    /// This and the following model values pass straight through to the record, with no range or
    /// plausibility check in this view.
    /// </summary>
    public double? FlaecheNutzer { get => S.FlaecheNutzer; set => S.FlaecheNutzer = value; }
    public double? Waermegewinne { get => S.Waermegewinne; set => S.Waermegewinne = value; }
    public double? Fensterdurchlassgrad { get => S.Fensterdurchlassgrad; set => S.Fensterdurchlassgrad = value; }
    public double? Raumhoehe { get => S.Raumhoehe; set => S.Raumhoehe = value; }
    public double? FensterflaecheNord { get => S.FensterflaecheNord; set => S.FensterflaecheNord = value; }
    public double? FensterflaecheSued { get => S.FensterflaecheSued; set => S.FensterflaecheSued = value; }
    public double? FensterflaecheOstWest { get => S.FensterflaecheOstWest; set => S.FensterflaecheOstWest = value; }
    public double? FensterflaecheOst { get => S.FensterflaecheOst; set => S.FensterflaecheOst = value; }
    public double? FensterflaecheWest { get => S.FensterflaecheWest; set => S.FensterflaecheWest = value; }
    public double? FlaecheAussenwand { get => S.FlaecheAussenwand; set => S.FlaecheAussenwand = value; }
    public double? Dachflaeche { get => S.Dachflaeche; set => S.Dachflaeche = value; }
    public double? Grundflaeche { get => S.Grundflaeche; set => S.Grundflaeche = value; }
    public double? SonstigeFlaechen { get => S.SonstigeFlaechen; set => S.SonstigeFlaechen = value; }
    public double? UWertAussenwand { get => S.UWertAussenwand; set => S.UWertAussenwand = value; }
    public double? UWertFenster { get => S.UWertFenster; set => S.UWertFenster = value; }
    public double? UWertDachflaeche { get => S.UWertDachflaeche; set => S.UWertDachflaeche = value; }
    public double? UWertGrundflaeche { get => S.UWertGrundflaeche; set => S.UWertGrundflaeche = value; }
    public double? UWertSonstiges { get => S.UWertSonstiges; set => S.UWertSonstiges = value; }
    public double? WbvkFensterWand { get => S.WbvkFensterWand; set => S.WbvkFensterWand = value; }
    public double? WbvkWandDach { get => S.WbvkWandDach; set => S.WbvkWandDach = value; }
    public double? WbvkAussenwandKeller { get => S.WbvkAussenwandKeller; set => S.WbvkAussenwandKeller = value; }
    public double? AnschlussFensterWand { get => S.AnschlussFensterWand; set => S.AnschlussFensterWand = value; }
    public double? AnschlussWandDach { get => S.AnschlussWandDach; set => S.AnschlussWandDach = value; }
    public double? AnschlussAussenwandKeller { get => S.AnschlussAussenwandKeller; set => S.AnschlussAussenwandKeller = value; }
    public double? Kellertemperatur { get => S.Kellertemperatur; set => S.Kellertemperatur = value; }
    public double? ErdreichUWirksam { get => S.ErdreichUWirksam; set => S.ErdreichUWirksam = value; }

    /// <summary>Die Randbedingung der Grundfläche als Schlüssel ihres Listeneintrags.</summary>
    public string Randbedingung
    {
        // Randindex is a position in RandbedingungWahl. A position at or past the end of the list,
        // including an empty list, reads as "".
        get
        {
            var wahl = RandbedingungWahl;
            return _arbeit.Randindex < wahl.Count ? wahl[_arbeit.Randindex].Schluessel : "";
        }
        set
        {
            // Matches the key or the text, ignoring case. An unmatched value throws and leaves the
            // index unchanged.
            int platz = Platz(RandbedingungWahl, value);
            if (platz < 0)
                throw new ArgumentException(Unbekannt(value));
            // Stores the list position, not the key, so the meaning depends on the list keeping
            // its order.
            _arbeit.RandbedingungWaehlen(platz);
        }
    }
    /// <summary>
    /// Without a list delegate, the list is built from the hull texts in the order Erdreich,
    /// Keller, Außenluft, with key equal to text. Index 0 then reads as the Erdreich text. With
    /// neither source, the list is empty and every set throws.
    /// </summary>
    public IReadOnlyList<KiWahleintrag> RandbedingungWahl =>
        _wege.RandbedingungEintraege?.Invoke()
        ?? (_wege.Texte is { } t
            ? new[] { t.RandErdreich, t.RandKeller, t.RandAussenluft }
                .Select(x => new KiWahleintrag(x, x)).ToList()
            : []);

    /// <summary>
    /// Further pass-through values with no checks.
    /// </summary>
    public double? Luftwechselrate { get => S.Luftwechselrate; set => S.Luftwechselrate = value; }
    public double? LuftwechselInfiltration { get => S.LuftwechselInfiltration; set => S.LuftwechselInfiltration = value; }
    public double? LuftwechselNutzer { get => S.LuftwechselNutzer; set => S.LuftwechselNutzer = value; }
    public double? Rahmenanteil { get => S.Rahmenanteil; set => S.Rahmenanteil = value; }
    public double? Verschattungsfaktor { get => S.Verschattungsfaktor; set => S.Verschattungsfaktor = value; }
    public double? MasseanteilAussen { get => S.MasseanteilAussen; set => S.MasseanteilAussen = value; }
    public double? Innenflaechenfaktor { get => S.Innenflaechenfaktor; set => S.Innenflaechenfaktor = value; }
    public double? HeizungStrahlungsanteil { get => S.HeizungStrahlungsanteil; set => S.HeizungStrahlungsanteil = value; }
    public double? HeizleistungMax { get => S.HeizleistungMax; set => S.HeizleistungMax = value; }
    /// <summary>
    /// Stored as an integer number of hours.
    /// </summary>
    public int? AufheizzeitManuellH { get => S.AufheizzeitManuellH; set => S.AufheizzeitManuellH = value; }
    public double? Waermerueckgewinnung { get => S.Waermerueckgewinnung; set => S.Waermerueckgewinnung = value; }
    /// <summary>
    /// Maps to the record field SonnenschutzHeiztagOffen, whose name lacks the "Gebaeude" suffix.
    /// </summary>
    public bool? SonnenschutzHeiztagOffenGebaeude { get => S.SonnenschutzHeiztagOffen; set => S.SonnenschutzHeiztagOffen = value; }
    public double? InnereLastenKonvektiv { get => S.InnereLastenKonvektiv; set => S.InnereLastenKonvektiv = value; }
    /// <summary>
    /// Free text, cleared to null by blank input through Leer.
    /// </summary>
    public string Regelgroesse { get => S.Regelgroesse ?? ""; set => S.Regelgroesse = Leer(value); }
    public bool AussenbauteileStrahlung { get => S.AussenbauteileStrahlung; set => S.AussenbauteileStrahlung = value; }
    public bool Sommerlueftung { get => S.Sommerlueftung; set => S.Sommerlueftung = value; }
    public double? SommerlueftungLuftwechsel { get => S.SommerlueftungLuftwechsel; set => S.SommerlueftungLuftwechsel = value; }
    public double? SommerlueftungAbstandK { get => S.SommerlueftungAbstandK; set => S.SommerlueftungAbstandK = value; }

    // ── Sollwerte und Zeiten ───────────────────────────────────────────────

    public double? SollTag { get => S.SollTag; set => S.SollTag = value; }
    /// <summary>
    /// The setpoints and night hours below are stored as given, with no check of order or range.
    /// </summary>
    public double? Nachtabsenkung { get => S.Nachtabsenkung; set => S.Nachtabsenkung = value; }
    public int? NachtBeginn { get => S.NachtBeginn; set => S.NachtBeginn = value; }
    public int? NachtEnde { get => S.NachtEnde; set => S.NachtEnde = value; }
    public double? MaxTemperatur { get => S.MaxTemperatur; set => S.MaxTemperatur = value; }
    public double? Wochenendabsenkung { get => S.Wochenendabsenkung; set => S.Wochenendabsenkung = value; }
    public double? SollFerien { get => S.SollFerien; set => S.SollFerien = value; }

    /// <summary>Die Ferienzeiträume des Gebäudes, je Platz eine Zeile.</summary>
    public IReadOnlyList<GebaeudeKiFerienzeile> Ferien =>
        Enumerable.Range(0, GebaeudeKatalogDaten.FERIENZAHL).Select(i => new GebaeudeKiFerienzeile(this, i)).ToList();

    /// <summary>
    /// Gives the holiday rows access to the current record's per-period arrays.
    /// </summary>
    internal GebaeudeKatalogDaten Stand => S;
    /// <summary>
    /// Without a name path, the period is named by its 1-based number, so position 0 becomes "1".
    /// </summary>
    internal string Ferienname(int platz) =>
        _wege.Ferienname?.Invoke(platz) ?? (platz + 1).ToString(CultureInfo.InvariantCulture);

    // ── Brauchwasser ───────────────────────────────────────────────────────

    public double? BwZirkulationLeistungKw
    {
        // Konfig is replaced as a whole. Each setter copies the current Konfig with one member
        // changed and assigns the copy back; for example, setting BwDesinfektionStunde to 3 keeps
        // all other settings.
        get => Bw.Konfig.ZirkulationLeistungKw;
        set => Bw.Konfig = Bw.Konfig with { ZirkulationLeistungKw = value };
    }
    public double? BwZirkulationLaufzeitHd
    {
        get => Bw.Konfig.ZirkulationLaufzeitHd;
        set => Bw.Konfig = Bw.Konfig with { ZirkulationLaufzeitHd = value };
    }
    public bool BwDesinfektionAktiv
    {
        get => Bw.Konfig.DesinfektionAktiv;
        set => Bw.Konfig = Bw.Konfig with { DesinfektionAktiv = value };
    }
    public int? BwDesinfektionIntervallTage
    {
        get => Bw.Konfig.DesinfektionIntervallTage;
        set => Bw.Konfig = Bw.Konfig with { DesinfektionIntervallTage = value };
    }
    public int? BwDesinfektionStunde
    {
        get => Bw.Konfig.DesinfektionStunde;
        set => Bw.Konfig = Bw.Konfig with { DesinfektionStunde = value };
    }
    public double? BwDesinfektionZielC
    {
        get => Bw.Konfig.DesinfektionZielC;
        set => Bw.Konfig = Bw.Konfig with { DesinfektionZielC = value };
    }
    public double? BwDesinfektionVolumenL
    {
        get => Bw.Konfig.DesinfektionVolumenL;
        set => Bw.Konfig = Bw.Konfig with { DesinfektionVolumenL = value };
    }
    /// <summary>
    /// A plain flag on the hot-water work state, outside the Konfig record.
    /// </summary>
    public bool BwFerienKopieren { get => Bw.FerienKopieren; set => Bw.FerienKopieren = value; }

    // ── Kühlung und Wärmeübergabe ──────────────────────────────────────────

    public bool KuehlungAktiv { get => S.KuehlungAktiv; set => S.KuehlungAktiv = value; }
    /// <summary>
    /// Cooling values pass straight through, with no check against KuehlungAktiv.
    /// </summary>
    public double? KuehlSollwert { get => S.KuehlSollwert; set => S.KuehlSollwert = value; }
    public double? KuehlleistungMax { get => S.KuehlleistungMax; set => S.KuehlleistungMax = value; }
    public bool KuehluebergabeAktiv { get => S.KuehluebergabeAktiv; set => S.KuehluebergabeAktiv = value; }
    public string KuehlUebergabeArt { get => S.KuehlUebergabeArt ?? ""; set => S.KuehlUebergabeArt = Leer(value); }
    public double? KuehlUebergabeExponent { get => S.KuehlUebergabeExponent; set => S.KuehlUebergabeExponent = value; }
    /// <summary>
    /// Maps to the record field KuehlUebergabeLeistungNennKw.
    /// </summary>
    public double? KuehlUebergabeNennleistung { get => S.KuehlUebergabeLeistungNennKw; set => S.KuehlUebergabeLeistungNennKw = value; }
    public double? KuehlAuslegungVorlauf { get => S.KuehlAuslegungVorlauf; set => S.KuehlAuslegungVorlauf = value; }
    public double? KuehlAuslegungRuecklauf { get => S.KuehlAuslegungRuecklauf; set => S.KuehlAuslegungRuecklauf = value; }
    public double? KuehlAuslegungRaumtemperatur { get => S.KuehlAuslegungRaumtemperatur; set => S.KuehlAuslegungRaumtemperatur = value; }
    public double? KuehlVorlaufgrenze { get => S.KuehlVorlaufgrenze; set => S.KuehlVorlaufgrenze = value; }
    public bool? KuehlkurveAktiv { get => S.KuehlkurveAktiv; set => S.KuehlkurveAktiv = value; }
    public double? KuehlkurveFusspunkt { get => S.KuehlkurveFusspunkt; set => S.KuehlkurveFusspunkt = value; }
    public double? KuehlkurveRaumeinfluss { get => S.KuehlkurveRaumeinfluss; set => S.KuehlkurveRaumeinfluss = value; }
    public int? KuehlkurveAuslegungWeg { get => S.KuehlkurveAuslegungWeg; set => S.KuehlkurveAuslegungWeg = value; }
    public double? KuehlkurveAuslegungAussen { get => S.KuehlkurveAuslegungAussen; set => S.KuehlkurveAuslegungAussen = value; }
    public bool HeizkreisAktiv { get => S.HeizkreisAktiv; set => S.HeizkreisAktiv = value; }
    public string UebergabeArt { get => S.UebergabeArt ?? ""; set => S.UebergabeArt = Leer(value); }
    public double? UebergabeExponent { get => S.UebergabeExponent; set => S.UebergabeExponent = value; }
    /// <summary>
    /// Maps to the record field UebergabeLeistungNennKw.
    /// </summary>
    public double? UebergabeNennleistung { get => S.UebergabeLeistungNennKw; set => S.UebergabeLeistungNennKw = value; }
    public double? AuslegungVorlauf { get => S.AuslegungVorlauf; set => S.AuslegungVorlauf = value; }
    public double? AuslegungRuecklauf { get => S.AuslegungRuecklauf; set => S.AuslegungRuecklauf = value; }
    public double? AuslegungRaumtemperatur { get => S.AuslegungRaumtemperatur; set => S.AuslegungRaumtemperatur = value; }
    public double? AuslegungAussentemperatur { get => S.AuslegungAussentemperatur; set => S.AuslegungAussentemperatur = value; }
    public bool HeizkurveAktiv { get => S.HeizkurveAktiv; set => S.HeizkurveAktiv = value; }
    public double? HeizkurveNiveau { get => S.HeizkurveNiveau; set => S.HeizkurveNiveau = value; }
    public double? HeizkurveSteilheit { get => S.HeizkurveSteilheit; set => S.HeizkurveSteilheit = value; }
    public double? HeizkurveRaumeinfluss { get => S.HeizkurveRaumeinfluss; set => S.HeizkurveRaumeinfluss = value; }
    /// <summary>
    /// Maps to the record field ReglerProportionalband.
    /// </summary>
    public double? Proportionalband { get => S.ReglerProportionalband; set => S.ReglerProportionalband = value; }

    /// <summary>
    /// Das Sollwertprofil als Zahlen, durch „;“ getrennt (Dezimalpunkt oder -komma); leer heißt
    /// ohne Profil. Ein Eintrag, der keine Zahl ist, wird abgewiesen.
    /// </summary>
    public string Sollwertprofil
    {
        // Joins the values with invariant formatting, so [20, 20.5] reads as "20;20.5". No profile
        // reads as "".
        get => S.Sollwertprofil is { } p
            ? string.Join(";", p.Select(w => w.ToString(CultureInfo.InvariantCulture)))
            : "";
        set
        {
            // Splits on ';', trims each part and drops empty ones, so "20; ;21" gives two parts.
            // Input that is empty, blank or only separators removes the profile.
            var teile = (value ?? "").Split(';', StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries);
            if (teile.Length == 0)
            {
                S.Sollwertprofil = null;
                return;
            }
            // A comma is turned into a decimal point, since ';' is the only separator: "20,5"
            // parses as 20.5. NaN or infinity is rejected as well. Because any error throws before
            // the assignment, the previous profile stays untouched.
            var werte = new double[teile.Length];
            for (var i = 0; i < teile.Length; i++)
                if (!double.TryParse(teile[i].Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out werte[i])
                    || !double.IsFinite(werte[i]))
                    throw new ArgumentException($"„{teile[i]}“ im Sollwertprofil ist keine Zahl.");
            // Assigned only after every part has parsed.
            S.Sollwertprofil = werte;
        }
    }

    // ── Konditionierung, Nutzungsprofil, Zonen, Ladestand ──────────────────

    /// <summary>Die Zellen und Vorlagen der offenen Konditionierung.</summary>
    public GebaeudeKiKonditionierung Konditionierung { get; }

    /// <summary>Das im Blatt „Nutzungsprofile“ offene Profil; null ohne Zugang.</summary>
    public RaumnutzungKiZugang? Nutzungsprofile => _wege.Nutzungsprofile;

    /// <summary>Die Zonen des Gebäudes mit ihren Kennwerten, je Zone eine Zeile.</summary>
    public IReadOnlyList<GebaeudeKiZonenzeile> Zonen =>
        Enumerable.Range(0, _arbeit.Zonen.Count).Select(i => new GebaeudeKiZonenzeile(_arbeit, i)).ToList();

    /// <summary>
    /// Reads "" when the form set no path through MitLadestand.
    /// </summary>
    public string Ladestand => _wege.LadestandLesen?.Invoke() ?? "";

    // ── Hilfen ─────────────────────────────────────────────────────────────

    /// <summary>Der Platz des Eintrags, dessen Schlüssel oder Text der Wert nennt; -1 ohne Treffer.</summary>
    internal static int Platz(IReadOnlyList<KiWahleintrag> wahl, string? wert)
    {
        // Trims the value and compares it, ignoring case, first with each entry's key and then
        // with its text, returning the first matching position. A null value becomes "" and so
        // matches only an entry whose key or text is empty.
        string w = (wert ?? "").Trim();
        for (var i = 0; i < wahl.Count; i++)
            if (string.Equals(wahl[i].Schluessel, w, StringComparison.OrdinalIgnoreCase)
                || string.Equals(wahl[i].Text, w, StringComparison.OrdinalIgnoreCase))
                return i;
        return -1;
    }

    /// <summary>
    /// Der Schlüssel des Eintrags, den der Wert nennt (Schlüssel oder Text); leer heißt ohne Angabe.
    /// Ohne Liste gilt der Wert selbst; nennt er keinen Eintrag einer Liste, wird er abgewiesen.
    /// </summary>
    private static string? Schluessel(IReadOnlyList<KiWahleintrag> wahl, string? wert)
    {
        // Blank input clears the field by returning null. With an empty list the trimmed value is
        // taken unchecked. Otherwise the matching entry's key is returned, or an ArgumentException
        // is thrown.
        if (string.IsNullOrWhiteSpace(wert)) return null;
        if (wahl.Count == 0) return wert.Trim();
        int platz = Platz(wahl, wert);
        return platz >= 0 ? wahl[platz].Schluessel : throw new ArgumentException(Unbekannt(wert));
    }

    /// <summary>
    /// Trims the text and turns blank into null, so an empty field is stored as absent.
    /// </summary>
    private static string? Leer(string? wert) => string.IsNullOrWhiteSpace(wert) ? null : wert.Trim();

    /// <summary>
    /// Builds the message for a value that matches no entry. It quotes the input as given,
    /// untrimmed.
    /// </summary>
    private static string Unbekannt(string? wert) => $"„{wert}“ steht nicht in der Auswahl.";
}

/// <summary>Ein Ferienzeitraum in der KI-Sicht des Gebäudes: Beginn und Ende als Tag und Monat.</summary>
public sealed class GebaeudeKiFerienzeile
{
    /// <summary>
    /// The row keeps the view and a position instead of the values, so each access reads the
    /// current Stand.
    /// </summary>
    private readonly GebaeudeKatalogKiSicht _sicht;
    private readonly int _platz;

    internal GebaeudeKiFerienzeile(GebaeudeKatalogKiSicht sicht, int platz)
    {
        _sicht = sicht;
        _platz = platz;
    }

    /// <summary>Der Name des Zeitraums.</summary>
    public string Zeitraum => _sicht.Ferienname(_platz);

    /// <summary>
    /// Reads and writes the element at this row's position directly in the record's arrays. There
    /// is no separate commit step, and Tag and Monat are stored without a date check.
    /// </summary>
    public int? BeginnTag { get => _sicht.Stand.FerienBeginnTag[_platz]; set => _sicht.Stand.FerienBeginnTag[_platz] = value; }
    public int? BeginnMonat { get => _sicht.Stand.FerienBeginnMonat[_platz]; set => _sicht.Stand.FerienBeginnMonat[_platz] = value; }
    public int? EndeTag { get => _sicht.Stand.FerienEndeTag[_platz]; set => _sicht.Stand.FerienEndeTag[_platz] = value; }
    public int? EndeMonat { get => _sicht.Stand.FerienEndeMonat[_platz]; set => _sicht.Stand.FerienEndeMonat[_platz] = value; }
}

/// <summary>
/// Eine Zone in der KI-Sicht des Gebäudes: Name und Nutzfläche zum Lesen und Setzen, H_T und die
/// Zahl der Bauteile zum Lesen. Ein Platz außerhalb der Zonen liest leer und schreibt nicht.
/// </summary>
public sealed class GebaeudeKiZonenzeile
{
    /// <summary>
    /// Holds the work state and a position only. The zone itself is looked up again on each access.
    /// </summary>
    private readonly GebaeudeArbeitsstand _arbeit;
    private readonly int _platz;

    internal GebaeudeKiZonenzeile(GebaeudeArbeitsstand arbeit, int platz)
    {
        _arbeit = arbeit;
        _platz = platz;
    }

    /// <summary>
    /// If zones were removed after the row list was built, a row past the end yields null. Its
    /// reads then return empty and its writes are dropped.
    /// </summary>
    private ZoneDaten? Zone => _platz < _arbeit.Zonen.Count ? _arbeit.Zonen[_platz] : null;

    /// <summary>Die Nummer der Zone, ab 1.</summary>
    public string Nummer => (_platz + 1).ToString(CultureInfo.InvariantCulture);

    /// <summary>
    /// Sets the zone's Bezeichner, with null stored as "".
    /// </summary>
    public string Name
    {
        get => Zone?.Bezeichner ?? "";
        set { if (Zone is { } z) z.Bezeichner = value ?? ""; }
    }

    public double? Nutzflaeche
    {
        // The value read back comes from Zonensummen.Kennwerte, computed with the zone count and
        // the current Stand. The setter writes the zone's raw Nutzflaeche field.
        get => Zone is { } z ? Zonensummen.Kennwerte(z, _arbeit.Zonen.Count, _arbeit.Stand).Nutzflaeche : null;
        set { if (Zone is { } z) z.Nutzflaeche = value; }
    }

    /// <summary>Der Transmissionsleitwert der Zone in W/K.</summary>
    public double? HT => Zone is { } z ? Zonensummen.Kennwerte(z, _arbeit.Zonen.Count, _arbeit.Stand).HT : null;

    /// <summary>
    /// The number of components in the zone, or null when the position no longer exists.
    /// </summary>
    public int? Bauteile => Zone?.Bauteile.Count;
}

/// <summary>Die Konditionierung in der KI-Sicht des Gebäudes: je Größe ihre Zeilen und die Vorlage.</summary>
public sealed class GebaeudeKiKonditionierung
{
    /// <summary>
    /// Creates one object for each of the five quantities, all sharing the same delegate, so each
    /// reads whatever conditioning the delegate returns at the time of access.
    /// </summary>
    public GebaeudeKiKonditionierung(Func<KonditionierungBearbeitung?> bearbeitung)
    {
        Heizen = new(bearbeitung, KonditionierungGroesse.Heizen);
        Kuehlen = new(bearbeitung, KonditionierungGroesse.Kuehlen);
        Lueftung = new(bearbeitung, KonditionierungGroesse.Lueftung);
        Geraete = new(bearbeitung, KonditionierungGroesse.Geraete);
        Personen = new(bearbeitung, KonditionierungGroesse.Personen);
    }

    public GebaeudeKiKonditionierungsgroesse Heizen { get; }
    public GebaeudeKiKonditionierungsgroesse Kuehlen { get; }
    public GebaeudeKiKonditionierungsgroesse Lueftung { get; }
    public GebaeudeKiKonditionierungsgroesse Geraete { get; }
    public GebaeudeKiKonditionierungsgroesse Personen { get; }
}

/// <summary>
/// Eine Größe der Konditionierung in der KI-Sicht: die Zellen als Text (wie
/// <see cref="KonditionierungKiTafel"/> sie liest und setzt) und die gewählte Vorlage als Nummer.
/// </summary>
public sealed class GebaeudeKiKonditionierungsgroesse
{
    /// <summary>
    /// A single table shared by every instance. It resolves cell keys to dialog fields through
    /// Finde.
    /// </summary>
    private static readonly KonditionierungKiTafel TAFEL = new(Finde);

    /// <summary>
    /// Called on each access, so every row sees the conditioning that is open at that moment.
    /// </summary>
    private readonly Func<KonditionierungBearbeitung?> _bearbeitung;
    private readonly KonditionierungGroesse _groesse;

    public GebaeudeKiKonditionierungsgroesse(Func<KonditionierungBearbeitung?> bearbeitung, KonditionierungGroesse groesse)
    {
        _bearbeitung = bearbeitung ?? throw new ArgumentNullException(nameof(bearbeitung));
        _groesse = groesse;
    }

    /// <summary>
    /// Each row passes a key such as "Heizen.Nennwert", built from the enum names, to the shared
    /// table.
    /// </summary>
    public object? Nennwert { get => Lesen(KonditionierungZeile.Nennwert); set => Setzen(KonditionierungZeile.Nennwert, value); }
    public object? Tag { get => Lesen(KonditionierungZeile.Tag); set => Setzen(KonditionierungZeile.Tag, value); }
    public object? Nacht { get => Lesen(KonditionierungZeile.Nacht); set => Setzen(KonditionierungZeile.Nacht, value); }
    public object? Wochenende { get => Lesen(KonditionierungZeile.Wochenende); set => Setzen(KonditionierungZeile.Wochenende, value); }
    public object? Ferien { get => Lesen(KonditionierungZeile.Ferien); set => Setzen(KonditionierungZeile.Ferien, value); }
    public object? Saison { get => Lesen(KonditionierungZeile.Saison); set => Setzen(KonditionierungZeile.Saison, value); }

    /// <summary>Die Nummer der gewählten Vorlage; leer ohne Vorlage. Leer setzen löst die Vorlage.</summary>
    public string Vorlage
    {
        // Reads "" when no conditioning is open or no template is chosen for this quantity.
        get => _bearbeitung()?.GewaehlteVorlage(_groesse)?.Id.ToString(CultureInfo.InvariantCulture) ?? "";
        set
        {
            // Unlike the cell properties, choosing a template needs an open conditioning and
            // throws without one.
            var b = _bearbeitung() ?? throw new InvalidOperationException("Es ist keine Konditionierung zur Bearbeitung offen.");
            // Blank input removes the template choice for this quantity.
            if (string.IsNullOrWhiteSpace(value))
            {
                b.VorlageWaehlen(_groesse, null);
                return;
            }
            var text = value.Trim();
            // Takes the first template, in list order, whose invariant Id text equals the input
            // exactly or whose Name matches it ignoring case. Input that matches neither throws.
            var vorlage = b.Vorlagen(_groesse).FirstOrDefault(v =>
                    string.Equals(v.Id.ToString(CultureInfo.InvariantCulture), text, StringComparison.Ordinal)
                    || string.Equals(v.Name, text, StringComparison.OrdinalIgnoreCase))
                ?? throw new ArgumentException($"Die Vorlage „{text}“ gibt es für {_groesse} nicht.");
            // Always stores the Id of the match, even when the template was named by its Name.
            b.VorlageWaehlen(_groesse, vorlage.Id);
        }
    }

    /// <summary>
    /// Builds the key from the quantity and the row, for example "Kuehlen.Tag", and passes the
    /// current conditioning, which may be null, to the table.
    /// </summary>
    private object? Lesen(KonditionierungZeile zeile) => TAFEL.Lesen(_bearbeitung(), _groesse + "." + zeile);

    private void Setzen(KonditionierungZeile zeile, object? wert) => TAFEL.Setzen(_bearbeitung(), _groesse + "." + zeile, wert);

    /// <summary>Das Gebäudefeld zum Schlüssel <c>Größe.Zeile</c>; null, wenn die Maske es nicht führt.</summary>
    private static KiDialogFeld? Finde(string schluessel) =>
        KiKonditionierungsfelder.Dialogfelder().FirstOrDefault(f => string.Equals(f.Eigenschaftspfad,
            KiKonditionierungsfelder.GEBAEUDESICHT + "." + schluessel, StringComparison.OrdinalIgnoreCase));
}
