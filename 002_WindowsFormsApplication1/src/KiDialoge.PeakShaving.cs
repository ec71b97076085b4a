/*
 * Builds three dialog descriptions as private static factories of the partial class KiDialoge. The
 * first takes power, energy, percentage, price and cost figures with units; the other two share
 * most of their column and format fields. Each factory builds and returns a new KiKern.KiDialog
 * from an identifier string, a mask text from KiDialogTexte and an ordered array of KiDialogFeld
 * entries, so each call yields a separate object and nothing is shared between calls. Every field
 * pairs a lowercase key with a dotted "Type.Member" string, a label and explanation text, a
 * KiParameterTyp, an optional unit and several flags.
 */
using K = KiKern;

namespace WindowsFormsApplication1
{
    /// <summary>Dialog-Definitionen.</summary>
    public static partial class KiDialoge
    {
        /// <summary>
        /// Returns 24 fields whose second strings all begin with "PeakShavingKiSicht.". The types
        /// are Text for quelle and ganglinie, and Zahlenreihenbezug for reihe, herkunft and reiter.
        /// The five Auswahl fields are adaptiv, kompatibel, ladezustand, leistungsreihen and
        /// schwellenlinie, and all remaining fields are Zahl. The seventh argument is true for
        /// every field except quelle and the five Auswahl fields. The last argument is true only
        /// for the three Zahlenreihenbezug fields, so a new field gets its flag combination from
        /// its own choice, not from its type alone.
        /// </summary>
        private static K.KiDialog PeakShaving()
        {
            // Only this dialog's identifier carries the "Form_" prefix. Unit strings are passed
            // only for some Zahl fields: "kW" for leistung and zielschwelle, "kWh" for kapazitaet,
            // "%" for soc_min, soc_max, start_soc and zins, and "a" for nutzungsdauer.
            // Wirkungsgrad, both prices and the three cost fields pass null. Several keys do not
            // match their text names, for example wirkungsgrad uses PeakEta texts, leistungspreis
            // uses PeakLp and ladezustand uses PeakSoc. A search for a key therefore does not find
            // its label constant.
            return new K.KiDialog(
                "Form_PeakShaving", KiDialogTexte.MaskePeakShaving,
                new K.KiDialogFeld[]
                {
                    new K.KiDialogFeld("quelle", "PeakShavingKiSicht.Quelle",
                        KiDialogTexte.PeakQuelleName, K.KiParameterTyp.Text,
                        KiDialogTexte.PeakQuelleErl, null, false, null, null, false),
                    new K.KiDialogFeld("ganglinie", "PeakShavingKiSicht.Ganglinie",
                        KiDialogTexte.PeakGanglinieName, K.KiParameterTyp.Text,
                        KiDialogTexte.PeakGanglinieErl, null, true, null, null, false),
                    new K.KiDialogFeld("reihe", "PeakShavingKiSicht.Reihe",
                        KiDialogTexte.PeakReiheName, K.KiParameterTyp.Zahlenreihenbezug,
                        KiDialogTexte.PeakReiheErl, null, true, null, null, true),
                    new K.KiDialogFeld("herkunft", "PeakShavingKiSicht.Herkunft",
                        KiDialogTexte.PeakHerkunftName, K.KiParameterTyp.Zahlenreihenbezug,
                        KiDialogTexte.PeakHerkunftErl, null, true, null, null, true),
                    new K.KiDialogFeld("leistung", "PeakShavingKiSicht.Leistung",
                        KiDialogTexte.PeakPName, K.KiParameterTyp.Zahl,
                        KiDialogTexte.PeakPErl, "kW", true, null, null, false),
                    new K.KiDialogFeld("kapazitaet", "PeakShavingKiSicht.Kapazitaet",
                        KiDialogTexte.PeakKapazitaetName, K.KiParameterTyp.Zahl,
                        KiDialogTexte.PeakKapazitaetErl, "kWh", true, null, null, false),
                    new K.KiDialogFeld("wirkungsgrad", "PeakShavingKiSicht.Wirkungsgrad",
                        KiDialogTexte.PeakEtaName, K.KiParameterTyp.Zahl,
                        KiDialogTexte.PeakEtaErl, null, true, null, null, false),
                    new K.KiDialogFeld("soc_min", "PeakShavingKiSicht.SocMin",
                        KiDialogTexte.PeakSocMinName, K.KiParameterTyp.Zahl,
                        KiDialogTexte.PeakSocMinErl, "%", true, null, null, false),
                    new K.KiDialogFeld("soc_max", "PeakShavingKiSicht.SocMax",
                        KiDialogTexte.PeakSocMaxName, K.KiParameterTyp.Zahl,
                        KiDialogTexte.PeakSocMaxErl, "%", true, null, null, false),
                    new K.KiDialogFeld("start_soc", "PeakShavingKiSicht.StartSoc",
                        KiDialogTexte.PeakStartSocName, K.KiParameterTyp.Zahl,
                        KiDialogTexte.PeakStartSocErl, "%", true, null, null, false),
                    new K.KiDialogFeld("adaptiv", "PeakShavingKiSicht.Adaptiv",
                        KiDialogTexte.PeakAdaptivName, K.KiParameterTyp.Auswahl,
                        KiDialogTexte.PeakAdaptivErl, null, false, null, null, false),
                    new K.KiDialogFeld("zielschwelle", "PeakShavingKiSicht.Zielschwelle",
                        KiDialogTexte.PeakZielName, K.KiParameterTyp.Zahl,
                        KiDialogTexte.PeakZielErl, "kW", true, null, null, false),
                    new K.KiDialogFeld("leistungspreis", "PeakShavingKiSicht.Leistungspreis",
                        KiDialogTexte.PeakLpName, K.KiParameterTyp.Zahl,
                        KiDialogTexte.PeakLpErl, null, true, null, null, false),
                    new K.KiDialogFeld("bezugspreis", "PeakShavingKiSicht.Bezugspreis",
                        KiDialogTexte.PeakBezugspreisName, K.KiParameterTyp.Zahl,
                        KiDialogTexte.PeakBezugspreisErl, null, true, null, null, false),
                    new K.KiDialogFeld("kompatibel", "PeakShavingKiSicht.Kompatibel",
                        KiDialogTexte.PeakKompatName, K.KiParameterTyp.Auswahl,
                        KiDialogTexte.PeakKompatErl, null, false, null, null, false),
                    new K.KiDialogFeld("kosten_kapazitaet", "PeakShavingKiSicht.KostenKapazitaet",
                        KiDialogTexte.PeakCCapName, K.KiParameterTyp.Zahl,
                        KiDialogTexte.PeakCCapErl, null, true, null, null, false),
                    new K.KiDialogFeld("kosten_leistung", "PeakShavingKiSicht.KostenLeistung",
                        KiDialogTexte.PeakCPowName, K.KiParameterTyp.Zahl,
                        KiDialogTexte.PeakCPowErl, null, true, null, null, false),
                    new K.KiDialogFeld("investition_fix", "PeakShavingKiSicht.InvestitionFix",
                        KiDialogTexte.PeakIFixName, K.KiParameterTyp.Zahl,
                        KiDialogTexte.PeakIFixErl, null, true, null, null, false),
                    new K.KiDialogFeld("zins", "PeakShavingKiSicht.Zins",
                        KiDialogTexte.PeakZinsName, K.KiParameterTyp.Zahl,
                        KiDialogTexte.PeakZinsErl, "%", true, null, null, false),
                    new K.KiDialogFeld("nutzungsdauer", "PeakShavingKiSicht.Nutzungsdauer",
                        KiDialogTexte.PeakNutzungsdauerName, K.KiParameterTyp.Zahl,
                        KiDialogTexte.PeakNutzungsdauerErl, "a", true, null, null, false),
                    new K.KiDialogFeld("ladezustand", "PeakShavingKiSicht.Ladezustand",
                        KiDialogTexte.PeakSocName, K.KiParameterTyp.Auswahl,
                        KiDialogTexte.PeakSocErl, null, false, null, null, false),
                    new K.KiDialogFeld("leistungsreihen", "PeakShavingKiSicht.Leistungsreihen",
                        KiDialogTexte.PeakLeistungName, K.KiParameterTyp.Auswahl,
                        KiDialogTexte.PeakLeistungErl, null, false, null, null, false),
                    new K.KiDialogFeld("schwellenlinie", "PeakShavingKiSicht.Schwellenlinie",
                        KiDialogTexte.PeakSchwelleName, K.KiParameterTyp.Auswahl,
                        KiDialogTexte.PeakSchwelleErl, null, false, null, null, false),
                    new K.KiDialogFeld("reiter", "PeakShavingKiSicht.Reiter",
                        KiDialogTexte.PeakReiterName, K.KiParameterTyp.Zahlenreihenbezug,
                        KiDialogTexte.PeakReiterErl, null, true, null, null, true)
                });
        }

        /// <summary>
        /// Returns 18 fields, all mapped to "SpeicherZeitreihenKiSicht." members and none with a
        /// unit. Six fields are Zahlenreihenbezug: datei, rolle, zeitstempelformat, datumsformat,
        /// uhrzeitformat and zeitzone. Exactly these six pass true as the seventh argument. Only
        /// datei and rolle also pass true as the last argument, so the four format and zone fields
        /// differ from them there. Kopfzeile is the single Auswahl field and zeilen_ueberspringen
        /// the single Ganzzahl field; it uses the short constructor here. Everything else is Text.
        /// </summary>
        private static K.KiDialog Speicherzeitreihen()
        {
            // Field order alternates the date and time entries: datumsspalte, datumsformat,
            // uhrzeitspalte, uhrzeitformat. The fleet CSV dialog lists the same four keys in a
            // different order, so anything that reads fields by position rather than by key sees
            // different entries in the two dialogs. The key intervallbezug maps to the member
            // "Intervall", not to a name built from the key. Wertspalte and einheit, as well as
            // datei and rolle, appear only in this dialog.
            return new K.KiDialog(
                "Speicherzeitreihen", KiDialogTexte.MaskeSpeicherzeitreihen,
                new K.KiDialogFeld[]
                {
                    new K.KiDialogFeld("datei", "SpeicherZeitreihenKiSicht.Datei",
                        KiDialogTexte.SzrDateiName, K.KiParameterTyp.Zahlenreihenbezug,
                        KiDialogTexte.SzrDateiErl, null, true, null, null, true),
                    new K.KiDialogFeld("rolle", "SpeicherZeitreihenKiSicht.Rolle",
                        KiDialogTexte.SzrRolleName, K.KiParameterTyp.Zahlenreihenbezug,
                        KiDialogTexte.SzrRolleErl, null, true, null, null, true),
                    new K.KiDialogFeld("trennzeichen", "SpeicherZeitreihenKiSicht.Trennzeichen",
                        KiDialogTexte.SzrTrennzeichenName, K.KiParameterTyp.Text,
                        KiDialogTexte.SzrTrennzeichenErl, null, false, null, null, false),
                    new K.KiDialogFeld("dezimaltrenner", "SpeicherZeitreihenKiSicht.Dezimaltrenner",
                        KiDialogTexte.SzrDezimalName, K.KiParameterTyp.Text,
                        KiDialogTexte.SzrDezimalErl, null, false, null, null, false),
                    new K.KiDialogFeld("kodierung", "SpeicherZeitreihenKiSicht.Kodierung",
                        KiDialogTexte.SzrKodierungName, K.KiParameterTyp.Text,
                        KiDialogTexte.SzrKodierungErl, null, false, null, null, false),
                    new K.KiDialogFeld("kopfzeile", "SpeicherZeitreihenKiSicht.Kopfzeile",
                        KiDialogTexte.SzrKopfzeileName, K.KiParameterTyp.Auswahl,
                        KiDialogTexte.SzrKopfzeileErl, null, false, null, null, false),
                    new K.KiDialogFeld("zeilen_ueberspringen", "SpeicherZeitreihenKiSicht.ZeilenUeberspringen",
                        KiDialogTexte.SzrUeberspringenName, K.KiParameterTyp.Ganzzahl,
                        KiDialogTexte.SzrUeberspringenErl, null, false, null, null, false),
                    new K.KiDialogFeld("zeitangabe", "SpeicherZeitreihenKiSicht.Zeitangabe",
                        KiDialogTexte.SzrZeitangabeName, K.KiParameterTyp.Text,
                        KiDialogTexte.SzrZeitangabeErl, null, false, null, null, false),
                    new K.KiDialogFeld("zeitstempelspalte", "SpeicherZeitreihenKiSicht.Zeitstempelspalte",
                        KiDialogTexte.SzrZeitstempelspalteName, K.KiParameterTyp.Text,
                        KiDialogTexte.SzrZeitstempelspalteErl, null, false, null, null, false),
                    new K.KiDialogFeld("zeitstempelformat", "SpeicherZeitreihenKiSicht.Zeitstempelformat",
                        KiDialogTexte.SzrZeitstempelformatName, K.KiParameterTyp.Zahlenreihenbezug,
                        KiDialogTexte.SzrZeitstempelformatErl, null, true, null, null, false),
                    new K.KiDialogFeld("datumsspalte", "SpeicherZeitreihenKiSicht.Datumsspalte",
                        KiDialogTexte.SzrDatumsspalteName, K.KiParameterTyp.Text,
                        KiDialogTexte.SzrDatumsspalteErl, null, false, null, null, false),
                    new K.KiDialogFeld("datumsformat", "SpeicherZeitreihenKiSicht.Datumsformat",
                        KiDialogTexte.SzrDatumsformatName, K.KiParameterTyp.Zahlenreihenbezug,
                        KiDialogTexte.SzrDatumsformatErl, null, true, null, null, false),
                    new K.KiDialogFeld("uhrzeitspalte", "SpeicherZeitreihenKiSicht.Uhrzeitspalte",
                        KiDialogTexte.SzrUhrzeitspalteName, K.KiParameterTyp.Text,
                        KiDialogTexte.SzrUhrzeitspalteErl, null, false, null, null, false),
                    new K.KiDialogFeld("uhrzeitformat", "SpeicherZeitreihenKiSicht.Uhrzeitformat",
                        KiDialogTexte.SzrUhrzeitformatName, K.KiParameterTyp.Zahlenreihenbezug,
                        KiDialogTexte.SzrUhrzeitformatErl, null, true, null, null, false),
                    new K.KiDialogFeld("wertspalte", "SpeicherZeitreihenKiSicht.Wertspalte",
                        KiDialogTexte.SzrWertspalteName, K.KiParameterTyp.Text,
                        KiDialogTexte.SzrWertspalteErl, null, false, null, null, false),
                    new K.KiDialogFeld("zeitzone", "SpeicherZeitreihenKiSicht.Zeitzone",
                        KiDialogTexte.SzrZeitzoneName, K.KiParameterTyp.Zahlenreihenbezug,
                        KiDialogTexte.SzrZeitzoneErl, null, true, null, null, false),
                    new K.KiDialogFeld("intervallbezug", "SpeicherZeitreihenKiSicht.Intervall",
                        KiDialogTexte.SzrIntervallName, K.KiParameterTyp.Text,
                        KiDialogTexte.SzrIntervallErl, null, false, null, null, false),
                    new K.KiDialogFeld("einheit", "SpeicherZeitreihenKiSicht.Einheit",
                        KiDialogTexte.SzrEinheitName, K.KiParameterTyp.Text,
                        KiDialogTexte.SzrEinheitErl, null, false, null, null, false)
                });
        }

        /// <summary>
        /// Returns 26 fields, all mapped to "SpeicherFlottenCsvKiSicht." members with null units.
        /// The first 13 keys reuse the Szr label and explanation texts of the time-series dialog.
        /// Intervallbezug, although it has the same key there, takes its own Fcsv texts, and so do
        /// the 12 Text fields that follow it. The seventh argument is true only for the four
        /// Zahlenreihenbezug fields (zeitstempelformat, datumsformat, uhrzeitformat, zeitzone). No
        /// field here passes true as its last argument. The datei, rolle, wertspalte and einheit
        /// fields have no counterpart.
        /// </summary>
        private static K.KiDialog SpeicherFlottenCsv()
        {
            // Zeilen_ueberspringen is the one field in the document built with the longer
            // KiDialogFeld constructor. It adds four trailing arguments (false, null, 0, null)
            // that its twin in the time-series dialog leaves to the shorter overload, so the two
            // fields with this key are not configured the same way. Some members differ from their
            // keys: bezugspreis maps to "Bezug" and leistungseinheit to "LeistungEinheit".
            // Bezugspreis is a Zahl field in the peak-shaving dialog but Text here, so a key
            // identifies a field only together with its dialog.
            return new K.KiDialog(
                "SpeicherFlottenCsv", KiDialogTexte.MaskeSpeicherFlottenCsv,
                new K.KiDialogFeld[]
                {
                    new K.KiDialogFeld("trennzeichen", "SpeicherFlottenCsvKiSicht.Trennzeichen",
                        KiDialogTexte.SzrTrennzeichenName, K.KiParameterTyp.Text,
                        KiDialogTexte.SzrTrennzeichenErl, null, false, null, null, false),
                    new K.KiDialogFeld("dezimaltrenner", "SpeicherFlottenCsvKiSicht.Dezimaltrenner",
                        KiDialogTexte.SzrDezimalName, K.KiParameterTyp.Text,
                        KiDialogTexte.SzrDezimalErl, null, false, null, null, false),
                    new K.KiDialogFeld("kodierung", "SpeicherFlottenCsvKiSicht.Kodierung",
                        KiDialogTexte.SzrKodierungName, K.KiParameterTyp.Text,
                        KiDialogTexte.SzrKodierungErl, null, false, null, null, false),
                    new K.KiDialogFeld("kopfzeile", "SpeicherFlottenCsvKiSicht.Kopfzeile",
                        KiDialogTexte.SzrKopfzeileName, K.KiParameterTyp.Auswahl,
                        KiDialogTexte.SzrKopfzeileErl, null, false, null, null, false),
                    new K.KiDialogFeld("zeilen_ueberspringen", "SpeicherFlottenCsvKiSicht.ZeilenUeberspringen",
                        KiDialogTexte.SzrUeberspringenName, K.KiParameterTyp.Ganzzahl,
                        KiDialogTexte.SzrUeberspringenErl, null, false, null, null, false, false, null, 0, null),
                    new K.KiDialogFeld("zeitangabe", "SpeicherFlottenCsvKiSicht.Zeitangabe",
                        KiDialogTexte.SzrZeitangabeName, K.KiParameterTyp.Text,
                        KiDialogTexte.SzrZeitangabeErl, null, false, null, null, false),
                    new K.KiDialogFeld("zeitstempelspalte", "SpeicherFlottenCsvKiSicht.Zeitstempelspalte",
                        KiDialogTexte.SzrZeitstempelspalteName, K.KiParameterTyp.Text,
                        KiDialogTexte.SzrZeitstempelspalteErl, null, false, null, null, false),
                    new K.KiDialogFeld("zeitstempelformat", "SpeicherFlottenCsvKiSicht.Zeitstempelformat",
                        KiDialogTexte.SzrZeitstempelformatName, K.KiParameterTyp.Zahlenreihenbezug,
                        KiDialogTexte.SzrZeitstempelformatErl, null, true, null, null, false),
                    new K.KiDialogFeld("datumsspalte", "SpeicherFlottenCsvKiSicht.Datumsspalte",
                        KiDialogTexte.SzrDatumsspalteName, K.KiParameterTyp.Text,
                        KiDialogTexte.SzrDatumsspalteErl, null, false, null, null, false),
                    new K.KiDialogFeld("uhrzeitspalte", "SpeicherFlottenCsvKiSicht.Uhrzeitspalte",
                        KiDialogTexte.SzrUhrzeitspalteName, K.KiParameterTyp.Text,
                        KiDialogTexte.SzrUhrzeitspalteErl, null, false, null, null, false),
                    new K.KiDialogFeld("datumsformat", "SpeicherFlottenCsvKiSicht.Datumsformat",
                        KiDialogTexte.SzrDatumsformatName, K.KiParameterTyp.Zahlenreihenbezug,
                        KiDialogTexte.SzrDatumsformatErl, null, true, null, null, false),
                    new K.KiDialogFeld("uhrzeitformat", "SpeicherFlottenCsvKiSicht.Uhrzeitformat",
                        KiDialogTexte.SzrUhrzeitformatName, K.KiParameterTyp.Zahlenreihenbezug,
                        KiDialogTexte.SzrUhrzeitformatErl, null, true, null, null, false),
                    new K.KiDialogFeld("zeitzone", "SpeicherFlottenCsvKiSicht.Zeitzone",
                        KiDialogTexte.SzrZeitzoneName, K.KiParameterTyp.Zahlenreihenbezug,
                        KiDialogTexte.SzrZeitzoneErl, null, true, null, null, false),
                    new K.KiDialogFeld("intervallbezug", "SpeicherFlottenCsvKiSicht.Intervall",
                        KiDialogTexte.FcsvIntervallName, K.KiParameterTyp.Text,
                        KiDialogTexte.FcsvIntervallErl, null, false, null, null, false),
                    new K.KiDialogFeld("last", "SpeicherFlottenCsvKiSicht.Last",
                        KiDialogTexte.FcsvLastName, K.KiParameterTyp.Text,
                        KiDialogTexte.FcsvLastErl, null, false, null, null, false),
                    new K.KiDialogFeld("pv", "SpeicherFlottenCsvKiSicht.Pv",
                        KiDialogTexte.FcsvPvName, K.KiParameterTyp.Text,
                        KiDialogTexte.FcsvPvErl, null, false, null, null, false),
                    new K.KiDialogFeld("bhkw", "SpeicherFlottenCsvKiSicht.Bhkw",
                        KiDialogTexte.FcsvBhkwName, K.KiParameterTyp.Text,
                        KiDialogTexte.FcsvBhkwErl, null, false, null, null, false),
                    new K.KiDialogFeld("bezugspreis", "SpeicherFlottenCsvKiSicht.Bezug",
                        KiDialogTexte.FcsvBezugName, K.KiParameterTyp.Text,
                        KiDialogTexte.FcsvBezugErl, null, false, null, null, false),
                    new K.KiDialogFeld("pv_preis", "SpeicherFlottenCsvKiSicht.PvPreis",
                        KiDialogTexte.FcsvPvPreisName, K.KiParameterTyp.Text,
                        KiDialogTexte.FcsvPvPreisErl, null, false, null, null, false),
                    new K.KiDialogFeld("bhkw_preis", "SpeicherFlottenCsvKiSicht.BhkwPreis",
                        KiDialogTexte.FcsvBhkwPreisName, K.KiParameterTyp.Text,
                        KiDialogTexte.FcsvBhkwPreisErl, null, false, null, null, false),
                    new K.KiDialogFeld("batterie_preis", "SpeicherFlottenCsvKiSicht.BatteriePreis",
                        KiDialogTexte.FcsvBatteriePreisName, K.KiParameterTyp.Text,
                        KiDialogTexte.FcsvBatteriePreisErl, null, false, null, null, false),
                    new K.KiDialogFeld("leistungseinheit", "SpeicherFlottenCsvKiSicht.LeistungEinheit",
                        KiDialogTexte.FcsvLeistungEinheitName, K.KiParameterTyp.Text,
                        KiDialogTexte.FcsvLeistungEinheitErl, null, false, null, null, false),
                    new K.KiDialogFeld("preiseinheit", "SpeicherFlottenCsvKiSicht.PreisEinheit",
                        KiDialogTexte.FcsvPreisEinheitName, K.KiParameterTyp.Text,
                        KiDialogTexte.FcsvPreisEinheitErl, null, false, null, null, false),
                    new K.KiDialogFeld("snapshot_id", "SpeicherFlottenCsvKiSicht.SnapshotId",
                        KiDialogTexte.FcsvSnapshotName, K.KiParameterTyp.Text,
                        KiDialogTexte.FcsvSnapshotErl, null, false, null, null, false),
                    new K.KiDialogFeld("bekannt_seit", "SpeicherFlottenCsvKiSicht.BekanntSeit",
                        KiDialogTexte.FcsvBekanntName, K.KiParameterTyp.Text,
                        KiDialogTexte.FcsvBekanntErl, null, false, null, null, false),
                    new K.KiDialogFeld("entscheidung", "SpeicherFlottenCsvKiSicht.Entscheidung",
                        KiDialogTexte.FcsvEntscheidungName, K.KiParameterTyp.Text,
                        KiDialogTexte.FcsvEntscheidungErl, null, false, null, null, false)
                });
        }
    }
}
