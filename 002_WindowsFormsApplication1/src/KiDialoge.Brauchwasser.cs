/*
 * Builds descriptors for six dialog masks. Each private static method returns a new KiDialog made
 * from four parts: a string identifier, a mask text, an array of KiDialogFeld entries and an array
 * of KiDialogKnopf entries. Each KiDialogFeld binds a short key to a dotted path string into a
 * type whose name ends in KiSicht. It also carries name and explanation texts from KiDialogTexte,
 * a KiParameterTyp and further positional options. The methods share no state with each other; the
 * only class member they use is WIRKUNGSKENNZEICHEN, which goes to the row fields whose paths
 * contain "Zeilen[]". Every call allocates fresh objects, so two calls never return the same
 * descriptor instance.
 */
using KiKern;

namespace WindowsFormsApplication1
{
    public static partial class KiDialoge
    {
        /// <summary>
        /// Describes the largest mask here, with 27 fields bound to ZapfprofilAuslegungKiSicht.
        /// Most fields are Katalog choices (such as bedarfstag or perzentil) or ZahlDezimalstellig
        /// numbers; ZahlGanz is used only for realisierungen, Logisch only for stochastisch and
        /// Text only for punkt. In this mask the seventh argument is true for every numeric and
        /// text field and false for every Katalog and Logisch field. Units are given only for
        /// speichertemperatur (°C), the three kW fields (erzeugerleistung, uebertragerleistung,
        /// lade_manuell) and realisierungen, whose unit text comes from
        /// KiDialogTexte.ZpgaEinheitTage.
        /// </summary>
        private static KiDialog ZapfprofilAuslegung()
        {
            // Keys and path strings do not mirror each other: traegheit_wasser binds to
            // TraegheitWasserKg and lade_modus to LadeleistungModus. The compiler does not check
            // these strings, so renaming a property of ZapfprofilAuslegungKiSicht means editing
            // its path here by hand. Only punkt passes true as the tenth argument. The lade_ and
            // personen_ modus/manuell pairs are separate entries, with no link between them
            // expressed in this descriptor.
            return new KiDialog("ZapfprofilAuslegung", KiDialogTexte.MaskeZapfprofilAuslegung,
                new[]
                {
            new KiDialogFeld("bedarfstag", "ZapfprofilAuslegungKiSicht.Bedarfstag", KiDialogTexte.ZpgaBedarfstagName, KiParameterTyp.Katalog, KiDialogTexte.ZpgaBedarfstagErl, null, false, null, null, false, false, null, null, null),
            new KiDialogFeld("speichertemperatur", "ZapfprofilAuslegungKiSicht.Speichertemperatur", KiDialogTexte.ZpgaSpeichertemperaturName, KiParameterTyp.ZahlDezimalstellig, KiDialogTexte.ZpgaSpeichertemperaturErl, "°C", true, null, null, false, false, null, null, null),
            new KiDialogFeld("erzeugerleistung", "ZapfprofilAuslegungKiSicht.Erzeugerleistung", KiDialogTexte.ZpgaErzeugerleistungName, KiParameterTyp.ZahlDezimalstellig, KiDialogTexte.ZpgaErzeugerleistungErl, "kW", true, null, null, false, false, null, null, null),
            new KiDialogFeld("uebertragerleistung", "ZapfprofilAuslegungKiSicht.Uebertragerleistung", KiDialogTexte.ZpgaUebertragerleistungName, KiParameterTyp.ZahlDezimalstellig, KiDialogTexte.ZpgaUebertragerleistungErl, "kW", true, null, null, false, false, null, null, null),
            new KiDialogFeld("speicherart", "ZapfprofilAuslegungKiSicht.Speicherart", KiDialogTexte.ZpgaSpeicherartName, KiParameterTyp.Katalog, KiDialogTexte.ZpgaSpeicherartErl, null, false, null, null, false, false, null, null, null),
            new KiDialogFeld("sensorhoehe", "ZapfprofilAuslegungKiSicht.Sensorhoehe", KiDialogTexte.ZpgaSensorhoeheName, KiParameterTyp.ZahlDezimalstellig, KiDialogTexte.ZpgaSensorhoeheErl, null, true, null, null, false, false, null, null, null),
            new KiDialogFeld("erzeugerart", "ZapfprofilAuslegungKiSicht.Erzeugerart", KiDialogTexte.ZpgaErzeugerartName, KiParameterTyp.Katalog, KiDialogTexte.ZpgaErzeugerartErl, null, false, null, null, false, false, null, null, null),
            new KiDialogFeld("werkstoff", "ZapfprofilAuslegungKiSicht.Werkstoff", KiDialogTexte.ZpgaWerkstoffName, KiParameterTyp.Katalog, KiDialogTexte.ZpgaWerkstoffErl, null, false, null, null, false, false, null, null, null),
            new KiDialogFeld("bauform", "ZapfprofilAuslegungKiSicht.Bauform", KiDialogTexte.ZpgaBauformName, KiParameterTyp.Katalog, KiDialogTexte.ZpgaBauformErl, null, false, null, null, false, false, null, null, null),
            new KiDialogFeld("uebertemperatur", "ZapfprofilAuslegungKiSicht.Uebertemperatur", KiDialogTexte.ZpgaUebertemperaturName, KiParameterTyp.ZahlDezimalstellig, KiDialogTexte.ZpgaUebertemperaturErl, null, true, null, null, false, false, null, null, null),
            new KiDialogFeld("traegheit_wasser", "ZapfprofilAuslegungKiSicht.TraegheitWasserKg", KiDialogTexte.ZpgaTraegheitWasserName, KiParameterTyp.ZahlDezimalstellig, KiDialogTexte.ZpgaTraegheitWasserErl, null, true, null, null, false, false, null, null, null),
            new KiDialogFeld("traegheit_masse", "ZapfprofilAuslegungKiSicht.TraegheitMasseKg", KiDialogTexte.ZpgaTraegheitMasseName, KiParameterTyp.ZahlDezimalstellig, KiDialogTexte.ZpgaTraegheitMasseErl, null, true, null, null, false, false, null, null, null),
            new KiDialogFeld("traegheit_kapazitaet", "ZapfprofilAuslegungKiSicht.TraegheitWaermekapazitaet", KiDialogTexte.ZpgaTraegheitKapazitaetName, KiParameterTyp.ZahlDezimalstellig, KiDialogTexte.ZpgaTraegheitKapazitaetErl, null, true, null, null, false, false, null, null, null),
            new KiDialogFeld("traegheit_umgebung", "ZapfprofilAuslegungKiSicht.TraegheitUmgebungC", KiDialogTexte.ZpgaTraegheitUmgebungName, KiParameterTyp.ZahlDezimalstellig, KiDialogTexte.ZpgaTraegheitUmgebungErl, null, true, null, null, false, false, null, null, null),
            new KiDialogFeld("lade_modus", "ZapfprofilAuslegungKiSicht.LadeleistungModus", KiDialogTexte.ZpgaLadeModusName, KiParameterTyp.Katalog, KiDialogTexte.ZpgaLadeModusErl, null, false, null, null, false, false, null, null, null),
            new KiDialogFeld("lade_manuell", "ZapfprofilAuslegungKiSicht.LadeleistungManuell", KiDialogTexte.ZpgaLadeManuellName, KiParameterTyp.ZahlDezimalstellig, KiDialogTexte.ZpgaLadeManuellErl, "kW", true, null, null, false, false, null, null, null),
            new KiDialogFeld("ladefenster", "ZapfprofilAuslegungKiSicht.Ladefenster", KiDialogTexte.ZpgaLadefensterName, KiParameterTyp.ZahlDezimalstellig, KiDialogTexte.ZpgaLadefensterErl, null, true, null, null, false, false, null, null, null),
            new KiDialogFeld("ladefenster_beginn", "ZapfprofilAuslegungKiSicht.LadefensterBeginn", KiDialogTexte.ZpgaLadefensterBeginnName, KiParameterTyp.ZahlDezimalstellig, KiDialogTexte.ZpgaLadefensterBeginnErl, null, true, null, null, false, false, null, null, null),
            new KiDialogFeld("nutzanteil", "ZapfprofilAuslegungKiSicht.Nutzanteil", KiDialogTexte.ZpgaNutzanteilName, KiParameterTyp.ZahlDezimalstellig, KiDialogTexte.ZpgaNutzanteilErl, null, true, null, null, false, false, null, null, null),
            new KiDialogFeld("zuschlag", "ZapfprofilAuslegungKiSicht.Zuschlag", KiDialogTexte.ZpgaZuschlagName, KiParameterTyp.ZahlDezimalstellig, KiDialogTexte.ZpgaZuschlagErl, null, true, null, null, false, false, null, null, null),
            new KiDialogFeld("personen_modus", "ZapfprofilAuslegungKiSicht.PersonenModus", KiDialogTexte.ZpgaPersonenModusName, KiParameterTyp.Katalog, KiDialogTexte.ZpgaPersonenModusErl, null, false, null, null, false, false, null, null, null),
            new KiDialogFeld("personen_manuell", "ZapfprofilAuslegungKiSicht.PersonenManuell", KiDialogTexte.ZpgaPersonenManuellName, KiParameterTyp.ZahlDezimalstellig, KiDialogTexte.ZpgaPersonenManuellErl, null, true, null, null, false, false, null, null, null),
            new KiDialogFeld("fuellstand_bezug", "ZapfprofilAuslegungKiSicht.FuellstandBezug", KiDialogTexte.ZpgaFuellstandBezugName, KiParameterTyp.Katalog, KiDialogTexte.ZpgaFuellstandBezugErl, null, false, null, null, false, false, null, null, null),
            new KiDialogFeld("stochastisch", "ZapfprofilAuslegungKiSicht.Stochastisch", KiDialogTexte.ZpgaStochastischName, KiParameterTyp.Logisch, KiDialogTexte.ZpgaStochastischErl, null, false, null, null, false, false, null, null, null),
            new KiDialogFeld("perzentil", "ZapfprofilAuslegungKiSicht.Perzentil", KiDialogTexte.ZpgaPerzentilName, KiParameterTyp.Katalog, KiDialogTexte.ZpgaPerzentilErl, null, false, null, null, false, false, null, null, null),
            new KiDialogFeld("realisierungen", "ZapfprofilAuslegungKiSicht.Realisierungen", KiDialogTexte.ZpgaRealisierungenName, KiParameterTyp.ZahlGanz, KiDialogTexte.ZpgaRealisierungenErl, KiDialogTexte.ZpgaEinheitTage, true, null, null, false, false, null, null, null),
            new KiDialogFeld("punkt", "ZapfprofilAuslegungKiSicht.Punkt", KiDialogTexte.ZpgaPunktName, KiParameterTyp.Text, KiDialogTexte.ZpgaPunktErl, null, true, null, null, true, false, null, null, null)
                },
                new[]
                {
            new KiDialogKnopf("ok", "btn_OK", KiDialogTexte.KnopfOk),
            new KiDialogKnopf("abbrechen", "btn_Abbrechen", KiDialogTexte.KnopfAbbrechen)
                }, null);
        }

        /// <summary>
        /// Describes a mask with three header fields and seven row fields bound to
        /// BedarfstagKonstruktorKiSicht. The header fields name, bezugsart and bezugsmenge bind
        /// directly to properties. The row fields, beginn through verbraucher, bind through
        /// Zeilen[] and are the entries that pass WIRKUNGSKENNZEICHEN as the ninth argument. Among
        /// the row fields the seventh argument is false for beginn, ende and regel and true for
        /// anzahl, volumen, temperatur and verbraucher. Among the header fields only name has it
        /// false.
        /// </summary>
        private static KiDialog BedarfstagKonstruktor()
        {
            // A new per-row field should use the same Zeilen[] path form and pass
            // WIRKUNGSKENNZEICHEN in the same position, as every existing row entry of this mask
            // does, so that it matches its neighbours.
            return new KiDialog("BedarfstagKonstruktor", KiDialogTexte.MaskeBedarfstagKonstruktor,
                new[]
                {
            new KiDialogFeld("name", "BedarfstagKonstruktorKiSicht.Name", KiDialogTexte.ZpgkNameName, KiParameterTyp.Text, KiDialogTexte.ZpgkNameErl, null, false, null, null, false, false, null, null, null),
            new KiDialogFeld("bezugsart", "BedarfstagKonstruktorKiSicht.Bezugsart", KiDialogTexte.ZpgkBezugsartName, KiParameterTyp.Katalog, KiDialogTexte.ZpgkBezugsartErl, null, true, null, null, false, false, null, null, null),
            new KiDialogFeld("bezugsmenge", "BedarfstagKonstruktorKiSicht.Bezugsmenge", KiDialogTexte.ZpgkBezugsmengeName, KiParameterTyp.ZahlDezimalstellig, KiDialogTexte.ZpgkBezugsmengeErl, null, true, null, null, false, false, null, null, null),
            new KiDialogFeld("beginn", "BedarfstagKonstruktorKiSicht.Zeilen[].Beginn", KiDialogTexte.ZpgkBeginnName, KiParameterTyp.ZahlDezimalstellig, KiDialogTexte.ZpgkBeginnErl, null, false, null, WIRKUNGSKENNZEICHEN, false, false, null, null, null),
            new KiDialogFeld("ende", "BedarfstagKonstruktorKiSicht.Zeilen[].Ende", KiDialogTexte.ZpgkEndeName, KiParameterTyp.ZahlDezimalstellig, KiDialogTexte.ZpgkEndeErl, null, false, null, WIRKUNGSKENNZEICHEN, false, false, null, null, null),
            new KiDialogFeld("regel", "BedarfstagKonstruktorKiSicht.Zeilen[].Regel", KiDialogTexte.ZpgkRegelName, KiParameterTyp.Katalog, KiDialogTexte.ZpgkRegelErl, null, false, null, WIRKUNGSKENNZEICHEN, false, false, null, null, null),
            new KiDialogFeld("anzahl", "BedarfstagKonstruktorKiSicht.Zeilen[].Anzahl", KiDialogTexte.ZpgkAnzahlName, KiParameterTyp.ZahlDezimalstellig, KiDialogTexte.ZpgkAnzahlErl, null, true, null, WIRKUNGSKENNZEICHEN, false, false, null, null, null),
            new KiDialogFeld("volumen", "BedarfstagKonstruktorKiSicht.Zeilen[].Volumen", KiDialogTexte.ZpgkVolumenName, KiParameterTyp.ZahlDezimalstellig, KiDialogTexte.ZpgkVolumenErl, null, true, null, WIRKUNGSKENNZEICHEN, false, false, null, null, null),
            new KiDialogFeld("temperatur", "BedarfstagKonstruktorKiSicht.Zeilen[].Temperatur", KiDialogTexte.ZpgkTemperaturName, KiParameterTyp.ZahlDezimalstellig, KiDialogTexte.ZpgkTemperaturErl, null, true, null, WIRKUNGSKENNZEICHEN, false, false, null, null, null),
            new KiDialogFeld("verbraucher", "BedarfstagKonstruktorKiSicht.Zeilen[].Verbraucher", KiDialogTexte.ZpgkVerbraucherName, KiParameterTyp.Text, KiDialogTexte.ZpgkVerbraucherErl, null, true, null, WIRKUNGSKENNZEICHEN, false, false, null, null, null)
                },
                new[]
                {
            new KiDialogKnopf("ok", "btn_OK", KiDialogTexte.KnopfOk),
            new KiDialogKnopf("abbrechen", "btn_Abbrechen", KiDialogTexte.KnopfAbbrechen)
                }, null);
        }

        /// <summary>
        /// Describes a mask with five fields bound to TagesgangEditorKiSicht. stunden and
        /// wochenfaktoren are the two DynamischeZeilen fields. They are the only entries here with
        /// a twelfth argument, a series produced on each call by KiZahlenreihen.Stunden() or
        /// KiZahlenreihen.Wochentage(), followed by 0.0 as the thirteenth. tagtyp is a Katalog
        /// field with the seventh argument false, while vorlage and katalogversion pass true.
        /// </summary>
        private static KiDialog TagesgangEditor()
        {
            // The series come from method calls rather than literals, so this descriptor holds
            // whatever KiZahlenreihen returns when the dialog is built. To change the rows these
            // fields start with, edit those methods rather than this list.
            return new KiDialog("TagesgangEditor", KiDialogTexte.MaskeTagesgangEditor,
                new[]
                {
            new KiDialogFeld("tagtyp", "TagesgangEditorKiSicht.Tagtyp", KiDialogTexte.ZpgtTagtypName, KiParameterTyp.Katalog, KiDialogTexte.ZpgtTagtypErl, null, false, null, null, false, false, null, null, null),
            new KiDialogFeld("stunden", "TagesgangEditorKiSicht.Stunden", KiDialogTexte.ZpgtStundenName, KiParameterTyp.DynamischeZeilen, KiDialogTexte.ZpgtStundenErl, null, false, null, null, false, false, KiZahlenreihen.Stunden(), 0.0, null),
            new KiDialogFeld("wochenfaktoren", "TagesgangEditorKiSicht.Wochenfaktoren", KiDialogTexte.ZpgtWochenfaktorenName, KiParameterTyp.DynamischeZeilen, KiDialogTexte.ZpgtWochenfaktorenErl, null, false, null, null, false, false, KiZahlenreihen.Wochentage(), 0.0, null),
            new KiDialogFeld("vorlage", "TagesgangEditorKiSicht.Vorlage", KiDialogTexte.ZpgtVorlageName, KiParameterTyp.Katalog, KiDialogTexte.ZpgtVorlageErl, null, true, null, null, false, false, null, null, null),
            new KiDialogFeld("katalogversion", "TagesgangEditorKiSicht.Katalogversion", KiDialogTexte.ZpgtKatalogversionName, KiParameterTyp.Text, KiDialogTexte.ZpgtKatalogversionErl, null, true, null, null, false, false, null, null, null)
                },
                new[]
                {
            new KiDialogKnopf("ok", "btn_OK", KiDialogTexte.KnopfOk),
            new KiDialogKnopf("abbrechen", "btn_Abbrechen", KiDialogTexte.KnopfAbbrechen)
                }, null);
        }

        /// <summary>
        /// Describes a mask bound to ZapfkategorienEditorKiSicht: one header field, katalogversion,
        /// and six row fields under Zeilen[] that pass WIRKUNGSKENNZEICHEN. name is the only row
        /// field with the seventh argument false and no numeric options. volumenstrom, anteil,
        /// streuung and kappung pass 0.0 as the thirteenth argument and null as the fourteenth.
        /// dauer, the only ZahlGanz field, passes 1.0 and 1440.0 in those positions, so it is the
        /// only entry in this mask with a value in the last position.
        /// </summary>
        private static KiDialog Zapfkategorien()
        {
            // The identifier "Zapfkategorien" differs from the type name
            // ZapfkategorienEditorKiSicht used in the paths. Both are plain strings the compiler
            // does not relate, so renaming one leaves the other unchanged.
            return new KiDialog("Zapfkategorien", KiDialogTexte.MaskeZapfkategorien,
                new[]
                {
            new KiDialogFeld("katalogversion", "ZapfkategorienEditorKiSicht.Katalogversion", KiDialogTexte.ZpgzKatalogversionName, KiParameterTyp.Text, KiDialogTexte.ZpgzKatalogversionErl, null, true, null, null, false, false, null, null, null),
            new KiDialogFeld("name", "ZapfkategorienEditorKiSicht.Zeilen[].Name", KiDialogTexte.ZpgzNameName, KiParameterTyp.Text, KiDialogTexte.ZpgzNameErl, null, false, null, WIRKUNGSKENNZEICHEN, false, false, null, null, null),
            new KiDialogFeld("volumenstrom", "ZapfkategorienEditorKiSicht.Zeilen[].Volumenstrom", KiDialogTexte.ZpgzVolumenstromName, KiParameterTyp.ZahlDezimalstellig, KiDialogTexte.ZpgzVolumenstromErl, null, true, null, WIRKUNGSKENNZEICHEN, false, false, null, 0.0, null),
            new KiDialogFeld("dauer", "ZapfkategorienEditorKiSicht.Zeilen[].Dauer", KiDialogTexte.ZpgzDauerName, KiParameterTyp.ZahlGanz, KiDialogTexte.ZpgzDauerErl, null, true, null, WIRKUNGSKENNZEICHEN, false, false, null, 1.0, 1440.0),
            new KiDialogFeld("anteil", "ZapfkategorienEditorKiSicht.Zeilen[].Anteil", KiDialogTexte.ZpgzAnteilName, KiParameterTyp.ZahlDezimalstellig, KiDialogTexte.ZpgzAnteilErl, null, true, null, WIRKUNGSKENNZEICHEN, false, false, null, 0.0, null),
            new KiDialogFeld("streuung", "ZapfkategorienEditorKiSicht.Zeilen[].Streuung", KiDialogTexte.ZpgzStreuungName, KiParameterTyp.ZahlDezimalstellig, KiDialogTexte.ZpgzStreuungErl, null, true, null, WIRKUNGSKENNZEICHEN, false, false, null, 0.0, null),
            new KiDialogFeld("kappung", "ZapfkategorienEditorKiSicht.Zeilen[].Kappung", KiDialogTexte.ZpgzKappungName, KiParameterTyp.ZahlDezimalstellig, KiDialogTexte.ZpgzKappungErl, null, true, null, WIRKUNGSKENNZEICHEN, false, false, null, 0.0, null)
                },
                new[]
                {
            new KiDialogKnopf("ok", "btn_OK", KiDialogTexte.KnopfOk),
            new KiDialogKnopf("abbrechen", "btn_Abbrechen", KiDialogTexte.KnopfAbbrechen)
                }, null);
        }

        /// <summary>
        /// Describes an administration mask bound to TwwNutzungsartAdminKiSicht, with four fields
        /// and a single beenden button instead of the ok/abbrechen pair. satz is a Katalog field
        /// and the only entry in this file passing true as the eleventh argument. katalogversion,
        /// stand and sperrgrund are Text fields passing true as the tenth argument. That same
        /// setting is given to punkt in ZapfprofilAuslegung and to every field of
        /// BrauchwasserTyptage. The name and explanation texts use the Zpgk prefix also used by
        /// BedarfstagKonstruktor.
        /// </summary>
        private static KiDialog BrauchwasserNutzungsarten()
        {
            // Unlike the first four dialogs, the identifier Form_Brauchwasser_Nutzungsarten does
            // not match the method name. Anyone searching for this dialog by its string must use
            // this spelling, and renaming the method leaves it unchanged.
            return new KiDialog("Form_Brauchwasser_Nutzungsarten", KiDialogTexte.MaskeBrauchwasserNutzungsarten,
                new[]
                {
            new KiDialogFeld("satz", "TwwNutzungsartAdminKiSicht.Satz", KiDialogTexte.ZpgkSatzName, KiParameterTyp.Katalog, KiDialogTexte.ZpgkSatzErl, null, true, null, null, false, true, null, null, null),
            new KiDialogFeld("katalogversion", "TwwNutzungsartAdminKiSicht.Katalogversion", KiDialogTexte.ZpgkKatalogversionName, KiParameterTyp.Text, KiDialogTexte.ZpgkKatalogversionErl, null, true, null, null, true, false, null, null, null),
            new KiDialogFeld("stand", "TwwNutzungsartAdminKiSicht.Stand", KiDialogTexte.ZpgkStandName, KiParameterTyp.Text, KiDialogTexte.ZpgkStandErl, null, true, null, null, true, false, null, null, null),
            new KiDialogFeld("sperrgrund", "TwwNutzungsartAdminKiSicht.Sperrgrund", KiDialogTexte.ZpgkSperrgrundName, KiParameterTyp.Text, KiDialogTexte.ZpgkSperrgrundErl, null, true, null, null, true, false, null, null, null)
                },
                new[]
                {
            new KiDialogKnopf("beenden", "btn_Beenden", KiDialogTexte.KnopfBeenden)
                }, null);
        }

        /// <summary>
        /// Describes a mask bound to TwwTyptagImportKiSicht with eight fields and a single beenden
        /// button. Every field passes true as both the seventh and the tenth argument. Seven fields
        /// are Text; zeilen is the only ZahlGanz field. Unlike the row fields of the editors above,
        /// zeilen binds the plain path TwwTyptagImportKiSicht.Zeilen, without [] and without
        /// WIRKUNGSKENNZEICHEN, so it is bound the same way as the other fields of this mask.
        /// </summary>
        private static KiDialog BrauchwasserTyptage()
        {
            // As in BrauchwasserNutzungsarten, the identifier follows the Form_Brauchwasser_
            // pattern rather than the method name. The final null argument is passed here just as
            // in every other dialog in this class.
            return new KiDialog("Form_Brauchwasser_Typtage", KiDialogTexte.MaskeBrauchwasserTyptage,
                new[]
                {
            new KiDialogFeld("quelle", "TwwTyptagImportKiSicht.Quelle", KiDialogTexte.ZpgtQuelleName, KiParameterTyp.Text, KiDialogTexte.ZpgtQuelleErl, null, true, null, null, true, false, null, null, null),
            new KiDialogFeld("ausgabe", "TwwTyptagImportKiSicht.Ausgabe", KiDialogTexte.ZpgtAusgabeName, KiParameterTyp.Text, KiDialogTexte.ZpgtAusgabeErl, null, true, null, null, true, false, null, null, null),
            new KiDialogFeld("importdatum", "TwwTyptagImportKiSicht.Importdatum", KiDialogTexte.ZpgtDatumName, KiParameterTyp.Text, KiDialogTexte.ZpgtDatumErl, null, true, null, null, true, false, null, null, null),
            new KiDialogFeld("klimazonen", "TwwTyptagImportKiSicht.Klimazonen", KiDialogTexte.ZpgtZonenName, KiParameterTyp.Text, KiDialogTexte.ZpgtZonenErl, null, true, null, null, true, false, null, null, null),
            new KiDialogFeld("gebaeudearten", "TwwTyptagImportKiSicht.Gebaeudearten", KiDialogTexte.ZpgtArtenName, KiParameterTyp.Text, KiDialogTexte.ZpgtArtenErl, null, true, null, null, true, false, null, null, null),
            new KiDialogFeld("zeilen", "TwwTyptagImportKiSicht.Zeilen", KiDialogTexte.ZpgtZeilenName, KiParameterTyp.ZahlGanz, KiDialogTexte.ZpgtZeilenErl, null, true, null, null, true, false, null, null, null),
            new KiDialogFeld("grund", "TwwTyptagImportKiSicht.Grund", KiDialogTexte.ZpgtGrundName, KiParameterTyp.Text, KiDialogTexte.ZpgtGrundErl, null, true, null, null, true, false, null, null, null),
            new KiDialogFeld("pruefbericht", "TwwTyptagImportKiSicht.Pruefbericht", KiDialogTexte.ZpgtBerichtName, KiParameterTyp.Text, KiDialogTexte.ZpgtBerichtErl, null, true, null, null, true, false, null, null, null)
                },
                new[]
                {
            new KiDialogKnopf("beenden", "btn_Beenden", KiDialogTexte.KnopfBeenden)
                }, null);
        }
    }
}
