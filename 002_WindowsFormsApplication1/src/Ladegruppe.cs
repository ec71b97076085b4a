namespace WindowsFormsApplication1;

/// <summary>
/// Eine Ladegruppe, Handbuch 2.3.
///
/// Ein Verbund gleicher Lademittel mit Nennleistung, Mindestleistung, Wirkungsgrad,
/// Fahrreserve, Sofort-Limit, Ladeziel, Obergrenze, Lademodus, Quellen und Rang.
/// </summary>
public sealed record Ladegruppe
{
    /// <summary>Bezeichnung der Gruppe.</summary>
    public string Bezeichner { get; init; } = "";
    public int Id { get; init; }

    /// <summary>Anzahl der Lademittel in der Gruppe.</summary>
    public int Anzahl { get; init; } = 1;
    /// <summary>Akkukapazität je Lademittel.</summary>
    public double KapazitaetKwh { get; init; } = 60;
    /// <summary>Ladenennleistung je Lademittel.</summary>
    public double LeistungMaxKw { get; init; } = 11;
    /// <summary>
    /// Mindestladeleistung; darunter wird nicht aus dem Überschuss geladen (außer bei MIN_PV).
    /// </summary>
    public double LeistungMinKw { get; init; } = 4.1;

    /// <summary>
    /// Wirkungsgrad der Ladestation (AC-DC) + Batterie-Elektronik.
    /// </summary>
    public double Wirkungsgrad { get; init; } = 0.9;

    /// <summary>
    /// Der Verbrauch des Lademittels in kWh je 100 km.
    /// </summary>
    public double VerbrauchKwhJe100Km { get; init; } = 18;

    /// <summary>
    /// Leistungsgrenze der ganzen Gruppe; ohne Wert gilt Anzahl x Nennleistung.
    /// </summary>
    public double? LeistungsgrenzeKw { get; init; }

    /// <summary>Fahrreserve; was darunter fehlt, gilt als Fremdladung.</summary>
    public double ReserveProzent { get; init; } = 10;
    /// <summary>Sofort-Limit, bis zu dem aus dem Netz geladen wird (5.2).</summary>
    public double SofortProzent { get; init; } = 10;
    /// <summary>Ladeziel zur Abfahrt.</summary>
    public double ZielProzent { get; init; } = 80;
    /// <summary>Obergrenze, die kein Laden der Gruppe jemals überschreitet.</summary>
    public double HoechstProzent { get; init; } = 100;

    /// <summary>
    /// The calculation treats SOFORT and NUR_PV directly; every other mode goes through the planned
    /// branch.
    /// </summary>
    public Lademodus Modus { get; init; } = Lademodus.AUTOMATISCH;
    /// <summary>Abschlag von der Prognose für die Vorkalkulation (5.1).</summary>
    public double PrognoseAbschlag { get; init; } = 20;
    /// <summary>Sicherheitszeit in Stunden.</summary>
    public double SicherheitszeitH { get; init; } = 1;
    public bool QuellePv { get; init; } = true;
    public bool QuelleBhkw { get; init; } = true;
    public bool SpeicherErlaubt { get; init; }
    /// <summary>Niedrigerer Wert = früher dran.</summary>
    public int Rang { get; init; } = 1;

    public IReadOnlyList<Standzeit> Standzeiten { get; init; } = Array.Empty<Standzeit>();
    public IReadOnlyList<Leistungsgrenzfenster> Leistungsgrenzen { get; init; } = Array.Empty<Leistungsgrenzfenster>();
    /// <summary>Twelve monthly weights, null when none is there.</summary>
    public IReadOnlyList<double>? Monatsgewichte { get; init; }

    /// <summary>
    /// Total capacity of the group is count times per-unit capacity, so all percentages refer to
    /// the whole group.
    /// </summary>
    public double GesamtkapazitaetKwh => Anzahl * KapazitaetKwh;

    /// <summary>
    /// Die Leistung der Ladegruppe (Anzahl x Nennleistung), begrenzt durch die
    /// Leistungsgrenze der Gruppe.
    /// </summary>
    public double GruppenleistungKw
    {
        get
        {
            var max = Anzahl * LeistungMaxKw;
            // A limit applies only when it is positive and below count times rated power; e.g. 3 x
            // 11 kW = 33 kW with a 22 kW limit gives 22 kW, and a 0 or missing limit gives 33 kW.
            return LeistungsgrenzeKw is > 0 and var l && l < max ? l : max;
        }
    }

    /// <summary>
    /// Percent of the total capacity of all units; e.g. 80 % of 2 x 60 kWh = 96 kWh.
    /// </summary>
    public double EnergieKwh(double prozent) => prozent / 100 * GesamtkapazitaetKwh;

    // ---------------------------------------------------------------------
    //  Die Quellen
    // ---------------------------------------------------------------------

    /// <summary>Die Energie der Photovoltaik darf verwendet werden.</summary>
    public bool NutztPv => QuellePv;

    /// <summary>Die Energie des BHKW darf verwendet werden (nicht bei NUR_PV).</summary>
    public bool NutztBhkw => QuelleBhkw && Modus != Lademodus.NUR_PV;
}
