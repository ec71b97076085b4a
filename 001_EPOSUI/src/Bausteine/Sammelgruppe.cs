using System.Collections.Generic;

namespace EPOS.UI.Bausteine
{
    /// <summary>
    /// Eine automatisch zusammengefasste Gruppe ähnlicher Freitexte.
    /// </summary>
    /// <param name="Schluessel">Schlüssel der Gruppe.</param>
    /// <param name="Text">Überschrift.</param>
    /// <param name="Anzahl">Anzahl der Einträge.</param>
    /// <param name="Flaeche">Summenzeile.</param>
    /// <param name="Vorschlag">Ziel.</param>
    /// <param name="Begruendung">Begründung.</param>
    /// <param name="Sicherheit">Sicherheit.</param>
    /// <param name="Ziel">Ziel.</param>
    /// <param name="Wirkung">Wirkung.</param>
    /// <param name="Eintraege">Einträge.</param>
    /// <param name="Punkte">Punkte.</param>
    /// <param name="Annahme">angenommener Zielwert.</param>
    public sealed record Sammelgruppe(
        string Schluessel,
        string Text,
        int Anzahl,
        string Flaeche,
        string Vorschlag,
        string Begruendung,
        Sammelsicherheit Sicherheit,
        string Ziel,
        string Wirkung,
        IReadOnlyList<string> Eintraege,
        int? Punkte = null,
        Sammelannahme Annahme = Sammelannahme.Keine);

    /// <summary>
    /// Zuordnung der Einträge einer Gruppe zu einem Zielbauteil.
    /// </summary>
    /// <param name="Gruppe">Bezeichnung der Gruppe.</param>
    /// <param name="Ziel">Bauteil.</param>
    /// <param name="Eintraege">betroffene Einträge.</param>
    public sealed record Sammelwahl(
        string Gruppe,
        string Ziel,
        IReadOnlyList<string> Eintraege);

    /// <summary>
    /// Ergebnis des Gruppenkatalogs: die gültigen Zuordnungen.
    /// </summary>
    /// <param name="Modus">wie die Blätter verwendet werden</param>
    /// <param name="Zuordnungen">Einträge → Bauteil/Zuschlag</param>
    public sealed record SammelzuordnungErgebnis(
        Sammelmodus Modus,
        IReadOnlyList<Sammelwahl> Zuordnungen)
    {
        /// <summary>Summe der Einträge aller Zuordnungen.</summary>
        public int Eintraege
        {
            // Recomputed on every read by walking all assignments, so bind it once per render
            // rather than reading it in a loop. An empty list yields 0.
            get
            {
                int summe = 0;
                // Counts entries per assignment, not distinct entries: if the same entry appears
                // in two assignments it is counted twice. For example, assignments holding 3 and 2
                // entries give 5.
                foreach (Sammelwahl z in Zuordnungen)
                {
                    summe += z.Eintraege.Count;
                }
                return summe;
            }
        }
    }

    /// <summary>
    /// Alle Texte des Gruppenkatalogs – aus den Ressourcen,
    /// mit deutschem Standardtext als Rückfall.
    /// </summary>
    public sealed class SammelzuordnungTexte
    {
        /// <summary>
        /// Each default is read once, when the instance is created. A later change of UI culture
        /// does not update an existing instance, so create a new one after switching language. The
        /// German text applies only when the resource property returns null; an empty resource
        /// string is kept as it is.
        /// </summary>
        public string SegmentAlleGleichen { get; set; } = WindowsFormsApplication1.MyResource.Resource.SAMZ_SEG_ALLE ?? "alle gleichen";
        public string SegmentAuswahl { get; set; } = WindowsFormsApplication1.MyResource.Resource.SAMZ_SEG_AUSWAHL ?? "Auswahl";
        public string SegmentBeschriftung { get; set; } = WindowsFormsApplication1.MyResource.Resource.SAMZ_SEG_BESCHRIFTUNG ?? "Wahl der Gruppen";

        public string KopfWahl { get; set; } = WindowsFormsApplication1.MyResource.Resource.SAMZ_KOPF_WAHL ?? "Alle wählbaren Gruppen wählen";
        public string KopfGruppe { get; set; } = WindowsFormsApplication1.MyResource.Resource.SAMZ_KOPF_GRUPPE ?? "Gruppe";
        public string KopfAnzahl { get; set; } = WindowsFormsApplication1.MyResource.Resource.SAMZ_KOPF_ANZAHL ?? "Anz.";
        public string KopfFlaeche { get; set; } = WindowsFormsApplication1.MyResource.Resource.SAMZ_KOPF_FLAECHE ?? "Σ m²";
        public string KopfVorschlag { get; set; } = WindowsFormsApplication1.MyResource.Resource.SAMZ_KOPF_VORSCHLAG ?? "Vorschlag";
        public string KopfWirkung { get; set; } = WindowsFormsApplication1.MyResource.Resource.SAMZ_KOPF_WIRKUNG ?? "Wirkung";

        /// <summary>
        /// The placeholder {0} receives the number of chosen groups or entries. Translations must
        /// keep the placeholder, or string.Format will throw a FormatException.
        /// </summary>
        public string KnopfUebernehmen { get; set; } = WindowsFormsApplication1.MyResource.Resource.SAMZ_BTN_UEBERNEHMEN ?? "Übernehmen ({0})";
        public string SperreNichtsGewaehlt { get; set; } = WindowsFormsApplication1.MyResource.Resource.SAMZ_SPERRE_NICHTS ?? "Keine Gruppe gewählt – mindestens eine Gruppe mit Vorschlag wählen.";
        /// <summary>
        /// The placeholders are filled in order: {0} is the count being applied, {1} the total, {2}
        /// and {3} the gap count before and after. A translation may reorder them but must keep all
        /// four indices.
        /// </summary>
        public string Vorschau { get; set; } = WindowsFormsApplication1.MyResource.Resource.SAMZ_VORSCHAU ?? "{0} aus {1} · Lücken {2} → {3}";
        public string VorschauBeschriftung { get; set; } = WindowsFormsApplication1.MyResource.Resource.SAMZ_VORSCHAU_BESCHRIFTUNG ?? "Vorschau:";

        /// <summary>
        /// Singular and plural texts come in pairs. The caller picks Eins for exactly one and Mehr
        /// otherwise, so languages with more than two plural forms are not covered by these pairs.
        /// </summary>
        public string EinheitEins { get; set; } = WindowsFormsApplication1.MyResource.Resource.SAMZ_EINHEIT_EINS ?? "{0} Eintrag";
        public string EinheitMehr { get; set; } = WindowsFormsApplication1.MyResource.Resource.SAMZ_EINHEIT_MEHR ?? "{0} Einträge";
        public string GruppeEins { get; set; } = WindowsFormsApplication1.MyResource.Resource.SAMZ_GRUPPE_EINS ?? "{0} Gruppe";
        public string GruppeMehr { get; set; } = WindowsFormsApplication1.MyResource.Resource.SAMZ_GRUPPE_MEHR ?? "{0} Gruppen";
        public string BauteilEins { get; set; } = WindowsFormsApplication1.MyResource.Resource.SAMZ_BAUTEIL_EINS ?? "{0} neues Bauteil";
        public string BauteilMehr { get; set; } = WindowsFormsApplication1.MyResource.Resource.SAMZ_BAUTEIL_MEHR ?? "{0} neue Bauteile";
        public string ZuschlagEins { get; set; } = WindowsFormsApplication1.MyResource.Resource.SAMZ_ZUSCHLAG_EINS ?? "{0} Zuschlag";
        public string ZuschlagMehr { get; set; } = WindowsFormsApplication1.MyResource.Resource.SAMZ_ZUSCHLAG_MEHR ?? "{0} Zuschläge";
        /// <summary>
        /// These two keys use the AEHN prefix instead of SAMZ, so they may be shared with another
        /// dialog. Changing their resource text affects that dialog too.
        /// </summary>
        public string PunktEins { get; set; } = WindowsFormsApplication1.MyResource.Resource.AEHN_PUNKT_EINS ?? "{0} Punkt";
        public string PunktMehr { get; set; } = WindowsFormsApplication1.MyResource.Resource.AEHN_PUNKT_MEHR ?? "{0} Punkte";

        public string KnopfZuruecknehmen { get; set; } = WindowsFormsApplication1.MyResource.Resource.SAMZ_BTN_ZURUECK ?? "Letzte Änderung zurücknehmen";
        /// <summary>
        /// Shown as the reason the undo button is disabled. It matches the rule that undo only
        /// applies after at least one assignment in the current sheet.
        /// </summary>
        public string ZurueckGesperrt { get; set; } = WindowsFormsApplication1.MyResource.Resource.SAMZ_ZURUECK_GESPERRT ?? "Noch keine Übernahme in diesem Blatt.";

        public string StufeOhneVorbild { get; set; } = WindowsFormsApplication1.MyResource.Resource.SAMZ_STUFE_OHNE_VORBILD ?? "kein Vorbild";
        public string Leer { get; set; } = WindowsFormsApplication1.MyResource.Resource.SAMZ_LEER ?? "Keine Lücken – nichts zuzuordnen.";
        public string StufeSicher { get; set; } = WindowsFormsApplication1.MyResource.Resource.SAMZ_STUFE_SICHER ?? "sicher";
        public string StufeMoeglich { get; set; } = WindowsFormsApplication1.MyResource.Resource.SAMZ_STUFE_MOEGLICH ?? "möglich";
        public string StufeUnplausibel { get; set; } = WindowsFormsApplication1.MyResource.Resource.SAMZ_STUFE_UNPLAUSIBEL ?? "unplausibel";
        public string StufeKeine { get; set; } = WindowsFormsApplication1.MyResource.Resource.SAMZ_STUFE_KEINE ?? "kein Vorschlag";
        public string ZeileWahl { get; set; } = WindowsFormsApplication1.MyResource.Resource.SAMZ_ZEILE_WAHL ?? "Gruppe „{0}“ wählen";
        public string KeinVorschlag { get; set; } = WindowsFormsApplication1.MyResource.Resource.SAMZ_KEIN_VORSCHLAG ?? "Kein Vorschlag – einzeln zuordnen.";
        /// <summary>
        /// {0} is the confidence label and {1} the formatted points, as in "sicher (12 Punkte)".
        /// </summary>
        public string MarkePunkte { get; set; } = WindowsFormsApplication1.MyResource.Resource.SAMZ_MARKE_PUNKTE ?? "{0} ({1})";
        public string MarkePunkteTitel { get; set; } = WindowsFormsApplication1.MyResource.Resource.SAMZ_MARKE_PUNKTE_TITEL ?? "Ähnlichkeit: {0}";
        /// <summary>
        /// This is the preview variant used when a target value was accepted. It has five
        /// placeholders, {0} to {4}, while Vorschau has four, so the two texts cannot be swapped
        /// without changing the arguments.
        /// </summary>
        public string VorschauAnnahme { get; set; } = WindowsFormsApplication1.MyResource.Resource.SAMZ_VORSCHAU_ANNAHME ?? "{0} → {1}, {2} · Lücken {3} → {4}";
        public string KlappAuf { get; set; } = WindowsFormsApplication1.MyResource.Resource.SAMZ_KLAPP_AUF ?? "Einträge der Gruppe „{0}“ zeigen";
        public string KlappZu { get; set; } = WindowsFormsApplication1.MyResource.Resource.SAMZ_KLAPP_ZU ?? "Einträge der Gruppe „{0}“ verbergen";
    }
}

namespace EPOS.UI.Bausteine
{
    /// <summary>Wie sicher der Vorschlag einer <see cref="Sammelgruppe"/> ist.</summary>
    public enum Sammelsicherheit
    {
        /// <summary>Ohne Vorschlag: die Gruppe ist nicht wählbar.</summary>
        Keine,

        /// <summary>Der Vorschlag passt sicher.</summary>
        Sicher,

        /// <summary>Der Vorschlag passt wahrscheinlich.</summary>
        Moeglich,

        /// <summary>Der Vorschlag passt nicht zu den Werten der Gruppe.</summary>
        Unplausibel,

        /// <summary>Es gibt kein Vorbild; der Vorschlag ist eine Vorgabe.</summary>
        OhneVorbild,
    }

    /// <summary>Was mit der Gruppe angenommen wird.</summary>
    public enum Sammelannahme
    {
        /// <summary>Nichts Besonderes: das Ziel wird zugeordnet.</summary>
        Keine,

        /// <summary>Eine Kopie des Vorbilds wird angelegt.</summary>
        Kopie,

        /// <summary>Ein Zuschlag auf das Vorbild wird angelegt.</summary>
        Zuschlag,

        /// <summary>Andere Schreibweise von <see cref="Keine"/>.</summary>
        Nichts = Keine,
    }

    /// <summary>Wie die Gruppen der Sammelzuordnung gewählt werden.</summary>
    public enum Sammelmodus
    {
        /// <summary>Der Anwender wählt die Gruppen selbst.</summary>
        Auswahl,

        /// <summary>Alle sicheren Gruppen sind vorgewählt.</summary>
        AlleGleichen,
    }
}
