namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Ein Katalogsatz eines Rückkühlwerks, wie ihn der Rückkühlwerkskatalog bearbeitet: Bauart,
/// Nennpunkt, Annäherung, Ventilator, Wasser und Freikühlungsschaltung. Auswahlfelder stehen
/// als Code (leer = Vorgabe), Zahlenfelder sind leer (<c>null</c>), solange nichts eingetragen ist.
/// </summary>
public sealed class RueckkuehlwerkDaten
{
    /// <summary>Id des Katalogsatzes; 0 für einen neuen Satz.</summary>
    public int Id { get; set; }

    public string Bezeichner { get; set; } = "";
    public string Beschreibung { get; set; } = "";

    /// <summary>Der Satz ist ausgeliefert (gesperrt).</summary>
    public bool Auslieferung { get; set; }

    /// <summary>Code der Bauart (trocken, nass, hybrid).</summary>
    public string Bauart { get; set; } = "";

    /// <summary>Nennleistung [kW].</summary>
    public double? NennleistungKw { get; set; }

    /// <summary>Annäherung im Nennpunkt [K].</summary>
    public double? AnnaeherungNennK { get; set; }

    /// <summary>Code des Annäherungswegs.</summary>
    public string AnnaeherungWeg { get; set; } = "";

    /// <summary>Nennleistung der Ventilatoren [kW].</summary>
    public double? VentilatorNennKw { get; set; }

    /// <summary>Code der Ventilatorregelung.</summary>
    public string VentilatorRegelung { get; set; } = "";

    public int? VentilatorStufen { get; set; }

    /// <summary>Kleinste Drehzahl der Ventilatoren (Anteil).</summary>
    public double? VentilatorDrehzahlMin { get; set; }

    public double? BefeuchtungWirkungsgrad { get; set; }

    /// <summary>Außentemperatur, ab der befeuchtet wird [°C].</summary>
    public double? BefeuchtungAbC { get; set; }

    public double? VerdunstungFaktor { get; set; }
    public double? Eindickung { get; set; }
    public double? DriftAnteil { get; set; }

    /// <summary>Code der Freikühlungsschaltung.</summary>
    public string FreikuehlungSchaltung { get; set; } = "";

    /// <summary>Modulkosten [€]; leer: aus der Kostenverwaltung.</summary>
    public double? Modulkosten { get; set; }

    /// <summary>Kopie, deren Änderung das Original nicht erreicht.</summary>
    public RueckkuehlwerkDaten Kopie() => (RueckkuehlwerkDaten)MemberwiseClone();

    /// <summary>
    /// Die Zahl der Angaben, in denen sich dieser Satz von <paramref name="b"/> unterscheidet;
    /// 0: gleich. Id und Auslieferung zählen nicht.
    /// </summary>
    public int Abweichungen(RueckkuehlwerkDaten b)
    {
        int n = 0;
        void Text(string? x, string? y) { if (!string.Equals(x ?? "", y ?? "", StringComparison.Ordinal)) n++; }
        void Wert<T>(T x, T y) { if (!EqualityComparer<T>.Default.Equals(x, y)) n++; }

        Text(Bezeichner, b.Bezeichner);
        Text(Beschreibung, b.Beschreibung);
        Text(Bauart, b.Bauart);
        Wert(NennleistungKw, b.NennleistungKw);
        Wert(AnnaeherungNennK, b.AnnaeherungNennK);
        Text(AnnaeherungWeg, b.AnnaeherungWeg);
        Wert(VentilatorNennKw, b.VentilatorNennKw);
        Text(VentilatorRegelung, b.VentilatorRegelung);
        Wert(VentilatorStufen, b.VentilatorStufen);
        Wert(VentilatorDrehzahlMin, b.VentilatorDrehzahlMin);
        Wert(BefeuchtungWirkungsgrad, b.BefeuchtungWirkungsgrad);
        Wert(BefeuchtungAbC, b.BefeuchtungAbC);
        Wert(VerdunstungFaktor, b.VerdunstungFaktor);
        Wert(Eindickung, b.Eindickung);
        Wert(DriftAnteil, b.DriftAnteil);
        Text(FreikuehlungSchaltung, b.FreikuehlungSchaltung);
        Wert(Modulkosten, b.Modulkosten);
        return n;
    }
}

/// <summary>Eine Bauart des Rückkühlwerks: Code, Text und ob sie nass läuft oder befeuchtet.</summary>
public sealed record RueckkuehlwerkBauart(string Code, string Text, bool Nass, bool Befeuchtend);

/// <summary>Ein Eintrag einer Wahlliste des Rückkühlwerks: Code und Text.</summary>
public sealed record RueckkuehlwerkWahl(string Code, string Text);

/// <summary>Das Ergebnis von Speichern, Löschen, Duplizieren und Einlesen.</summary>
public sealed record RueckkuehlwerkSpeicherErgebnis(bool Ok, string Meldung, int Id);
