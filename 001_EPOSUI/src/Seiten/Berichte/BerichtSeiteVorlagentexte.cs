/*
 * Holds the texts for the report page's Word and Excel template groups and its result line. Each
 * text is a settable string property whose initialiser reads a resource entry when an instance is
 * constructed. The class has no methods and no logic. A caller creates an instance, overwrites
 * whichever texts it wants to change, and reads the rest as resource defaults. Setting a property
 * changes only that instance and never the resource.
 */
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Seiten.Berichte
{
    /// <summary>
    /// Die Texte der Vorlagengruppen (Word und Excel) und der Ergebniszeile der Berichtsseite —
    /// vorbelegt aus den Ressourcen, einzeln vom Aufrufer zu ersetzen.
    /// </summary>
    public sealed class BerichtSeiteVorlagentexte
    {
        /// <summary>
        /// The properties up to the result-line block are texts for the template group itself: its
        /// selection state and the ways of choosing a template.
        /// </summary>
        public string NichtWaehlbar { get; set; } = Resource.BK_BER_VORLAGE_NICHT_WAEHLBAR;
        public string InhaltAusVorlage { get; set; } = Resource.BK_BER_VORLAGE_INHALT_AUS_VORLAGE;
        public string WegStandard { get; set; } = Resource.BK_BER_VORLAGE_WEG_STANDARD;
        public string WegEigene { get; set; } = Resource.BK_BER_VORLAGE_WEG_EIGENE;
        public string WegAbbrechen { get; set; } = Resource.BK_BER_VORLAGE_WEG_ABBRECHEN;
        /// <summary>
        /// Three variants of the "created" line: a plain one, one that names the template, and one
        /// that also gives a reason. The class does not choose between them.
        /// </summary>
        public string ErstelltZeile { get; set; } = Resource.BK_BER_STATUS_ERSTELLT;
        public string ErstelltZeileVorlage { get; set; } = Resource.BK_BER_ERG_ERSTELLT_VORLAGE;
        public string ErstelltZeileVorlageGrund { get; set; } = Resource.BK_BER_ERG_ERSTELLT_VORLAGE_GRUND;
        /// <summary>
        /// These six reason texts match, one for one and in the same order, the six members of
        /// Vorlagengrund. Nothing here maps the enum to a property, so a new enum member needs both
        /// a new property and a mapping wherever the texts are looked up.
        /// </summary>
        public string GrundStandardvorlage { get; set; } = Resource.BK_BER_ERG_GRUND_STANDARD;
        public string GrundProjektvorlage { get; set; } = Resource.BK_BER_ERG_GRUND_PROJEKT;
        public string GrundVorgabe { get; set; } = Resource.BK_BER_ERG_GRUND_VORGABE;
        public string GrundErsatz { get; set; } = Resource.BK_BER_ERG_GRUND_ERSATZ;
        public string GrundErsetzt { get; set; } = Resource.BK_BER_ERG_GRUND_ERSETZT;
        public string GrundRueckfall { get; set; } = Resource.BK_BER_ERG_GRUND_RUECKFALL;
        public string GesperrtBeschaeftigt { get; set; } = Resource.BK_BER_VORLAGE_GESPERRT_BESCHAEFTIGT;
        public string GesperrtLauf { get; set; } = Resource.BK_BER_VORLAGE_GESPERRT_LAUF;
        public string Anzeigen { get; set; } = Resource.BK_BER_VORLAGE_BTN_ANZEIGEN;
        public string NeuExcelTitel { get; set; } = Resource.BK_BER_VORLAGE_NEU_EXCEL_TITEL;
        public string NeuTitel { get; set; } = Resource.BK_BER_VORLAGE_NEU_TITEL;
        public string DeckblattAusVorlage { get; set; } = Resource.BK_BER_VORLAGE_DECKBLATT_AUS_VORLAGE;
        public string NichtEnthalten { get; set; } = Resource.BK_BER_VORLAGE_NICHT_ENTHALTEN;
        public string MeldungDeckblattAusVorlage { get; set; } = Resource.BK_BER_VORLAGE_MSG_DECKBLATT_AUS_VORLAGE;
        public string MeldungNichtEnthalten { get; set; } = Resource.BK_BER_VORLAGE_MSG_NICHT_ENTHALTEN;
        public string Gruppe { get; set; } = Resource.BK_BER_VORLAGE_GRUPPE;
        /// <summary>
        /// The Word label; the group from here to the menu button has Excel counterparts starting
        /// at LabelExcel.
        /// </summary>
        public string LabelWord { get; set; } = Resource.BK_BER_VORLAGE_LBL_WORD;
        public string Mitgeliefert { get; set; } = Resource.BK_BER_VORLAGE_MITGELIEFERT;
        public string KnopfNeu { get; set; } = Resource.BK_BER_VORLAGE_BTN_NEU;
        public string KurztextNeu { get; set; } = Resource.BK_BER_VORLAGE_TIP_NEU;
        public string KnopfHinzufuegen { get; set; } = Resource.BK_BER_VORLAGE_BTN_HINZUFUEGEN;
        public string KurztextHinzufuegen { get; set; } = Resource.BK_BER_VORLAGE_TIP_HINZUFUEGEN;
        public string KnopfPruefen { get; set; } = Resource.BK_BER_VORLAGE_BTN_PRUEFEN;
        public string KurztextPruefen { get; set; } = Resource.BK_BER_VORLAGE_TIP_PRUEFEN;
        public string KnopfPlatzhalter { get; set; } = Resource.BK_BER_VORLAGE_BTN_PLATZHALTER;
        public string KurztextPlatzhalter { get; set; } = Resource.BK_BER_VORLAGE_TIP_PLATZHALTER;
        public string MenueKurztext { get; set; } = Resource.BK_BER_VORLAGE_MENUE_KURZTEXT;
        public string KnopfMenue { get; set; } = Resource.BK_BER_VORLAGE_BTN_MENUE;
        /// <summary>
        /// Unlike its neighbours, this one comes from a VF_ resource key rather than a BK_BER_ key,
        /// as does KatalogTitel.
        /// </summary>
        public string PrueflisteTitel { get; set; } = Resource.VF_PRUEF_TITEL;
        /// <summary>
        /// Excel counterparts of the Word label, the supplied-template text, the new button, its
        /// tooltip and the menu tooltip.
        /// </summary>
        public string LabelExcel { get; set; } = Resource.BK_BER_VORLAGE_LBL_EXCEL;
        public string MitgeliefertExcel { get; set; } = Resource.BK_BER_VORLAGE_MITGELIEFERT_EXCEL;
        public string KnopfNeuExcel { get; set; } = Resource.BK_BER_VORLAGE_BTN_NEU_EXCEL;
        public string KurztextNeuExcel { get; set; } = Resource.BK_BER_VORLAGE_TIP_NEU_EXCEL;
        public string MenueKurztextExcel { get; set; } = Resource.BK_BER_VORLAGE_MENUE_KURZTEXT_EXCEL;
        public string KnopfOeffnen { get; set; } = Resource.BK_BER_ERG_OEFFNEN;
        /// <summary>
        /// There is one text for a single hint and one for several hints; whoever builds the result
        /// line must pick by count.
        /// </summary>
        public string HinweiseEiner { get; set; } = Resource.BK_BER_ERG_HINWEISE_EINER;
        public string HinweiseMehrere { get; set; } = Resource.BK_BER_ERG_HINWEISE_MEHRERE;
        public string HinweiseAnzeigen { get; set; } = Resource.BK_BER_ERG_ANZEIGEN;
        public string HinweiseAusblenden { get; set; } = Resource.BK_BER_ERG_AUSBLENDEN;
        /// <summary>
        /// From here on are the texts for creating or exporting a template: a pattern, a question
        /// and a note, each in a general and an Excel variant.
        /// </summary>
        public string NeuMuster { get; set; } = Resource.BK_BER_VORLAGE_NEU_MUSTER;
        public string ExportFrage { get; set; } = Resource.BK_BER_VORLAGE_EXPORT_FRAGE;
        public string NeuExcelFrage { get; set; } = Resource.BK_BER_VORLAGE_NEU_EXCEL_FRAGE;
        public string NeuFrage { get; set; } = Resource.BK_BER_VORLAGE_NEU_FRAGE;
        public string ExportHinweis { get; set; } = Resource.BK_BER_VORLAGE_EXPORT_HINWEIS;
        public string NeuExcelHinweis { get; set; } = Resource.BK_BER_VORLAGE_NEU_EXCEL_HINWEIS;
        public string NeuHinweis { get; set; } = Resource.BK_BER_VORLAGE_NEU_HINWEIS;
        public string NeuLeer { get; set; } = Resource.BK_BER_VORLAGE_NEU_LEER;
        /// <summary>
        /// These two come from the general ALLG_ keys, which ErgebnisAnpassenTexte also uses for
        /// its OK and Cancel texts.
        /// </summary>
        public string Ok { get; set; } = Resource.ALLG_BTN_OK;
        public string Abbrechen { get; set; } = Resource.ALLG_BTN_ABBRECHEN;
        public string KatalogTitel { get; set; } = Resource.VF_KATALOG_TITEL;
    }
}
