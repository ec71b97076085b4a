using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Ergebnis der reinen Erlös-Berechnung fuer eine Vermarktungsform.
    /// Alle Geldwerte reale EUR, Index 0..Jahre-1.
    /// </summary>
    public sealed class PvErloesErgebnis
    {
        /// <summary>
        /// Left null until a calculation assigns it; nothing here ties its length to the year count
        /// or to SatzJeJahrCt.
        /// </summary>
        public double[] JeJahr;
        public double AwMixCt, EvCt, Kwp;
        public double EinspeisungMWh;
        public string Vermarktungsform = "";
        public double VerguetungsausfallKwh, VerguetungsausfallEur;
        public bool AusfallGemessen;
        public double AusfallanteilProzent;
        public double Kompensation51aEur, KappungsverlustKwh;
        public double MarktpraemieEurJahr1, SatzJahr1Ct;
        /// <summary>
        /// Internal, so callers outside this assembly only see the first-year rate in SatzJahr1Ct.
        /// </summary>
        internal double[] SatzJeJahrCt;
        public int LetztesVerguetungsjahr;
        public bool Par51Angewendet, KappungAngewendet, Unvollstaendig;
        public string Herleitung = "";
        /// <summary>Degradation in Prozent pro Jahr und der dadurch
        /// geschaetzte Mehrbezug in EUR.</summary>
        public double DegradationProzent;
        /// <summary>
        /// Stays 0 unless set, so a zero alone does not show that degradation was evaluated.
        /// </summary>
        public double MehrbezugDurchDegradationEur;
    }

    /// <summary>
    /// Wirtschaftlichkeits-Kennzahlen (Gewinnvergleich-Ausgabegroessen):
    /// LCOE ohne/mit Finanzierung, Eigenverbrauchsquote, Autarkiegrad.
    /// Nullable wenn nicht ermittelbar.
    /// </summary>
    public sealed class PvKennzahlen
    {
        public double? Lcoe0Ct, LcoeDiskCt, EvQuoteProzent, AutarkieProzent;
        public bool QuotenMitSpeicher;
        public double? VorteilJeJahrEur, VermiedenerBezugJahr1Eur;
        public string Hinweis = "";
    }
}
