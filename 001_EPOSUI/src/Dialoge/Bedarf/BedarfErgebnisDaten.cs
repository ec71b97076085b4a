using WindowsFormsApplication1;
using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Das Zeitraster der Ganglinie im Ergebnisdialog der Bedarfsrechnung.</summary>
public enum Bedarfsraster
{
    Jahr,
    Monat,
    Woche,
}

/// <summary>Der Block, in dem eine Kennzahl steht: Leistung, Energie oder Summe.</summary>
public enum Kennzahlart
{
    Leistung,
    Energie,
    Summe,
}

/// <summary>
/// Eine Kennzahl des Ergebnisses. Mit <see cref="Energie"/> und <see cref="QuelleEinheit"/> ist sie umrechenbar und
/// erscheint in der gewählten Einheit; sonst gilt der Rohtext <see cref="Wert"/> mit seiner <see cref="Einheit"/>.
/// </summary>
public sealed class ErgebnisKennzahl
{
    public Kennzahlart Art { get; init; }
    public string Bezeichnung { get; init; } = "";
    /// <summary>Der Wert, wie ihn der Bericht liefert.</summary>
    public string Wert { get; init; } = "";
    /// <summary>Die Einheit des Rohtexts.</summary>
    public string Einheit { get; init; } = "";
    /// <summary>Der Rechenwert in der <see cref="QuelleEinheit"/>; <c>null</c>, wenn nur der Rohtext vorliegt.</summary>
    public double? Energie { get; init; }
    public Energieeinheit? QuelleEinheit { get; init; }
}

/// <summary>
/// Eine Sicht der Monatsübersicht (etwa eine Bedarfsart): zwölf Monatswerte, als Rechenwerte in einer
/// <see cref="QuelleEinheit"/> oder als Rohtexte, dazu ihr Monatsschaubild.
/// </summary>
public sealed class Monatssicht
{
    public string Bezeichnung { get; init; } = "";
    /// <summary>Die Monatswerte als Rechenwerte; <c>null</c>, wenn nur Rohtexte vorliegen.</summary>
    public IReadOnlyList<double>? Zahlen { get; init; }
    public Energieeinheit? QuelleEinheit { get; init; }
    /// <summary>Die Monatswerte als Rohtexte des Berichts.</summary>
    public IReadOnlyList<string>? Werte { get; init; }
    /// <summary>Das Monatsschaubild.</summary>
    public Zeichenmodell? Modell { get; init; }
    /// <summary>Das Monatsschaubild in kWh; ohne es gilt auch bei kWh <see cref="Modell"/>.</summary>
    public Zeichenmodell? ModellKWh { get; init; }
}

/// <summary>
/// Die Quelle der Ganglinie im Ergebnisdialog: sie zeichnet die eingeblendeten Sichten im gewählten Raster
/// und in der gewählten Einheit, benennt das Bild und liefert die Zeitreihen für den CSV-Export.
/// </summary>
public sealed class Bedarfsgrafikquelle
{
    /// <summary>Das Bild zu den eingeblendeten Sichten, dem Raster und der Einheit.</summary>
    public Func<IReadOnlyList<int>, Bedarfsraster, Energieeinheit, Zeichenmodell>? Modell { get; init; }
    /// <summary>Der Titel des Bildes; ohne ihn die Bezeichnung der ersten eingeblendeten Sicht.</summary>
    public Func<IReadOnlyList<int>, Bedarfsraster, string>? Titel { get; init; }
    /// <summary>Die Zeitreihen der eingeblendeten Sichten; ohne sie kein CSV-Export der Summen.</summary>
    public Func<IReadOnlyList<int>, Bedarfsraster, Energieeinheit, IReadOnlyList<ZeitreihenSpalte>>? Spalten { get; init; }
    /// <summary>Die Sichten, die die Quelle zeichnen kann; <c>null</c> oder leer: alle.</summary>
    public IReadOnlyList<int>? MitReihe { get; init; }
}

/// <summary>Die Daten des Ergebnisdialogs der Bedarfsrechnung: Kennzahlen, Monatssichten und Ganglinie.</summary>
public sealed class BedarfErgebnisDaten
{
    /// <summary>Der Zusatz zum Titel; leer ohne Zusatz.</summary>
    public string TitelZusatz { get; init; } = "";
    /// <summary>Der Reiter, mit dem der Dialog aufgeht: 0 Kennzahlen, 1 Monate, 2 Grafik.</summary>
    public int StartReiter { get; init; }
    /// <summary>Mit Brauchwasser wählt der Startreiter zugleich die Sicht der Tabelle.</summary>
    public bool MitBrauchwasser { get; init; }
    public IReadOnlyList<ErgebnisKennzahl> Kennzahlen { get; init; } = Array.Empty<ErgebnisKennzahl>();
    public IReadOnlyList<Monatssicht> Sichten { get; init; } = Array.Empty<Monatssicht>();
    /// <summary>Die Ganglinie; <c>null</c> ohne Zeitreihen.</summary>
    public Bedarfsgrafikquelle? Grafik { get; init; }
}
