using System.Globalization;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Erzeuger
{
    /// <summary>
    /// Werte der <b>Freikühlungs-Vorschau</b>: Vorlauf, Spreizung, die Grenzen bei
    /// 100 %, 50 % und 25 % Last und ob der Datenblattpunkt wirksam ist.
    /// </summary>
    public sealed record FreikuehlungVorschauDaten(
        double VorlaufC,
        double SpreizungK,
        double Grenze100,
        double Grenze50,
        double Grenze25,
        bool Datenblatt);

    /// <summary>
    /// Stateless helpers. Missing or non-finite inputs end in null rather than in a preview.
    /// </summary>
    public static class FreikuehlungVorschau
    {
        /// <summary>Vorgabe-Spreizung ΔT (Karteireiter Freikühlung).</summary>
        public static double SpreizungK => 5.0;

        /// <summary>Vorgabe-Abstand (K).</summary>
        public static double VorgabeAbstandK => 8.0;

        /// <summary>Karteireiter Freikühlung wird von dieser Geräteart angeboten.</summary>
        public static bool Gewaehlt(int? geraeteartIndex) =>
            geraeteartIndex == GeraeteartPlatz;

        /// <summary>
        /// Vorlauf-Wahl:
        /// Kühlseite ohne eigenen Vorlauf → kleinste nutzbare Stützstelle,
        /// untergrenzt auf das Minimum; sonst der echte Kühl-Vorlauf.
        /// Kann nicht gewählt werden → null.
        /// </summary>
        public static double? Vorlauf(
            double? kuehlVorlauf,
            IEnumerable<double?> stuetzstellen,
            double? kaltwasserMin)
        {
            // A real cooling supply temperature always wins. The support points are only used when
            // it is absent.
            double? vorlauf = kuehlVorlauf;
            if (vorlauf == null)
            {
                // Null, NaN and infinite support points are dropped before the minimum is taken.
                // Example: 8, null, 6, NaN gives 6.
                List<double> nutzbar = stuetzstellen.Where(w => w != null && Endlich(w.Value))
                    .Select(w => w!.Value).ToList();
                if (nutzbar.Count > 0)
                    vorlauf = nutzbar.Min();
            }
            // The lower bound applies to both sources, including the real supply. Example: a
            // supply of 5 °C with a minimum of 7 °C gives 7 °C. A non-finite minimum is ignored.
            if (vorlauf != null && kaltwasserMin != null
                && Endlich(kaltwasserMin.Value) && vorlauf.Value < kaltwasserMin.Value)
                vorlauf = kaltwasserMin;
            // Support points and the minimum are already filtered, so only a non-finite real
            // supply is rejected here.
            if (vorlauf == null || !Endlich(vorlauf.Value))
                return null;
            return vorlauf.Value;
        }

        /// <summary>
        /// Nutzbare Nennleistung:
        /// das Nennfeld; ist es leer, die größte Leistung aus der Kennlinie.
        /// Fehlen beide: null.
        /// </summary>
        public static double? Nennleistung(double? nennKw, IEnumerable<double?> leistungen)
        {
            // A zero, negative or non-finite nominal value counts as empty and falls back to the
            // curve.
            if (nennKw != null && nennKw.Value > 0 && Endlich(nennKw.Value))
                return nennKw.Value;
            // DefaultIfEmpty keeps Max from throwing on an empty curve. A maximum of zero or less
            // gives null.
            double leistungMax = leistungen
                .Where(l => l != null && Endlich(l.Value)).Select(l => l!.Value)
                .DefaultIfEmpty(0.0).Max();
            return leistungMax > 0 ? leistungMax : null;
        }

        /// <summary>
        /// Vorschau aus Datenblattfaktoren, Nennleistung und Vorlauf.
        /// Null, wenn Nennleistung oder Vorlauf fehlen oder K nicht positiv ist.
        /// </summary>
        public static FreikuehlungVorschauDaten? Rechnen(double? leistungKw, double? aussenC,
            double? ruecklaufC, double? nennKw, double? vorlaufC)
        {
            // The negated comparison also rejects NaN as nominal power.
            if (nennKw is not { } nenn || !(nenn > 0) || vorlaufC is not { } vorlauf)
                return null;

            IntegrierteFreikuehlung rechner = new()
            {
                LeistungKw = leistungKw,
                AussenC = aussenC,
                RuecklaufC = ruecklaufC
            };
            double spreizung = SpreizungK;
            // k is computed once and captured by the local function, so all three limits share it.
            // The check below runs before any limit is evaluated.
            double k = rechner.KJeMaschine(nenn, vorlauf, spreizung);
            double Grenze(double teillast) => IntegrierteFreikuehlung.GrenzeVollFrei(
                vorlauf, spreizung, teillast, nenn, k);

            if (!(k > 0))
                return null;
            // Limits at load fractions 1.0, 0.5 and 0.25, in the order of the preview text.
            return new FreikuehlungVorschauDaten(
                vorlauf,
                spreizung,
                /*100 %*/Grenze(1.0),
                /*50 %*/Grenze(0.5),
                /*25 %*/Grenze(0.25),
                rechner.DatenblattpunktWirksam(vorlauf, spreizung));
        }

        /// <summary>Vorschau für einen Katalog-Datensatz.</summary>
        public static FreikuehlungVorschauDaten? AusKatalog(KaeltemaschineDaten daten) =>
            Rechnen(daten.FkLeistung, daten.FkAussen, daten.FkRuecklauf,
                NennleistungAusKatalog(daten), VorlaufAusKatalog(daten));

        /// <summary>
        /// Nutzbare Nennleistung eines Katalog-Datensatzes: das Nennfeld; ist es leer,
        /// die größte Leistung aus der Kennlinie. Null, wenn weder Feld noch Kennlinie greift.
        /// </summary>
        public static double? NennleistungAusKatalog(KaeltemaschineDaten daten) =>
            Nennleistung(daten.Nennkaelteleistung,
                daten.Kennlinie.Select(p => p.Kaelteleistung));

        /// <summary>
        /// Vorlauf eines Katalog-Datensatzes: kleinste nutzbare Kaltwasser-Stützstelle der
        /// Kennlinie, untergrenzt an das Kaltwasser-Minimum; keine nutzbar → null.
        /// </summary>
        public static double? VorlaufAusKatalog(KaeltemaschineDaten daten) =>
            Vorlauf(null, daten.Kennlinie.Select(p => p.Kaltwassertemperatur), daten.KaltwasserMin);

        /// <summary>
        /// Vorschau für eine bereits gerechnete Kältemaschine; null, wenn keine Freikühlung
        /// wirksam ist.
        /// </summary>
        public static FreikuehlungVorschauDaten? AusGeraet(KaeltemaschineGeraetwerte? geraet,
            double? kuehlVorlauf)
        {
            if (geraet is null || !geraet.FreikuehlungWirksam)
                return null;

            double? vorlauf = Vorlauf(kuehlVorlauf,
                geraet.Kaltwasserstuetzstellen.Select(s => (double?)s), geraet.KaltwasserMin);
            return Rechnen(geraet.FkLeistung, geraet.FkAussen, geraet.FkRuecklauf,
                geraet.FkNennleistung, vorlauf);
        }

        /// <summary>
        /// Lesezeile einer Kältemaschine; null ohne wirksame Freikühlung,
        /// der Leertext, wenn keine Vorschau berechenbar ist.
        /// </summary>
        public static string? Lesezeile(KaeltemaschineGeraetwerte? geraet, double? kuehlVorlauf,
            KaeltemaschineFreikuehlungTexte texte)
        {
            if (geraet is null || !geraet.FreikuehlungWirksam)
                return null;

            FreikuehlungVorschauDaten? vorschau = AusGeraet(geraet, kuehlVorlauf);
            // Null means free cooling is not active. The empty text means it is active but no
            // preview could be computed.
            return vorschau is null ? texte.VorschauOhne : Text(vorschau, texte);
        }

        /// <summary>Grenzen bei 100/50/25 % und Herkunft der Kennwerte als Text.</summary>
        public static string Text(FreikuehlungVorschauDaten vorschau, KaeltemaschineFreikuehlungTexte texte) =>
            string.Format(CultureInfo.CurrentCulture, texte.Vorschau,
                Grad(vorschau.Grenze100), Grad(vorschau.Grenze50), Grad(vorschau.Grenze25),
                vorschau.Datenblatt ? texte.HerkunftDatenblatt : texte.HerkunftVorgabe);

        /// <summary>Vollzeilige Vorschau inkl. Vorlauf.</summary>
        public static string Zeile(FreikuehlungVorschauDaten? vorschau, KaeltemaschineFreikuehlungTexte texte)
        {
            if (vorschau is null)
                return texte.VorschauOhne;

            return string.Format(CultureInfo.CurrentCulture, texte.VorschauZeile,
                Grad(vorschau.VorlaufC), Text(vorschau, texte));
        }

        /// <summary>
        /// Gives one decimal in the current culture, e.g. 12.34 renders as "12.3" or "12,3".
        /// </summary>
        public static string Grad(double wert) => wert.ToString("0.0", CultureInfo.CurrentCulture);

        /// <summary>
        /// The match is ordinal and case-sensitive. Returns -1 when the value is absent.
        /// </summary>
        private static int IndexVon(IReadOnlyList<string> liste, string wert)
        {
            for (int i = 0; i < liste.Count; i++)
                if (string.Equals(liste[i], wert, StringComparison.Ordinal)) return i;
            return -1;
        }

        private static bool Endlich(double d) => !double.IsNaN(d) && !double.IsInfinity(d);

        /// <summary>
        /// Resolved once at type initialization. It is -1 if the device-type list lacks the
        /// free-cooling entry.
        /// </summary>
        public static int GeraeteartPlatz { get; } =
            IndexVon(KaelteKatalogfelderSchema.GERAETEARTEN, "KWS_FREIKUEHLUNG");
    }
}
