/*
 * Adapts a buffer-storage read record to the common catalog interface. The getters pass the
 * record's text fields through. NachModell converts volume and losses via ZahlText, normalises the
 * description and carries the heat exchanger over. Anlegen hands the result to
 * PufferSpStammCtrl.ImportUebernehmen, while Ueberschreiben copies its fields onto a
 * PufferSpStammCtrl and calls UpdateImport.
 */
using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Importsatz des Vergleichstyps Pufferspeicher ueber <see cref="PufferSpLesesatz"/>.
    /// </summary>
    public sealed class PufferSpImportSatz : KatalogImportSatz
    {
        private readonly PufferSpLesesatz _satz;

        public PufferSpImportSatz(PufferSpLesesatz satz)
        {
            _satz = satz;
        }

        public override string Name { get { return _satz.m_szName; } }

        public override string AlterName
        {
            get
            {
                // The file name is reported only when it is non-empty and differs from the trimmed
                // record name. For example, file name "P 500" and record name "P 500 " give null.
                return !string.IsNullOrEmpty(_satz.m_szNameDatei)
                    && _satz.m_szNameDatei != (_satz.m_szName ?? "").Trim()
                    ? _satz.m_szNameDatei : null;
            }
        }

        public override string Firma { get { return _satz.m_szFirma; } }

        public override double Filterwert { get { return FilterAus(_satz.m_szVolumen); } }

        public override System.Collections.Generic.IDictionary<string, string> Detailwerte =>
            new System.Collections.Generic.Dictionary<string, string>
            {
                { "NAME", _satz.m_szName },
                { "FIRMA", _satz.m_szFirma },
                { "SPEICHERTYP", _satz.m_szTyp },
                { "VOLUMEN", _satz.m_szVolumen },
                { "VERLUSTE", _satz.m_szVerluste },
                { "BESCHREIBUNG", _satz.m_szBeschreibung ?? "" }
            };

        /// <summary>Zuordnung PufferSpLesesatz → PufferSpModel.</summary>
        public PufferSpModel NachModell(string bezeichner)
        {
            // The given name is used as is, without trimming or fallback. Volume and losses are
            // parsed from their text fields here, not earlier.
            return new PufferSpModel
            {
                Name = bezeichner,
                Firma = _satz.m_szFirma,
                Speichertyp = _satz.m_szTyp,
                Betriebsbereitschaftverlust = ZahlText.NachDouble(_satz.m_szVerluste),
                Gesamtvolumen = ZahlText.NachInt(_satz.m_szVolumen),
                Beschreibung = PufferspeicherBeschreibungWerte.Normiert(_satz.m_szBeschreibung),
                Waermetauscher = _satz.m_Waermetauscher
            };
        }

        /// <summary>
        /// The keys differ from the model property names: "Hersteller" holds Firma and
        /// "Bereitschaftsverluste" holds Betriebsbereitschaftverlust. Keys are case-insensitive,
        /// and the name itself is not included.
        /// </summary>
        public override System.Collections.Generic.IDictionary<string, object> Vergleichswerte(string bezeichner)
        {
            var m = NachModell(bezeichner);
            var dict = new System.Collections.Generic.Dictionary<string, object>(System.StringComparer.OrdinalIgnoreCase)
            {
                { "Hersteller", m.Firma },
                { "Speichertyp", m.Speichertyp },
                { "Bereitschaftsverluste", m.Betriebsbereitschaftverlust },
                { "Gesamtvolumen", m.Gesamtvolumen }
            };
            return dict;
        }

        public override VdiUebernahmeErgebnis Anlegen(string bezeichner)
        {
            return new PufferSpStammCtrl().ImportUebernehmen(NachModell(bezeichner), null);
        }

        /// <summary>
        /// Unlike Anlegen, this writes onto an existing entry through UpdateImport with no name or
        /// lock check. A false result maps to Fehler.
        /// </summary>
        public override VdiUebernahmeErgebnis Ueberschreiben(int bestandsId)
        {
            PufferSpStammCtrl c = new PufferSpStammCtrl();
            PufferSpModel m = NachModell(Name);
            c.Name = m.Name;
            c.Firma = m.Firma;
            c.Speichertyp = m.Speichertyp;
            c.Betriebsbereitschaftverlust = m.Betriebsbereitschaftverlust;
            c.Gesamtvolumen = m.Gesamtvolumen;
            // A null description is stored as "", and a missing heat exchanger is replaced by a
            // Waermetauscherpunkt built from three nulls.
            c.Beschreibung = m.Beschreibung ?? "";
            c.Waermetauscher = m.Waermetauscher ?? new Waermetauscherpunkt(null, null, null);
            if (!c.UpdateImport(bestandsId))
                return VdiUebernahmeErgebnis.Fehler;
            return VdiUebernahmeErgebnis.Ueberschrieben;
        }
    }
}
