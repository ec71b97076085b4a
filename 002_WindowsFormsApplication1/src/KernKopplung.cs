using System.Collections.Generic;
using KiKern;

namespace WindowsFormsApplication1;

/// <summary>
/// Eine Gebäudestation am Kopplungsknoten. Je Gebäude wird hier seine Anhebung gehalten
/// (<see cref="Faktor"/>, die Stellgröße der Temperaturanhebung).
/// </summary>
internal sealed class Kopplungsgebaeude
{
    internal Kopplungsgebaeude(int index, long id, string bezeichnung, GebaeudeStepper stepper, double faktor)
    {
        Index = index;
        Id = id;
        // A missing name becomes an empty string, so readers of Bezeichnung need no null check.
        Bezeichnung = bezeichnung ?? "";
        // A building cannot be coupled without its stepper. Null is rejected here rather than at
        // first use.
        Stepper = stepper ?? throw new System.ArgumentNullException(nameof(stepper));
        // Zero, negative, NaN and infinite factors all become 1. For example, 0 gives 1, -2 gives
        // 1 and 1.5 stays 1.5.
        Faktor = faktor > 0d && !double.IsInfinity(faktor) ? faktor : 1d;
    }

    /// <summary>Die Position im Kopplungsknoten.</summary>
    internal int Index { get; }

    /// <summary>Die Id des Gebäudes.</summary>
    internal long Id { get; }
    internal string Bezeichnung { get; }

    /// <summary>Der Temperatursprungrechner des Gebäudes — der physikalische Zustand.</summary>
    internal GebaeudeStepper Stepper { get; }

    /// <summary>
    /// Der Faktor der Anhebung — der Zustand des Gebäudes.
    /// </summary>
    internal double Faktor { get; set; }
}

/// <summary>
/// Das Ergebnis einer Kopplungsstunde.
/// </summary>
internal sealed class Kopplungsstunde
{
    internal int Durchlaeufe { get; set; }
    internal double[] HeizlastW { get; set; }
    internal double VorlaufC { get; set; }
    internal double RuecklaufC { get; set; }

    /// <summary>Das Stundenangebot der Stunde.</summary>
    internal Stundenangebot Angebot { get; set; }

    /// <summary>Die Schrankentemperatur wurde in der Stunde erreicht.</summary>
    internal bool SchrankeGreift { get; set; }

    /// <summary>Der Vorlauftemperatur im Heizungskreis, nach Mischung.</summary>
    internal double VorlaufKreisC { get; set; }

    /// <summary>Die Mischung hatte den Kreis-Sollvorlauf erreicht.</summary>
    internal bool Festgehalten { get; set; }

    /// <summary>Das Stundenergebnis der ausgelegten Heizung.</summary>
    internal IReadOnlyList<Stundenergebnis>[] Loesung { get; set; }

    /// <summary>Die Anhebung, in Kelvin.</summary>
    internal double AnhebungK { get; set; }

    /// <summary>Das Stundenangebot der Kälteversorgung.</summary>
    internal Kaeltestundenangebot? Kaelteangebot { get; set; }

    /// <summary>Die Kälte-Schrankentemperatur wurde in der Stunde erreicht.</summary>
    internal bool KaelteschrankeGreift { get; set; }

    /// <summary>Die Absenkung der Verbraucher, in Kelvin.</summary>
    internal double KuehlAbsenkungK { get; set; }

    /// <summary>Die Vorgabe der Kältebetriebsphasen.</summary>
    internal Sorptionsstundenplan Sorptionsplan { get; set; }

    /// <summary>Die Jahresstunde des Stundenangebots.</summary>
    internal int Jahresstunde { get; set; } = -1;
    /// <summary>
    /// NaN means not yet set. Test it with double.IsNaN, because NaN compares unequal to
    /// everything, itself included.
    /// </summary>
    internal double KuehlVorlaufC { get; set; } = double.NaN;
}
