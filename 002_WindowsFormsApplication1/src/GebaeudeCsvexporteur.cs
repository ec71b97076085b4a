namespace WindowsFormsApplication1 {
    /// <summary>Eine benannte Zeitreihe für die CSV-Ausgabe.</summary>
    public sealed record GebaeudeCsvReihe(string Schluessel, string Name, GebaeudeReihenart Art, double[] Werte) {
        /// <summary>Die Einheit; ohne Angabe ergibt sie sich aus der Art und dem Raster.</summary>
        public string EinheitFest { get; init; }
        /// <summary>Die Einheit der Reihe im gewählten Kalenderraster.</summary>
        public string Einheit(GebaeudeCsvRaster raster) => EinheitFest ?? Art switch {
            GebaeudeReihenart.Temperatur => "°C",
            GebaeudeReihenart.Leistung => raster == GebaeudeCsvRaster.Stunde ? Energieeinheit.KWh.Leistungstext : Energieeinheit.KWh.Text,
            _ => raster == GebaeudeCsvRaster.Stunde ? "0/1" : "0–1" };
    }

    /// <summary>Die Zeitreihen eines Gebäudemodells für die CSV-Ausgabe.</summary>
    public sealed class GebaeudeZeitreihensatz {
        /// <summary>Die Kopfangaben: Gebäude, Projekt und Lauf.</summary>
        public string Gebaeude = "", Projekt = "", Lauf = "";
        /// <summary>Die Nutzfläche, m².</summary>
        public double NutzflaecheM2;
        /// <summary>Die Reihen.</summary>
        public System.Collections.Generic.List<GebaeudeCsvReihe> Reihen = [];
        /// <summary>Enthält er Werte?</summary>
        public bool HatReihen => Reihen.Any(r => r.Werte != null && r.Werte.Length != 0);
        /// <summary>Die Reihe mit einem Schlüssel.</summary>
        public GebaeudeCsvReihe Reihe(string schluessel) => Reihen.FirstOrDefault(r => string.Equals(r.Schluessel, schluessel, System.StringComparison.Ordinal));
    }

    /// <summary>Der Auftrag für die CSV-Ausgabe der Zeitreihen.</summary>
    public sealed class GebaeudeCsvOptionen {
        /// <summary>
        /// The series to export, as a list of strings.
        /// </summary>
        public System.Collections.Generic.List<string> Reihen = [];
        public GebaeudeCsvZeitraum Zeitraum = GebaeudeCsvZeitraum.Jahr;
        /// <summary>
        /// By default the range runs from day 1 to 365, the whole year.
        /// </summary>
        public int Monat = 1, VonTag = 1, BisTag = 365;
        public GebaeudeCsvRaster Raster = GebaeudeCsvRaster.Stunde;
        public KlimaTrennzeichen Trennzeichen = KlimaTrennzeichen.Semikolon;
        public KlimaDezimalzeichen Dezimalzeichen = KlimaDezimalzeichen.Komma;
        public KlimaZeitspalte Zeitspalte = KlimaZeitspalte.StundeUndDatum;
        public KlimaZeitbezug Zeitbezug = KlimaZeitbezug.Beginn;
        public KlimaKopfart Kopfart = KlimaKopfart.Mehrzeilig;
        public bool Herkunft = true;
        /// <summary>
        /// Any separator other than comma or tab falls back to a semicolon.
        /// </summary>
        public string TrennzeichenText => Trennzeichen switch { KlimaTrennzeichen.Komma => ",", KlimaTrennzeichen.Tabulator => "\t", _ => ";" };
        /// <summary>
        /// A decimal comma uses German number formatting; every other choice uses the invariant
        /// culture with a point.
        /// </summary>
        public System.Globalization.CultureInfo Zahlkultur => Dezimalzeichen == KlimaDezimalzeichen.Komma
            ? System.Globalization.CultureInfo.GetCultureInfo("de-DE") : System.Globalization.CultureInfo.InvariantCulture;
        /// <summary>Kommazahlen mit Komma im Feld lassen sich nicht trennen.</summary>
        public bool Widerspruechlich => Trennzeichen == KlimaTrennzeichen.Komma && Dezimalzeichen == KlimaDezimalzeichen.Komma;
        /// <summary>Deutsches Format: Semikolon, Dezimalkomma.</summary>
        public void HausSetzen() { Trennzeichen = KlimaTrennzeichen.Semikolon; Dezimalzeichen = KlimaDezimalzeichen.Komma; }
        /// <summary>Internationale Tabellenkalkulation: Komma, Dezimalpunkt, ISO-Zeit.</summary>
        public void InternationalSetzen() { Trennzeichen = KlimaTrennzeichen.Komma; Dezimalzeichen = KlimaDezimalzeichen.Punkt; Zeitspalte = KlimaZeitspalte.Iso; }
        /// <summary>
        /// The member copy shares the Reihen list, so it is replaced with a fresh list. Otherwise
        /// edits to the copy's selection would change the original. All other fields are enums,
        /// numbers or a bool and are copied by value.
        /// </summary>
        public GebaeudeCsvOptionen Kopie() { var o = (GebaeudeCsvOptionen)MemberwiseClone(); o.Reihen = [.. Reihen]; return o; }
    }
}
