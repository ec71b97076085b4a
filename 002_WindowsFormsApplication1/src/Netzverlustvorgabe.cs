using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Netzverluste je Kanal (Heizung, Brauchwasser, Prozess), jeder mit Wert und Einheit
    /// („%“ oder „kWh/a“). Ohne Wert in einem Kanal gilt für ihn der eine Netzverlustwert.
    /// </summary>
    public sealed record Netzverlustvorgabe
    {
        /// <summary>Die beiden Einheiten eines Kanals.</summary>
        public const string EINHEIT_PROZENT = "%";
        public const string EINHEIT_KWH = "kWh/a";

        /// <summary>Kein Kanal belegt.</summary>
        public static Netzverlustvorgabe Leer { get; } = new Netzverlustvorgabe();

        public double? HeizungWert { get; init; }
        public string? HeizungEinheit { get; init; }
        public double? BrauchwasserWert { get; init; }
        public string? BrauchwasserEinheit { get; init; }
        public double? ProzessWert { get; init; }
        public string? ProzessEinheit { get; init; }

        /// <summary>Mindestens ein Kanal hat einen Wert: die Verluste stehen je Kanal.</summary>
        public bool JeKanal => HeizungWert is not null || BrauchwasserWert is not null || ProzessWert is not null;

        /// <summary>
        /// Die gespeicherte Form: ein Kanal ohne Wert trägt keine Einheit; eine Einheit wird ohne
        /// Leerraum geführt, eine leere zählt als keine.
        /// </summary>
        public Netzverlustvorgabe Normalisiert() => this with
        {
            HeizungEinheit = Einheit(HeizungWert, HeizungEinheit),
            BrauchwasserEinheit = Einheit(BrauchwasserWert, BrauchwasserEinheit),
            ProzessEinheit = Einheit(ProzessWert, ProzessEinheit),
        };

        /// <summary>
        /// Prüft die Kanäle: ein Wert muss endlich und nicht negativ sein, eine Einheit „%“ oder
        /// „kWh/a“ (keine heißt „%“). Liefert die Meldung zum ersten fehlerhaften Kanal, sonst null.
        /// </summary>
        public string? Pruefen()
        {
            if (!KanalGueltig(HeizungWert, HeizungEinheit)) return Meldung(MyResource.Resource.SIMKONF_LBL_NV_HEIZUNG);
            if (!KanalGueltig(BrauchwasserWert, BrauchwasserEinheit)) return Meldung(MyResource.Resource.SIMKONF_LBL_NV_BRAUCHWASSER);
            if (!KanalGueltig(ProzessWert, ProzessEinheit)) return Meldung(MyResource.Resource.SIMKONF_LBL_NV_PROZESS);
            return null;
        }

        private static string? Einheit(double? wert, string? einheit)
            => wert is null || string.IsNullOrWhiteSpace(einheit) ? null : einheit.Trim();

        private static bool KanalGueltig(double? wert, string? einheit)
        {
            if (wert is { } w && !(w >= 0 && double.IsFinite(w))) return false;
            string e = (einheit ?? "").Trim();
            return e.Length == 0 || e == EINHEIT_PROZENT || e == EINHEIT_KWH;
        }

        private static string Meldung(string kanal) => kanal + ": " + MyResource.Resource.SIMKONF_MSG_NV_KANAL_FEHLER;
    }
}
