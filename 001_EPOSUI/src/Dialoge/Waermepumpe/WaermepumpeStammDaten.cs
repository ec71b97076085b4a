namespace EPOS.UI.Dialoge.Waermepumpe;

/// <summary>
/// Ein Katalogsatz (Stammdaten) einer Wärmepumpe: Kenndaten, Kosten, Gerätegrenzen,
/// Kältemittel und der optionale R744-Kreisprozess. Textfelder beginnen leer, Zahlenfelder
/// sind leer (<c>null</c>), solange nichts eingetragen ist.
/// </summary>
public sealed class WaermepumpeStammDaten
{
    /// <summary>Id des Katalogsatzes.</summary>
    public int Id { get; set; }

    public string Name { get; set; } = "";
    public string Firma { get; set; } = "";
    public string Beschreibung { get; set; } = "";
    public string Typ { get; set; } = "";
    public string Regelung { get; set; } = "";
    public string Aufstellung { get; set; } = "";
    /// <summary>Bauart (Monoblock, Kompakt, Split): die Geräteklasse der Kältemittelprüfung einer Luft-Wasser-Wärmepumpe.</summary>
    public string Bauart { get; set; } = "";
    public int? Baujahr { get; set; }

    /// <summary>Nennleistung [kW].</summary>
    public int? Nennleistung { get; set; }

    /// <summary>Leistung des Heizstabs [kW].</summary>
    public int? Heizstab { get; set; }

    /// <summary>Kühlleistung [kW]; 0 ohne Kühlbetrieb.</summary>
    public double Kuehlleistung { get; set; }

    /// <summary>Mindestleistung [kW].</summary>
    public double? MindestleistungKw { get; set; }

    /// <summary>Taktverlustfaktor Cd.</summary>
    public double? TaktverlustfaktorCd { get; set; }

    /// <summary>Mehrleitergerät (gleichzeitiges Heizen und Kühlen).</summary>
    public bool Mehrleiter { get; set; }

    /// <summary>Name des Kostensatzes; leer ohne Kostensatz.</summary>
    public string? Kostensatz { get; set; }

    /// <summary>Einheit des Kostensatzes.</summary>
    public string? KostensatzEinheit { get; set; }

    /// <summary>Der Satz ist schreibgeschützt.</summary>
    public bool NurLesen { get; set; }

    // Gerätegrenzen.
    public double? SpreizungAuslegungK { get; set; }
    public double? SpreizungMaxK { get; set; }
    public double? SpreizungMinK { get; set; }
    public double? MindestvolumenstromProzent { get; set; }
    public double? RuecklaufMaxC { get; set; }
    public double? RuecklaufBezugC { get; set; }
    public double? RuecklaufAbwertungProzentJeK { get; set; }

    /// <summary>Code des Kältemittels; leer ohne Kältemittel.</summary>
    public string Kaeltemittel { get; set; } = "";

    /// <summary>Die wählbaren Kältemittel.</summary>
    public IReadOnlyList<KaeltemittelEintrag> Kaeltemittelliste { get; set; } = Array.Empty<KaeltemittelEintrag>();

    /// <summary>Die R744-Werte; <c>null</c> ohne R744-Satz.</summary>
    public WaermepumpeR744Daten? R744 { get; set; }

    /// <summary>Beim Speichern werden die R744-Werte entfernt.</summary>
    public bool R744Entfernen { get; set; }


    // Die R744-Werte als Felder des Satzes: gelesen aus R744 (ohne R744-Werte leer), geschrieben
    // in R744, das dabei angelegt wird, wenn es fehlt.

    /// <summary>Der R744-Kreisprozess ist eingeschaltet.</summary>
    public bool R744Kreisprozess { get => R744?.Kreisprozess ?? false; set => (R744 ??= new()).Kreisprozess = value; }
    public double? R744Approach { get => R744?.Approach; set => (R744 ??= new()).Approach = value; }
    public double? R744Pinch { get => R744?.Pinch; set => (R744 ??= new()).Pinch = value; }
    public double? R744VerdampferGraedigkeit { get => R744?.VerdampferGraedigkeit; set => (R744 ??= new()).VerdampferGraedigkeit = value; }
    public double? R744Ueberhitzung { get => R744?.Ueberhitzung; set => (R744 ??= new()).Ueberhitzung = value; }
    public double? R744Unterkuehlung { get => R744?.Unterkuehlung; set => (R744 ??= new()).Unterkuehlung = value; }
    public double? R744HochdruckMax { get => R744?.HochdruckMax; set => (R744 ??= new()).HochdruckMax = value; }
    public double? R744EtaIsA { get => R744?.EtaIsA; set => (R744 ??= new()).EtaIsA = value; }
    public double? R744EtaIsB { get => R744?.EtaIsB; set => (R744 ??= new()).EtaIsB = value; }
    public double? R744DruckverhaeltnisMax { get => R744?.DruckverhaeltnisMax; set => (R744 ??= new()).DruckverhaeltnisMax = value; }
    public double? R744NennQuelle { get => R744?.NennQuelle; set => (R744 ??= new()).NennQuelle = value; }
    public double? R744NennVorlauf { get => R744?.NennVorlauf; set => (R744 ??= new()).NennVorlauf = value; }
    public double? R744NennRuecklauf { get => R744?.NennRuecklauf; set => (R744 ??= new()).NennRuecklauf = value; }
    public double? R744GuetegradMax { get => R744?.GuetegradMax; set => (R744 ??= new()).GuetegradMax = value; }
    public double? R744Variantenfaktor { get => R744?.Variantenfaktor; set => (R744 ??= new()).Variantenfaktor = value; }
    public double? R744EjektorWirkungsgrad { get => R744?.EjektorWirkungsgrad; set => (R744 ??= new()).EjektorWirkungsgrad = value; }
    public double? R744MitteldruckBar { get => R744?.MitteldruckBar; set => (R744 ??= new()).MitteldruckBar = value; }
    public double? R744MitteldruckMaxBar { get => R744?.MitteldruckMaxBar; set => (R744 ??= new()).MitteldruckMaxBar = value; }

    /// <summary>Der Ejektor wirkt nur transkritisch; ohne Angabe nein.</summary>
    public bool R744EjektorNurTranskritisch { get => R744?.EjektorNurTranskritisch ?? false; set => (R744 ??= new()).EjektorNurTranskritisch = value; }

    /// <summary>Platz der Systemvariante als invarianter Text; leer ohne Angabe.</summary>
    public string R744Systemvariante
    {
        get => R744?.SystemvarianteIndex?.ToString(System.Globalization.CultureInfo.InvariantCulture) ?? "";
        set => (R744 ??= new()).SystemvarianteIndex = int.TryParse(value, System.Globalization.NumberStyles.Integer,
            System.Globalization.CultureInfo.InvariantCulture, out var platz) ? platz : null;
    }

    /// <summary>
    /// Kopie des Satzes; die R744-Werte werden mitkopiert, die Kältemittelliste wird geteilt.
    /// </summary>
    public WaermepumpeStammDaten Kopie()
    {
        var kopie = (WaermepumpeStammDaten)MemberwiseClone();
        kopie.R744 = R744?.Kopie();
        return kopie;
    }
}

/// <summary>
/// Ein Eintrag des Kältemittelkatalogs mit den Vorgaben für die Gerätegrenzen einer Wärmepumpe.
/// Nur Einträge mit <see cref="Klasse"/> liefern Vorgaben für die Schnellwahl.
/// </summary>
public sealed class KaeltemittelEintrag
{
    public int Id { get; init; }

    /// <summary>Code des Kältemittels (z. B. R290).</summary>
    public string Code { get; init; } = "";

    public string Bezeichner { get; init; } = "";

    /// <summary>Der Eintrag trägt Vorgaben für die Gerätegrenzen.</summary>
    public bool Klasse { get; init; }

    /// <summary>Lesewerte zum Kältemittel als Text; leer ohne.</summary>
    public string? Lesewerte { get; init; }

    /// <summary>Höchster Vorlauf [°C].</summary>
    public double? HoechstvorlaufC { get; init; }

    public double? SpreizungAuslegungK { get; init; }
    public double? SpreizungMaxK { get; init; }
    public double? SpreizungMinK { get; init; }
    public double? MindestvolumenstromProzent { get; init; }

    /// <summary>Rücklaufgrenze [°C].</summary>
    public double? RuecklaufGrenzeC { get; init; }

    /// <summary>Bezugsrücklauf [°C].</summary>
    public double? BezugsruecklaufC { get; init; }

    /// <summary>Abwertung je K Rücklauf über dem Bezug [%/K].</summary>
    public double? AbwertungProzentJeK { get; init; }
}
