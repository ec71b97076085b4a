/*
 * Holds the coupling inputs and device data of one heat pump plant and derives from them what kind
 * of source it has and where surplus heat goes. KopplungEingaben is a flat copy of the inputs that
 * can be normalized and compared. WaermepumpeKopplungStand pairs such a copy with the sink rows as
 * a snapshot.
 */
using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>Kopplungs- und Geräteeingaben einer Wärmepumpe mit daraus abgeleiteten Quellen- und
    /// Wärmeabgabe-Eigenschaften.</summary>
    public sealed class WaermepumpeKopplungModel
    {
        /// <summary>
        /// These fields are filled by WaermepumpeKopplungCtrl.Laden or set by hand on check-only
        /// models.
        /// </summary>
        public int AnlagenId; public int IdWp;
        public bool KopplungAktiv; public string KopplungFuehrung; public double? KopplungKondVorlaufMax;
        public double? KopplungGraedigkeitK; public bool? KopplungQuelleUeberschuss;
        public string KopplungWaermeUeberschuss;
        public bool Mehrleiter; public int? KuehlVorlaufC; public double? KuehlHilfsstromanteil;
        public double? TaktMindestleistungKw; public double? TaktCd;
        /// <summary>
        /// The blocking times are the raw whole numbers from the Sperrzeit columns.
        /// </summary>
        public bool Sperrung; public int SperrVon, SperrBis;

        /// <summary>
        /// The "" defaults keep the derived properties free of null checks; an empty WpTyp counts
        /// as air-water.
        /// </summary>
        public string Bezeichner = "";
        // Geräteklasse (Wärmepumpe/Quelle); defensiv '' (unbekannt):
        public string WpTyp = "", WqTyp = "";

        // Abgeleitete Werte, nichts gespeichert:
        public bool IstLuftWasser => string.IsNullOrWhiteSpace(WpTyp) || string.Equals(WpTyp.Trim(), "Luft-Wasser", StringComparison.OrdinalIgnoreCase);
        public bool QuelleIstSpeicher => string.Equals((WqTyp ?? "").Trim(), "Pufferspeicher", StringComparison.OrdinalIgnoreCase);
        /// <summary>
        /// Erdreich counts only for a device that is not air-water.
        /// </summary>
        public bool QuelleErdreich => !IstLuftWasser && WaermepumpeKopplungCtrl.QuelleErdreich(WqTyp);
        public bool QuelleWasserseitig => !IstLuftWasser && WaermepumpeKopplungCtrl.QuelleWasserseitig(WqTyp);
        /// <summary>
        /// An air-water device is a coupling source only as a Mehrleiter device.
        /// </summary>
        public bool QuelleAussenluft => IstLuftWasser && Mehrleiter;
        /// <summary>
        /// "Sole-Wasser" with "Profil" gives true; "Luft-Wasser" without Mehrleiter gives false.
        /// </summary>
        public bool Kopplungsquelle => QuelleWasserseitig || QuelleAussenluft;
        /// <summary>
        /// Null counts as on; only an explicit false turns the source surplus off.
        /// </summary>
        public bool QuelleUeberschussWirksam => Kopplungsquelle && KopplungQuelleUeberschuss != false;
        /// <summary>
        /// The compare is exact and case-sensitive after trimming, so "umwelt" gives false.
        /// </summary>
        public bool WaermeAnUmwelt => string.Equals((KopplungWaermeUeberschuss ?? "").Trim(), "UMWELT", StringComparison.Ordinal);
        public bool WaermeAnQuelle => string.Equals((KopplungWaermeUeberschuss ?? "").Trim(), "QUELLE", StringComparison.Ordinal);
        public bool WaermeAnQuelleWirksam => WaermeAnQuelle && Kopplungsquelle;
        // Wärmeabgabe an die Umwelt oder, nur bei Kopplungsquelle, an die Quelle:
        public bool WaermeVollKuehlen => WaermeAnUmwelt || WaermeAnQuelleWirksam;
    }

    /// <summary>Kopplungsspalten und Ziele einer Anlage.</summary>
    public sealed class KopplungEingaben
    {
        public bool Aktiv; public string Fuehrung; public double? KondVorlaufMax;
        public double? GraedigkeitK; public bool? QuelleUeberschuss; public string WaermeUeberschuss;
        public string Waermeziel, Bedarfsart, Kaelteziel;

        /// <summary>Trimmt; kanonisiert die Defaultwerte ('SCHNITTMENGE' bzw. 'BEGRENZT' gelten wie NULL),
        /// belegt die Bedarfsart nur beim Wärmeziel 'Heizkreis' (leer = 'Beides') und leert sie sonst.</summary>
        public KopplungEingaben Normalisiert()
        {
            // Fuehrung " SCHNITTMENGE " becomes null; the comparison is made after trimming and is
            // case-sensitive.
            string f = string.IsNullOrWhiteSpace(Fuehrung) ? null : Fuehrung.Trim();
            if (f == "SCHNITTMENGE") f = null;
            string w = string.IsNullOrWhiteSpace(WaermeUeberschuss) ? null : WaermeUeberschuss.Trim();
            if (w == "BEGRENZT") w = null;
            string wz = string.IsNullOrWhiteSpace(Waermeziel) ? null : Waermeziel.Trim();
            string kz = string.IsNullOrWhiteSpace(Kaelteziel) ? null : Kaelteziel.Trim();
            // "Heizkreis" with a blank Bedarfsart gives "Beides", and any other target with
            // "Heizung" gives null.
            string ba = wz == "Heizkreis" ? (string.IsNullOrWhiteSpace(Bedarfsart) ? "Beides" : Bedarfsart.Trim()) : null;
            return new KopplungEingaben { Aktiv = Aktiv, Fuehrung = f, KondVorlaufMax = KondVorlaufMax,
                GraedigkeitK = GraedigkeitK, QuelleUeberschuss = QuelleUeberschuss, WaermeUeberschuss = w, Waermeziel = wz, Bedarfsart = ba, Kaelteziel = kz };
        }

        /// <summary>Vergleich der Kopplungs-Spalten (NULL==NULL).</summary>
        public bool GleicheSpalten(KopplungEingaben b)
        {
            // Both sides are normalized, so "BEGRENZT" equals null; a null partner always gives
            // false.
            var a = this.Normalisiert(); var o = (b == null ? null : b.Normalisiert());
            return o != null && a.Aktiv == o.Aktiv && a.Fuehrung == o.Fuehrung && a.KondVorlaufMax == o.KondVorlaufMax
                && a.GraedigkeitK == o.GraedigkeitK && a.QuelleUeberschuss == o.QuelleUeberschuss
                && a.WaermeUeberschuss == o.WaermeUeberschuss;
        }

        /// <summary>Vergleich der Ziel-Spalten.</summary>
        public bool GleicheZiele(KopplungEingaben b)
        {
            // As with the columns, a null partner counts as different.
            var a = this.Normalisiert(); var o = (b == null ? null : b.Normalisiert());
            return o != null && a.Waermeziel == o.Waermeziel && a.Bedarfsart == o.Bedarfsart && a.Kaelteziel == o.Kaelteziel;
        }
    }

    /// <summary>Kopplungsstand einer Anlage: Kopplungsspalten und zugehörige Zeilen.</summary>
    public sealed record WaermepumpeKopplungStand(
        int AnlagenId, KopplungEingaben Spalten, System.Collections.Generic.IReadOnlyList<Z_AnlageSenkeModel> Zeilen);
}
