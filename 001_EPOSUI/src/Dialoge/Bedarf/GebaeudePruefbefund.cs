namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Der Bereich des Gebäudedialogs, in dem ein Prüfbefund zu beheben ist.</summary>
public enum GebaeudePruefbereich
{
    /// <summary>Kein besonderer Bereich: die Stammdaten und die Hülle des Gebäudes.</summary>
    Allgemein = 0,
    Heizung,
    Kuehlung,
    /// <summary>Die Kühlung des ganzen Gebäudes.</summary>
    KuehlungGanz,
    Lueftung,
    Kaelteanlage,
    Nutzung,
    Konditionierung,
    PlanungGebaeude,
}

/// <summary>
/// Ein Befund der Eingabeprüfung des Gebäudes: die Meldung, das Feld mit seinem Anker und der
/// Bereich, in dem er zu beheben ist.
/// </summary>
/// <param name="Meldung">Was verletzt ist.</param>
/// <param name="Feld">Die Beschriftung des Feldes.</param>
/// <param name="Anker">Der Anker des Feldes; leer, wenn es keinen gibt.</param>
/// <param name="Bereich">Der Bereich, in dem das Feld steht.</param>
public sealed partial record GebaeudePruefbefund(string Meldung, string Feld, string Anker, GebaeudePruefbereich Bereich)
{
    /// <summary>Der Befund betrifft die Temperaturen der Konditionierung.</summary>
    public bool Temperaturen { get; init; }
}
