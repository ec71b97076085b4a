/*
 * Plain data holders with no behaviour: KiAntwort gathers one answer's outcome, text, error, lists
 * and counters, including a list of KiSchritt records that each describe one action and its
 * outcome.
 */
using System.Collections.Generic;
using KiKern;

namespace WindowsFormsApplication1
{
    public class KiAntwort
    {
        public bool Erfolg;
        /// <summary>
        /// Strings start empty and lists start allocated, so readers can use them without null
        /// checks.
        /// </summary>
        public string Text = "";
        public string Fehler = "";
        public List<string> Quellen = new List<string>();
        public List<WissensAbschnitt> Abschnitte = new List<WissensAbschnitt>();
        public List<KiSchritt> Schritte = new List<KiSchritt>();
        public List<string> Hinweise = new List<string>();
        public bool AusCache;
        public int TokenGeschaetzt;
        public KiPlatzhalter Platzhalter;
        public bool WegB;
        public int Runden;
        public bool Deckel;
        public bool OhneAuswertung;
    }
    public class KiSchritt
    {
        /// <summary>
        /// As in KiAntwort, text fields default to empty rather than null.
        /// </summary>
        public string Aktion = "";
        public string Kurzfassung = "";
        public bool Ausgefuehrt;
        public KiErgebnis Ergebnis;
        public string Grund = "";
        public KiEntscheidung Entscheidung;
        public string Protokollzeile = "";
        public bool Bestaetigungspflichtig;
        public string Bestaetigung = "";
        public string Sicherungspunkt = "";
    }
}
