/*
 * Two enums that label a suggestion from the model check: one gives its kind, the other where its
 * value comes from.
 */
namespace WindowsFormsApplication1
{
    /// <summary>Die Art eines Vorschlags der Modellprüfung.</summary>
    public enum Vorschlagsart
    {
        /// <summary>
        /// No member sets a number, so each takes its position from 0 up; inserting or reordering
        /// members renumbers every later one.
        /// </summary>
        Huellbauteil,
        Trennflaechen,
        Aufbau,
        AufbauAnwenden,
        BauteilAufbau,
        KlassenU,
        Profil,
        Normzeile,
        Einschaetzung,
        Feiertagsland,
        FerienSaison,
    }

    /// <summary>Woher der Wert eines Vorschlags stammt.</summary>
    public enum Vorschlagsherkunft
    {
        /// <summary>
        /// Numbered by position from 0 as well, so new members are safest added at the end.
        /// </summary>
        Berechnet,
        Projekt,
        Projektaufbau,
        Projektvermutung,
        Katalog,
        Katalogaufbau,
        Typaufbau,
        Klasse,
        Baualtersklasse,
        Gebaeudeart,
        Raeume,
        Raumtyp,
        DinNummer,
        DinNaechstes,
        EposMuster,
    }
}
