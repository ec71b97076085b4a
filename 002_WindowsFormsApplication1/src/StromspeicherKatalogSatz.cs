/*
 * Wraps a battery-storage import record and a source label behind the common catalog interface.
 * Stored energy serves as the first filter value and power as the second. Vergleichswerte and
 * NachModell come from the wrapped record, while saving goes through StromspeicherStammCtrl.
 */
using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Uebernahmesatz des Vergleichstyps Stromspeicher; kapselt den
    /// <see cref="StromspeicherImportSatz"/> hinter der allgemeinen Katalog-Schnittstelle.
    /// </summary>
    public sealed class StromspeicherKatalogSatz : KatalogImportSatz
    {
        private readonly StromspeicherImportSatz _satz;
        private readonly string _quelle;

        public StromspeicherKatalogSatz(StromspeicherImportSatz satz, string quelle)
        {
            _satz = satz ?? throw new ArgumentNullException(nameof(satz));
            _quelle = quelle ?? "";
        }

        /// <summary>
        /// Exposes the wrapped record itself, not a copy.
        /// </summary>
        public StromspeicherImportSatz Quellsatz { get { return _satz; } }

        public override string Name { get { return _satz.Bezeichner; } }

        public override string Firma { get { return _satz.Hersteller ?? ""; } }

        public override double Filterwert { get { return _satz.EnergieKwh; } }

        public override double Filterwert2 { get { return _satz.LeistungKw; } }

        /// <summary>
        /// A new dictionary is built on every read. ETA and STANDBY are blank when their value is 0
        /// or negative, e.g. StandbyW 0 gives "". ENERGIE and LEISTUNG are always formatted.
        /// </summary>
        public override IDictionary<string, string> Detailwerte =>
            new Dictionary<string, string>
            {
                { "NAME", _satz.Bezeichner },
                { "FIRMA", _satz.Hersteller ?? "" },
                { "MODELL", _satz.Modell ?? "" },
                { "TYP", StromspeicherImportSatz.TypAusTechnologie(_satz.Technologie) },
                { "ENERGIE", Text(_satz.EnergieKwh) },
                { "LEISTUNG", Text(_satz.LeistungKw) },
                { "ETA", _satz.WirkungsgradRt > 0 ? Text(_satz.WirkungsgradRt) : "" },
                { "STANDBY", _satz.StandbyW > 0 ? Text(_satz.StandbyW) : "" },
                { "QUELLE", _quelle }
            };

        public override IDictionary<string, object> Vergleichswerte(string bezeichner) =>
            _satz.Vergleichswerte(bezeichner);

        public override VdiUebernahmeErgebnis Anlegen(string bezeichner)
        {
            return new StromspeicherStammCtrl().ImportUebernehmen(_satz.NachModell(bezeichner), null);
        }

        /// <summary>
        /// Builds the model under the catalog name and copies seven of its fields onto a new
        /// controller, then writes onto the existing Id. A false result from UpdateImport maps to
        /// Fehler.
        /// </summary>
        public override VdiUebernahmeErgebnis Ueberschreiben(int bestandsId)
        {
            StromspeicherStammCtrl c = new StromspeicherStammCtrl();
            StromspeicherModel m = _satz.NachModell(Name);
            c.m_szFirma = m.m_szFirma;
            c.m_szTyp = m.m_szTyp;
            c.m_Leistung = m.m_Leistung;
            c.m_Energie = m.m_Energie;
            c.m_WirkungsgradRT = m.m_WirkungsgradRT;
            c.m_StandbyVerbrauch = m.m_StandbyVerbrauch;
            c.m_Selbstentladung = m.m_Selbstentladung;
            if (!c.UpdateImport(bestandsId))
                return VdiUebernahmeErgebnis.Fehler;
            return VdiUebernahmeErgebnis.Ueberschrieben;
        }
    }
}
