namespace WindowsFormsApplication1
{
    // Deckungskonto für das Desinfektions-Brauchwasser.
    //
    // Die Energie der Desinfektion wird hier stündlich bilanziert, getrennt vom
    // normalen Brauchwasser. Versorgungsstufen bieten ihre Restkapazität je
    // Stunde an; was eine Stufe deckt, wird aus dem offenen Bedarf genommen
    // und je Stufe verbucht.
    public sealed class Desinfektionsdeckung
    {
        // Stündlicher Desinfektionsbedarf.
        public readonly double[] Bedarf;      // [stunde 0..8759], kWh
        // Was davon noch nicht bedient ist.
        public readonly double[] Offen;
        public readonly double ZielC;
        public bool HeizstabFaehig;
        // Wie viel je Versorgungsstufe bedient wurde (Bericht/Vergleich).
        public readonly System.Collections.Generic.Dictionary<string, double> GedecktJeStufe =
            new System.Collections.Generic.Dictionary<string, double>();
        public readonly System.Collections.Generic.Dictionary<int, bool> FaehigJeArt =
            new System.Collections.Generic.Dictionary<int, bool>();
        public readonly System.Collections.Generic.HashSet<int> FaehigeSpeicher =
            new System.Collections.Generic.HashSet<int>();

        // bedarf: stündlich benötigte Energie in kWh (8760 Werte, 0 wo kein
        // Desinfektionsbedarf in dieser Stunde besteht).
        public Desinfektionsdeckung(double[] bedarf, double zielC)
        {
            // A null input gives a year of zero demand, so nothing is ever open.
            Bedarf = bedarf ?? new double[8760];
            // Offen is a copy, so booking coverage never alters Bedarf.
            Offen = (double[])Bedarf.Clone();
            ZielC = zielC;
        }

        public double BedarfKwh
        {
            get
            {
                double s = 0;
                for (int i = 0; i < Bedarf.Length; i++) s += Bedarf[i];
                return s;
            }
        }

        // Ungedeckte Jahresmenge (kWh).
        public double OffenKwh
        {
            get
            {
                double s = 0;
                for (int i = 0; i < Offen.Length; i++) s += Offen[i];
                return s;
            }
        }

        // Zieht den offenen Desinfektionsbedarf je Stunde vom Kanal ab
        // (nicht unter 0).
        public void AusKanalNehmen(double[] kanalBrauchwasser)
        {
            // Only hours present in both arrays are processed.
            for (int s = 0; s < Offen.Length && s < kanalBrauchwasser.Length; s++)
            {
                if (Offen[s] <= 0) continue;
                kanalBrauchwasser[s] -= Offen[s];
                // Taking the demand out may overshoot, so the channel is clamped to 0 rather than
                // going negative.
                if (kanalBrauchwasser[s] < 0) kanalBrauchwasser[s] = 0;
            }
        }

        // Ganzjahres-Variante von Freigeben: schlägt den offenen Bedarf je
        // Stunde auf den Kanal auf und liefert den Stand danach.
        public double[] FreigebenJahr(double[] kanalBrauchwasser)
        {
            // Entries past the shorter length stay 0 in the returned array.
            double[] vorher = new double[kanalBrauchwasser.Length];
            int n = System.Math.Min(kanalBrauchwasser.Length, Offen.Length);
            for (int s = 0; s < n; s++)
            {
                if (Offen[s] > 0) kanalBrauchwasser[s] += Offen[s];
                // vorher is taken after the open demand is added, so it is the baseline
                // ZurueckhaltenJahr needs. Call order is FreigebenJahr, then the stage, then
                // ZurueckhaltenJahr.
                vorher[s] = kanalBrauchwasser[s];
            }
            return vorher;
        }

        public void ZurueckhaltenJahr(double[] kanalBrauchwasser, double[] vorher,
            string stufe)
        {
            int n = System.Math.Min(kanalBrauchwasser.Length, Offen.Length);
            for (int s = 0; s < n; s++)
            {
                if (Offen[s] <= 0) continue;
                // Zurueckhalten reads and writes only rest[1]; the other slots just fill the array
                // shape.
                double[] rest = { 0, kanalBrauchwasser[s], 0, 0 };
                Zurueckhalten(s, rest, vorher[s], stufe);
                kanalBrauchwasser[s] = rest[1];
            }
        }

        // Schlägt den offenen Bedarf der Stunde auf rest[1] auf und gibt den
        // neuen Wert zurück.
        public double Freigeben(int stunde, double[] rest)
        {
            if (Offen[stunde] > 0) rest[1] += Offen[stunde];
            return rest[1];
        }

        // Verbucht, was die Stufe seit Freigeben verbraucht hat, als gedeckt,
        // und nimmt den verbliebenen offenen Bedarf wieder aus rest[1].
        public void Zurueckhalten(int stunde, double[] rest, double vorher,
            string stufe)
        {
            // What the stage consumed since Freigeben, floored at 0. Example: vorher 10, rest[1]
            // now 4, so 6 consumed; with 5 open, 5 are booked and Offen becomes 0.
            double vorhanden = vorher - rest[1];
            if (vorhanden < 0) vorhanden = 0;
            double zugewiesen = Offen[stunde];
            // Hours without open demand return early and leave rest[1] unchanged.
            if (zugewiesen <= 0) return;
            double nimmt = System.Math.Min(vorhanden, zugewiesen);
            Offen[stunde] = zugewiesen - nimmt;
            if (nimmt > 0)
            {
                double prev;
                GedecktJeStufe[stufe] =
                    (GedecktJeStufe.TryGetValue(stufe, out prev) ? prev : 0) + nimmt;
            }
            // Demand that is still open is taken back out of the channel so it is not handed on as
            // normal hot water. Example: 3 kWh stay open and rest[1] is 4, so 1 remains.
            rest[1] -= Offen[stunde];
            if (rest[1] < 0) rest[1] = 0;
        }
    }
}
