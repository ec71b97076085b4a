/*
 * Option, preview and result types for importing a measured time series from delimited text or
 * from an Excel sheet. The preview holds raw rows, messages, sheet names and suggested options,
 * and builds its daily-value sample lazily from a delegate. The raw result holds values, optional
 * timestamps and messages, and counts as successful only while no message has error level.
 */
using System;
using System.Collections.Generic;
using SpeicherEngine;

namespace WindowsFormsApplication1
{
    public sealed class GanglinienImportOptionen
    {
        public char Trennzeichen;
        public char Dezimaltrenner = '.';
        public bool Kopfzeile;
        public int WertSpalte;                 // 0-basiert
        public int ZeitSpalte = -1;            // -1 = nicht vorhanden
        public GanglinienEinheit Einheit;
        public GanglinienRaster Raster;
        public IntervallKonvention Konvention;
        public string Blattname = "";
        public int ErsteDatenzeile;            // 1-basiert; 0 = Kopfzeile+1/1
        /// <summary>0 = bis Dateiende.</summary>
        public int Zeilenzahl;
        /// <summary>Kalenderjahr der Zeitstempel.</summary>
        public int Jahr;

        /// <summary>
        /// An explicit value above 0 wins; 0 means the line after the header, so 2 with a header
        /// and 1 without.
        /// </summary>
        public int ErsteDatenzeileWirksam => ErsteDatenzeile > 0 ? ErsteDatenzeile : (Kopfzeile ? 2 : 1);

        /// <summary>
        /// Copies every field one by one, so assigning fields on the copy leaves the original
        /// unchanged.
        /// </summary>
        public GanglinienImportOptionen Kopie() => new GanglinienImportOptionen
        {
            Trennzeichen = Trennzeichen, Dezimaltrenner = Dezimaltrenner, Kopfzeile = Kopfzeile,
            WertSpalte = WertSpalte, ZeitSpalte = ZeitSpalte, Einheit = Einheit, Raster = Raster,
            Konvention = Konvention, Blattname = Blattname, ErsteDatenzeile = ErsteDatenzeile,
            Zeilenzahl = Zeilenzahl, Jahr = Jahr
        };
    }

    /// <summary>Vorschau zum Lesen: Rohzeilen, Meldungen, Blätter und ein Optionsvorschlag.
    /// Die Tageswert-Probe wird erst beim ersten Zugriff gebildet.</summary>
    public sealed class GanglinienVorschau
    {
        public List<string[]> Zeilen = new List<string[]>();
        public int Spaltenzahl;
        public List<PruefMeldung> Meldungen = new List<PruefMeldung>();
        public List<string> Blaetter = new List<string>();
        public bool IstExcel, Lesbar;
        public GanglinienImportOptionen Vorschlag = new GanglinienImportOptionen();
        // Tageswert-Probe: läuft erst beim ersten Zugriff; ohne Quelle bleibt sie leer.
        private Func<GanglinienProbe> _probeQuelle;
        private GanglinienProbe _probe;

        public GanglinienProbe Probe
        {
            get
            {
                // The sample is cached after the first call. A null result makes the source run
                // again on the next read, and without a source Probe stays null.
                if (_probe == null && _probeQuelle != null) _probe = _probeQuelle();
                return _probe;
            }
        }

        /// <summary>
        /// Replaces the source and drops any cached sample, so the next read of Probe uses the new
        /// source.
        /// </summary>
        internal void ProbeVormerken(Func<GanglinienProbe> quelle)
        {
            _probeQuelle = quelle;
            _probe = null;
        }
    }

    /// <summary>Unverdichtete Messzeitreihe mit optionalen Zeitstempeln und Meldungen.
    /// Erfolgreich, solange keine Meldung der Stufe Fehler vorliegt.</summary>
    public sealed class GanglinienRohdaten
    {
        public double[] Werte = new double[0];
        public DateTime[] Zeitstempel;
        public int ZeilenAbStart;
        public List<PruefMeldung> Meldungen = new List<PruefMeldung>();
        public bool Erfolgreich
        {
            // Evaluated on every read by scanning all messages; an empty list counts as success.
            get { foreach (PruefMeldung m in Meldungen) if (m.Stufe == PruefStufe.Fehler) return false; return true; }
        }
    }
}
