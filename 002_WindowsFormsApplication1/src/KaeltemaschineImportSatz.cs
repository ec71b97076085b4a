/*
 * Wraps one catalog chiller record and a source label so the record can be imported through the
 * common catalog interface. Name, Firma and Filterwert (rated cooling output) are read straight
 * from the record, and Detailwerte formats its fields as text for display. NachModell builds a
 * deep copy under a chosen name. Vergleichswerte, Anlegen and Ueberschreiben each start from such
 * a copy, so none of them writes to the wrapped record. Anlegen saves a new entry unless the name
 * is taken, and Ueberschreiben saves onto an existing Id unless that Id is locked.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Importsatz des Vergleichstyps Kältemaschine (Filtermodus Leistung).
    /// </summary>
    public sealed class KaeltemaschineImportSatz : KatalogImportSatz
    {
        /// <summary>
        /// The catalog record every member reads from; the constructor guarantees it is not null.
        /// </summary>
        private readonly KaeltemaschineModel _satz;
        /// <summary>
        /// Appears only as the QUELLE entry in Detailwerte; a null label is stored as an empty
        /// string.
        /// </summary>
        private readonly string _quelle;

        /// <summary>
        /// A null record fails at once with ArgumentNullException instead of surfacing later in a
        /// getter.
        /// </summary>
        public KaeltemaschineImportSatz(KaeltemaschineModel satz, string quelle)
        {
            _satz = satz ?? throw new ArgumentNullException(nameof(satz));
            _quelle = quelle ?? "";
        }

        /// <summary>
        /// Bezeichner is passed through as is, without the empty-string fallback that Firma gets.
        /// </summary>
        public override string Name { get { return _satz.Bezeichner; } }

        public override string Firma { get { return _satz.Firma ?? ""; } }

        /// <summary>
        /// A missing rated output counts as 0, so a record whose Nennkaelteleistung_kW is null
        /// takes part in the filter as 0 kW.
        /// </summary>
        public override double Filterwert { get { return _satz.Nennkaelteleistung_kW ?? 0; } }

        public override IDictionary<string, string> Detailwerte
        {
            get
            {
                // A new dictionary is built on every read. Optional numbers go through Text only
                // when they have a value and are otherwise shown as "". PUNKTE is the number of
                // Kennlinie points, 0 when the list is null, written in invariant culture, e.g. 12
                // points give "12".
                return new Dictionary<string, string>
                {
                    { "NAME", _satz.Bezeichner },
                    { "FIRMA", _satz.Firma ?? "" },
                    { "TYP", _satz.Typ ?? "" },
                    { "RUECKKUEHLART", KaeltemaschineStammCtrl.RueckkuehlartText(_satz.Rueckkuehlart) },
                    { "KAELTELEISTUNG", _satz.Nennkaelteleistung_kW.HasValue ? Text(_satz.Nennkaelteleistung_kW.Value) : "" },
                    { "EER", _satz.Nenn_EER.HasValue ? Text(_satz.Nenn_EER.Value) : "" },
                    { "MINDESTTEILLAST", _satz.Mindestteillast_Prozent.HasValue ? Text(_satz.Mindestteillast_Prozent.Value) : "" },
                    { "KAELTEMITTEL", _satz.Kaeltemittel ?? "" },
                    { "PUNKTE", (_satz.Kennlinie?.Count ?? 0).ToString(CultureInfo.InvariantCulture) },
                    { "BESCHREIBUNG", _satz.Beschreibung ?? "" },
                    { "QUELLE", _quelle }
                };
            }
        }

        /// <summary>Tiefe Kopie des Katalogvorschlags unter dem gewählten Bezeichner:
        /// Besonderheiten, Randweg und R744-Parameter gehen verlustfrei mit.</summary>
        public KaeltemaschineModel NachModell(string bezeichner)
        {
            // The name falls back to the catalog Bezeichner when the argument is null, empty or
            // whitespace; otherwise it is trimmed, e.g. "  KM 1 " becomes "KM 1".
            var m = _satz;
            // Value fields are assigned one to one. Sorption, R744 and each Kennlinie point are
            // rebuilt as new objects, so later edits to the result do not reach the catalog
            // record. A null Kennlinie becomes an empty list. Id is not set here; Ueberschreiben
            // assigns it afterwards.
            return new KaeltemaschineModel
            {
                Bezeichner = string.IsNullOrWhiteSpace(bezeichner) ? m.Bezeichner : bezeichner.Trim(),
                Firma = m.Firma,
                Typ = m.Typ,
                Beschreibung = m.Beschreibung,
                Nennkaelteleistung_kW = m.Nennkaelteleistung_kW,
                Nenn_EER = m.Nenn_EER,
                Kaeltemittel = m.Kaeltemittel,
                Rueckkuehlart = m.Rueckkuehlart,
                Mindestteillast_Prozent = m.Mindestteillast_Prozent,
                Hilfsstrom_Rueckkuehlung_kW = m.Hilfsstrom_Rueckkuehlung_kW,
                Kaltwasser_Vorlauf_Min = m.Kaltwasser_Vorlauf_Min,
                Teillast_Weg = m.Teillast_Weg,
                Teillastkurve_a = m.Teillastkurve_a,
                Teillastkurve_b = m.Teillastkurve_b,
                Teillastkurve_c = m.Teillastkurve_c,
                Teillastkurve_Lastgrad_Min = m.Teillastkurve_Lastgrad_Min,
                Taktverlustfaktor_Cd = m.Taktverlustfaktor_Cd,
                Verdichterregelung = m.Verdichterregelung,
                Kennfeld_Randweg = m.Kennfeld_Randweg,
                Geraeteart = m.Geraeteart,
                Kaeltemittel_GWP = m.Kaeltemittel_GWP,
                Kaeltemittel_Fuellmenge_kg = m.Kaeltemittel_Fuellmenge_kg,
                Saisonkennzahl_Art = m.Saisonkennzahl_Art,
                Saisonkennzahl = m.Saisonkennzahl,
                Freikuehlung_Leistung_kW = m.Freikuehlung_Leistung_kW,
                Freikuehlung_Aussen_C = m.Freikuehlung_Aussen_C,
                Freikuehlung_Ruecklauf_C = m.Freikuehlung_Ruecklauf_C,
                Freikuehlung_Hilfsstrom_kW = m.Freikuehlung_Hilfsstrom_kW,
                Sorption = SorptionKopie(m.Sorption),
                R744 = R744Kopie(m.R744),
                Kennlinie = (m.Kennlinie ?? new List<KaeltemaschineKenndatenModel>())
                    .Select(k => new KaeltemaschineKenndatenModel
                    {
                        Rueckkuehltemperatur = k.Rueckkuehltemperatur,
                        Kaltwassertemperatur = k.Kaltwassertemperatur,
                        EER = k.EER,
                        Kaelteleistung_kW = k.Kaelteleistung_kW
                    }).ToList()
            };
        }

        /// <summary>
        /// Returns null for null. Otherwise it returns a new object holding each listed property of
        /// the source. A property that is not listed here does not reach the copy.
        /// </summary>
        private static KaeltemaschineR744Model R744Kopie(KaeltemaschineR744Model s)
        {
            if (s == null) return null;
            return new KaeltemaschineR744Model
            {
                Kreisprozess_Weg = s.Kreisprozess_Weg,
                Gaskuehler_Approach_K = s.Gaskuehler_Approach_K,
                Verfluessiger_Graedigkeit_K = s.Verfluessiger_Graedigkeit_K,
                Verfluessigung_Min_C = s.Verfluessigung_Min_C,
                Unterkuehlung_K = s.Unterkuehlung_K,
                Umschalt_C = s.Umschalt_C,
                Verdampfer_Graedigkeit_K = s.Verdampfer_Graedigkeit_K,
                Ueberhitzung_K = s.Ueberhitzung_K,
                Hochdruck_Max_bar = s.Hochdruck_Max_bar,
                EtaIs_a = s.EtaIs_a,
                EtaIs_b = s.EtaIs_b,
                LambdaV_a = s.LambdaV_a,
                LambdaV_b = s.LambdaV_b,
                Variantenfaktor = s.Variantenfaktor,
                Systemvariante = s.Systemvariante,
                Kennlinie_Guete = s.Kennlinie_Guete,
                Anpassung_Herkunft = s.Anpassung_Herkunft,
                EjektorWirkungsgrad = s.EjektorWirkungsgrad,
                MitteldruckBar = s.MitteldruckBar,
                MitteldruckMaxBar = s.MitteldruckMaxBar,
                EjektorNurTranskritisch = s.EjektorNurTranskritisch
            };
        }

        /// <summary>
        /// Follows the same pattern as R744Kopie for the scalar properties. The support points are
        /// then rebuilt one by one in the loop below.
        /// </summary>
        private static KaeltemaschineSorptionModel SorptionKopie(KaeltemaschineSorptionModel s)
        {
            if (s == null) return null;
            var kopie = new KaeltemaschineSorptionModel
            {
                Sorption_Bauart = s.Sorption_Bauart,
                Antriebsmedium = s.Antriebsmedium,
                Nenn_Waermeverhaeltnis = s.Nenn_Waermeverhaeltnis,
                Nenn_Antrieb_C = s.Nenn_Antrieb_C,
                Nenn_Antrieb_Spreizung_K = s.Nenn_Antrieb_Spreizung_K,
                Nenn_Kuehlwasser_C = s.Nenn_Kuehlwasser_C,
                Nenn_Kuehlwasser_Spreizung_K = s.Nenn_Kuehlwasser_Spreizung_K,
                Nenn_Kaltwasser_C = s.Nenn_Kaltwasser_C,
                Nenn_Kaltwasser_Spreizung_K = s.Nenn_Kaltwasser_Spreizung_K,
                Antrieb_Min_C = s.Antrieb_Min_C,
                Antrieb_Max_C = s.Antrieb_Max_C,
                Kuehlwasser_Min_C = s.Kuehlwasser_Min_C,
                Kuehlwasser_Max_C = s.Kuehlwasser_Max_C,
                Hilfsstrom_kW = s.Hilfsstrom_kW,
                Anfahrverlust_kWh = s.Anfahrverlust_kWh,
                Mindestlaufzeit_min = s.Mindestlaufzeit_min,
                Kennlinie_a = s.Kennlinie_a,
                Kennlinie_e = s.Kennlinie_e,
                Kennlinie_sE_rel = s.Kennlinie_sE_rel,
                Kennlinie_rE_rel = s.Kennlinie_rE_rel,
                Kennlinie_sG_rel = s.Kennlinie_sG_rel,
                Kennlinie_rG_rel = s.Kennlinie_rG_rel,
                Kennlinie_Herkunft = s.Kennlinie_Herkunft,
                Kennlinie_Guete = s.Kennlinie_Guete,
                Brenner_Wirkungsgrad = s.Brenner_Wirkungsgrad
            };
            // Each support point is added to the copy's own collection as a new object, keeping
            // the source order. The loop requires s.Stuetzstellen to be non-null.
            foreach (var st in s.Stuetzstellen)
                kopie.Stuetzstellen.Add(new KenndatenSorptionModel
                {
                    Antrieb_C = st.Antrieb_C,
                    Kuehlwasser_C = st.Kuehlwasser_C,
                    Kaltwasser_C = st.Kaltwasser_C,
                    Kaelteleistung_kW = st.Kaelteleistung_kW,
                    Antriebswaerme_kW = st.Antriebswaerme_kW
                });
            return kopie;
        }

        /// <summary>
        /// Works on the NachModell copy, but the resulting name is not among the entries. Keys are
        /// case-insensitive, so "firma" finds "Firma". Geraeteart is the effective value computed
        /// from Geraeteart and Rueckkuehlart, not the raw field. Sorption, R744 and Kennlinie are
        /// not compared.
        /// </summary>
        public override IDictionary<string, object> Vergleichswerte(string bezeichner)
        {
            KaeltemaschineModel m = NachModell(bezeichner);
            return new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                { "Firma", m.Firma },
                { "Typ", m.Typ },
                { "Nennkaelteleistung_kW", m.Nennkaelteleistung_kW },
                { "Nenn_EER", m.Nenn_EER },
                { "Kaeltemittel", m.Kaeltemittel },
                { "Rueckkuehlart", m.Rueckkuehlart },
                { "Mindestteillast_Prozent", m.Mindestteillast_Prozent },
                { "Hilfsstrom_Rueckkuehlung_kW", m.Hilfsstrom_Rueckkuehlung_kW },
                { "Kaltwasser_Vorlauf_Min", m.Kaltwasser_Vorlauf_Min },
                { "Teillast_Weg", m.Teillast_Weg },
                { "Teillastkurve_a", m.Teillastkurve_a },
                { "Teillastkurve_b", m.Teillastkurve_b },
                { "Teillastkurve_c", m.Teillastkurve_c },
                { "Teillastkurve_Lastgrad_Min", m.Teillastkurve_Lastgrad_Min },
                { "Taktverlustfaktor_Cd", m.Taktverlustfaktor_Cd },
                { "Verdichterregelung", m.Verdichterregelung },
                { "Kennfeld_Randweg", m.Kennfeld_Randweg },
                { "Geraeteart", KaelteKatalogfelderSchema.GeraeteartWirksam(m.Geraeteart, m.Rueckkuehlart) },
                { "Kaeltemittel_GWP", m.Kaeltemittel_GWP },
                { "Kaeltemittel_Fuellmenge_kg", m.Kaeltemittel_Fuellmenge_kg },
                { "Saisonkennzahl_Art", m.Saisonkennzahl_Art },
                { "Saisonkennzahl", m.Saisonkennzahl },
                { "Freikuehlung_Leistung_kW", m.Freikuehlung_Leistung_kW },
                { "Freikuehlung_Aussen_C", m.Freikuehlung_Aussen_C },
                { "Freikuehlung_Ruecklauf_C", m.Freikuehlung_Ruecklauf_C },
                { "Freikuehlung_Hilfsstrom_kW", m.Freikuehlung_Hilfsstrom_kW }
            };
        }

        /// <summary>
        /// The name check uses the final name from NachModell, i.e. trimmed or fallen back. Saving
        /// happens only when that check passes, and a save whose Ok is false maps to Fehler.
        /// </summary>
        public override VdiUebernahmeErgebnis Anlegen(string bezeichner)
        {
            KaeltemaschineModel m = NachModell(bezeichner);
            if (KaeltemaschineStammCtrl.NameBelegt(m.Bezeichner, 0))
                return VdiUebernahmeErgebnis.Duplikat;
            if (!KaeltemaschineStammCtrl.Speichern(m).Ok)
                return VdiUebernahmeErgebnis.Fehler;
            return VdiUebernahmeErgebnis.Gespeichert;
        }

        /// <summary>
        /// The lock check runs before any copy is made. A locked entry is reported as Duplikat, not
        /// Fehler, and nothing is saved.
        /// </summary>
        public override VdiUebernahmeErgebnis Ueberschreiben(int bestandsId)
        {
            if (KaeltemaschineStammCtrl.Gesperrt(bestandsId))
                return VdiUebernahmeErgebnis.Duplikat;
            // The copy is made under the catalog name. Setting its Id to the existing entry makes
            // Speichern write onto that entry.
            KaeltemaschineModel m = NachModell(Name);
            m.Id = bestandsId;
            if (!KaeltemaschineStammCtrl.Speichern(m).Ok)
                return VdiUebernahmeErgebnis.Fehler;
            return VdiUebernahmeErgebnis.Ueberschrieben;
        }
    }
}
