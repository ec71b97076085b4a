namespace WindowsFormsApplication1;

/// <summary>
/// FBH-DTO der Kaeltemittel-Vollpruefung je Erzeuger.
///
/// PFLICHT-PARALLELITAET (Doku §13.2.6): identische Feldsemantik wie SME
/// (ZHz 9.2.10, 9.4.4). Kopplung INDIRE KT -> GQ -> STP-Material-Hinweis in der Berichtszeile statt
/// Substitution; NICHT in KennzahlenSn/KG2*/Excel.
/// </summary>
public sealed record KaeltemittelErzeugerpruefung(
    int ID_Anlage,
    int? ID_Geraet,
    KaeltemittelGeraeteart Art,
    string Bezeichner,
    string Code,
    string Geraeteklasse,
    KaeltemittelErgebnis Ergebnis,
    KaeltemittelRegel Regel);
