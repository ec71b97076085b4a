namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Handlungen der Konditionierungsbearbeitung, nach denen die Bearbeitung sagt, ob ihr Weg
/// sie anbietet und was sie sperrt: Kalender und Zuordnungen, Perioden, Wochen, Feiertage und
/// Ferien, Vorlagen und Matrix.
/// </summary>
public enum KonditionierungHandlung
{
    // Kalender und Zuordnungen
    Anlegen,
    VomGebaeude,
    Verwerfen,
    ZuordnungSetzen,
    ZuordnungLoeschen,
    Grundangabe,
    Standardwoche,
    Zeitfenster,
    Zeitstruktur,
    ProfilPinsel,

    // Perioden
    PeriodeSetzen,
    PeriodeLoeschen,
    RangVerschieben,
    SaisonSetzen,

    // Wochen und Tage
    WocheAnlegen,
    WocheKopieren,
    WocheLoeschen,
    WocheUmbenennen,
    WochenendeSetzen,
    TagKopieren,
    MonatKopieren,

    // Feiertage und Ferien
    Feiertage,
    FeiertageLaden,
    FeiertagslandSetzen,
    FerienlisteSetzen,

    // Vorlagen, Katalog und Matrix
    AlsVorlageSpeichern,
    VorlageUebernehmen,
    VorlageKopieren,
    KatalogErneut,
    MatrixErneut,
}
