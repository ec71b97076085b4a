namespace WindowsFormsApplication1
{
    /////////////////////////////////////////////////
    /// <summary>
    /// Eine DEFENSIVE KOPIE der Zerlegung: die Zerlegungs-Objekte einer Spalte sind geteilt.
    /// Ein Schreiben in die Anzeige soll die Rechnung nicht veraendern, daher arbeitet die
    /// Anzeige auf dieser Kopie.
    /// </summary>
    public sealed class GestehungZerlegungNachweis
    {
        /// <summary>Anlagenkosten, €/Jahr: der gleiche Wert wie in der Rechnung.</summary>
        public double AnlagenEurJahr;


        /// <summary>Energiekosten, €/Jahr.</summary>
        public double EnergieEurJahr;


        /// <summary>Stromgutschrift im Jahr 1.</summary>
        public double StromgutschriftJahr1;


        /// <summary>§9b-Posten im Jahr 1.</summary>
        public double Entgangene9bJahr1;


        /// <summary>Erloese, €/Jahr.</summary>
        public double ErloeseEurJahr;


        /// <summary>Waermemenge in kWh.</summary>
        public double WaermeKwh;
        public double EinspeiseerloesPvEurJahr;
        public double EinspeiseerloesPvJahr1;
        /// <summary>
        /// Returns null for a null breakdown. Every field is copied. A field added to Zerlegung
        /// must also be added here and in AlsZerlegung, or the copy leaves it at 0.
        /// </summary>
        internal static GestehungZerlegungNachweis Aus(Waermegestehung.Zerlegung z)
        { return z == null ? null : new GestehungZerlegungNachweis { AnlagenEurJahr = z.AnlagenEurJahr, EnergieEurJahr = z.EnergieEurJahr,
            StromgutschriftJahr1 = z.StromgutschriftJahr1, Entgangene9bJahr1 = z.Entgangene9bJahr1, ErloeseEurJahr = z.ErloeseEurJahr,
            WaermeKwh = z.WaermeKwh, EinspeiseerloesPvEurJahr = z.EinspeiseerloesPvEurJahr, EinspeiseerloesPvJahr1 = z.EinspeiseerloesPvJahr1 }; }


        /// <summary>
        /// Builds a new Zerlegung on each call, so writing to the result changes neither this copy
        /// nor the breakdown it came from.
        /// </summary>
        internal Waermegestehung.Zerlegung AlsZerlegung()
        { return new Waermegestehung.Zerlegung { AnlagenEurJahr = AnlagenEurJahr, EnergieEurJahr = EnergieEurJahr,
            StromgutschriftJahr1 = StromgutschriftJahr1, Entgangene9bJahr1 = Entgangene9bJahr1, ErloeseEurJahr = ErloeseEurJahr,
            WaermeKwh = WaermeKwh, EinspeiseerloesPvEurJahr = EinspeiseerloesPvEurJahr, EinspeiseerloesPvJahr1 = EinspeiseerloesPvJahr1 }; }
    }
}
