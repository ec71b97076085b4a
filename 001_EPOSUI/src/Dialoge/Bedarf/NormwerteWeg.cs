namespace EPOS.UI.Dialoge.Bedarf
{
    /// <summary>
    /// Der Einlese-Weg: die Anbindungsstücke für Datei wählen, einlesen, entfernen und Vorlage speichern.
    /// Die Dateizugriffe sind NICHT hier hinterlegt, sondern kommen vom jeweiligen Rufer.
    /// </summary>
    public sealed class NormwerteWeg
    {
        /// <summary>Ist das Einlesen aus einer Projektdatei freigegeben?</summary>
        public bool ProjektdateiFreigegeben { get; init; } = false;
        /// <summary>Prüft die gewählte Datei und legt die Vorschau vor.</summary>
        public Func<NormwerteQuelle, Task<NormwerteVorschau>> Laden { get; init; } = null!;
        /// <summary>Liest die geprüfte Datei ein.</summary>
        public Func<bool, RaumnutzungErgebnis> Einlesen { get; init; } = null!;
        /// <summary>Schreibt die Vorlage.</summary>
        public Func<Task<RaumnutzungErgebnis>> VorlageSpeichern { get; init; } = null!;
        /// <summary>Entfernt die eingelesenen Werte von den Profilen.</summary>
        public Func<RaumnutzungErgebnis> Entfernen { get; init; } = null!;
        /// <summary>Die Zahl der Profile mit eingelesenen Werten.</summary>
        public Func<int> Eingelesene { get; init; } = null!;
        /// <summary>Die Texte des Einlese-Wegs.</summary>
        public NormwerteTexte Texte { get; init; } = new NormwerteTexte();
    }

    /// <summary>
    /// Texte des Einlese-Wegs.
    /// </summary>
    public sealed class NormwerteTexte
    {
        /// <summary>Der Einstiegsknopf.</summary>
        public string KnopfEinlesen { get; set; } = "Normwerte einlesen…";
        /// <summary>Der Knopf zum Entfernen der eingelesenen Werte.</summary>
        public string KnopfEntfernen { get; set; } = "Eingelesene Werte entfernen…";
        /// <summary>Der Dialogtitel.</summary>
        public string Titel { get; set; } = "Normwerte einlesen";
        /// <summary>Der Hinweis unter der Überschrift.</summary>
        public string Hinweis { get; set; } =
            "Füllt die Profile der Kategorie DIN/TS 18599-10 mit den Werten aus Ihrer CSV-Datei oder einer Projektdatei. Ausgeliefert sind die Werte der Fassung 2025-10.";
        /// <summary>Der Schalter zum Öffnen der CSV-Datei.</summary>
        public string KnopfCsv { get; set; } = "CSV-Datei wählen…";
        /// <summary>Der Schalter zum Öffnen einer Projektdatei.</summary>
        public string KnopfProjekt { get; set; } = "Projektdatei wählen…";
        /// <summary>
        /// Caption for saving the blank template. HinweisVorlage below describes that template as
        /// numbers and names only, without values.
        /// </summary>
        public string KnopfVorlage { get; set; } = "Vorlage speichern…";
        public string HinweisVorlage { get; set; } =
            "Die Vorlage ist die CSV-Datei der Kategorie mit Nummern und Namen, ohne Werte.";
        /// <summary>
        /// Format string; {0} takes the file name. Keep the placeholder when translating or the
        /// name is dropped.
        /// </summary>
        public string Datei { get; set; } = "Datei: {0}";
        public string OhneDatei { get; set; } = "Noch keine Datei gewählt.";
        public string TitelTreffer { get; set; } = "Treffer";
        /// <summary>
        /// Column headers of the match table; Stand is filled with one of the three StandLeer,
        /// StandVorhanden or StandEingelesen texts below.
        /// </summary>
        public string Nummer { get; set; } = "Nummer";
        public string Profil { get; set; } = "Profil";
        public string Stand { get; set; } = "Stand";
        public string Abweichungen { get; set; } = "Abweichungen";
        /// <summary>Die Standspalte der Vorschau-Tabelle: die Zeile ist noch ohne Normwerte.</summary>
        public string StandLeer { get; set; } = "ohne Werte";
        /// <summary>Die Standspalte: die Zeile trägt schon Normwerte.</summary>
        public string StandVorhanden { get; set; } = "Werte vorhanden";
        /// <summary>Die Standspalte: die Zeile trägt bereits eingelesene Werte.</summary>
        public string StandEingelesen { get; set; } = "eingelesene Werte vorhanden";
        /// <summary>
        /// Three positional placeholders in this order: all matches, matches with existing values,
        /// matches with differences. Format calls with fewer arguments throw a FormatException.
        /// </summary>
        public string Zaehlung { get; set; } = "{0} Treffer, davon {1} mit vorhandenen Werten und {2} mit Abweichungen.";
        /// <summary>
        /// {0} receives the per-column difference counts already joined into one string.
        /// </summary>
        public string Spalten { get; set; } = "Abweichungen je Spalte: {0}";
        /// <summary>
        /// Heading and columns of the table of rows not taken over.
        /// </summary>
        public string TitelHinweise { get; set; } = "Nicht übernommen";
        public string Art { get; set; } = "Art";
        public string Grund { get; set; } = "Profil oder Meldung";
        /// <summary>
        /// Kind labels, one per rejection list of the preview: Unbekannt, OhneWerte, Doppelt and
        /// Sonstige in that order.
        /// </summary>
        public string ArtUnbekannt { get; set; } = "unbekannte Nummer";
        public string ArtOhneWert { get; set; } = "ohne Wert";
        public string ArtDoppelt { get; set; } = "doppelte Nummer";
        public string ArtSonstige { get; set; } = "Meldung";
        /// <summary>
        /// Text for the case where all four rejection lists are empty.
        /// </summary>
        public string KeineHinweise { get; set; } = "Alle Profile der Datei sind zugeordnet.";
        /// <summary>
        /// Label of the overwrite check box whose state is the bool passed to Einlesen.
        /// </summary>
        public string Ueberschreiben { get; set; } = "vorhandene Werte überschreiben";
        /// <summary>
        /// {0} is the number of matches whose profile already carries values; without the check
        /// these stay unchanged.
        /// </summary>
        public string Ueberspringen { get; set; } = "Ohne Haken bleiben {0} Profil(e) mit vorhandenen Werten unverändert.";
        public string KnopfUebernehmen { get; set; } = "Übernehmen";
        public string KnopfAbbrechen { get; set; } = "Abbrechen";
        /// <summary>
        /// Reasons shown while an action is blocked: no file chosen yet, or no profile with
        /// imported values to remove.
        /// </summary>
        public string SperreDatei { get; set; } = "Zuerst eine Datei wählen.";
        public string SperreKeine { get; set; } = "Kein Profil trägt eingelesene Werte.";
        /// <summary>Die Ja/Nein-Rückfrage vor dem Entfernen; {0} ist die Zahl der betroffenen Profile.</summary>
        public string FrageEntfernen { get; set; } =
            "Die eingelesenen Werte von {0} Profil(en) entfernen? Die Profile stehen danach wieder auf den ausgelieferten Werten.";
        /// <summary>
        /// Button captions answering FrageEntfernen; Ja confirms removal, Nein leaves the profiles
        /// as they are.
        /// </summary>
        public string Ja { get; set; } = "Entfernen";
        public string Nein { get; set; } = "Nicht entfernen";
    }
}
