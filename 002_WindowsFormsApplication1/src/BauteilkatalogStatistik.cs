/*
 * Holds plain tallies and ratio values with internal setters, so only code in the same assembly
 * can change them; rejections are also tallied by reason.
 */
using System;
using System.Collections.Generic;
namespace WindowsFormsApplication1
{
    public sealed class BauteilkatalogZaehlung
    {
        public int Neu { get; internal set; }
        public int MitKatalog { get; internal set; }
        public int InQuelle { get; internal set; }
        public int Wiedererkannt { get; internal set; }
        public int Abgelehnt { get; internal set; }
        public SortedDictionary<string, int> Gruende { get; } = new(StringComparer.Ordinal);
        internal void Ablehnen(string grund)
        {
            Abgelehnt++;
            // An unseen reason starts at 1 and a known one goes up by one; keys are sorted by
            // ordinal comparison, so reasons that differ only in case are counted separately.
            Gruende[grund] = Gruende.TryGetValue(grund, out var n) ? n + 1 : 1;
        }
    }
    public sealed class BauteilkatalogRichtungsprobe
    {
        public int Paare { get; internal set; }
        public int DaemmungHinten { get; internal set; }
        public int UGeprueft { get; internal set; }
        public double? MedianVerhaeltnis { get; internal set; }
        public double? AnteilAusserhalb { get; internal set; }
    }
}
