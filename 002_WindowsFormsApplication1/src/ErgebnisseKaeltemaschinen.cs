/*
 * Holds the yearly results of refrigeration machines, of the heat sources that drive sorption
 * machines, of cold deliveries and of decentral cooling balances. The main model is filled step by
 * step: MitKopplung, MitR744, MitSorption and MitSorptionsladung each copy one stage's totals and
 * convert kWh to MWh. Each of them changes the same instance and returns it, so calls can be
 * chained, and each returns the instance unchanged when its input is null. AusSorptionsvorstufe
 * builds a new model from a sorption stage and calls MitSorption on it. The delivery model is
 * built from a single delivery item, and its id fields depend on the kind of source.
 */
using System.Linq;

namespace WindowsFormsApplication1
{
    public class ErgebnisKaeltemaschineModel
    {
        /// <summary>
        /// DB-Modell zu den Ergebnissen einer Kälteanlage.
        /// </summary>
        public int? ID_Kaeltemaschine;
        /// <summary>
        /// The non-nullable totals default to zero. The nullable fields further down stay null
        /// until a Mit method or an initializer sets them, so null means the stage did not apply,
        /// not that its value was zero.
        /// </summary>
        public double Kaelteproduktion_MWh;
        public double Stromverbrauch_MWh;
        public double Hilfsstrom_MWh;
        public double FreieKuehlung_MWh;
        public int FreieKuehlung_Stunden;
        /// <summary>Davon die teilweise Freikühlung (Verdichter in derselben Stunde) und ihre Stunden.</summary>
        public double? FreieKuehlung_Teil_MWh;
        public int? FreieKuehlung_Teil_Stunden;
        /// <summary>Stunden, in denen das eigene Rückkühlwerk mehr Wärme abführen sollte, als seine Nennleistung hergibt.</summary>
        public int? Stunden_Ueberlast;
        public int Taktstunden;
        public double Unterdeckung_MWh;
        public int Stunden_Leistungsgrenze;
        public double? Kaeltestrom_Netzbezug_MWh;
        public double? Kaeltestrom_PV_MWh;
        public int? Kuehl_CarrierId;
        public bool? Kuehl_EigenerZaehler;
        public double? Stromspitze_kW;

        public double? Taktstrom_MWh;
        public int? Starts;
        public int? Teillaststunden;
        public double? Lastgrad_Mittel;
        public int? Stunden_Extrapoliert;

        // Trockenkühlung-Ventilatoren.
        public double? Ventilatorstrom_MWh;

        /// <summary>Wasserverbrauch [m³].</summary>
        public double? Wasser_m3;
        /// <summary>Stunden im Nassbetrieb.</summary>
        public int? Stunden_Nass;
        /// <summary>Stunden, in denen das eigene Rückkühlwerk lief.</summary>
        public int? Stunden_Rueckkuehlwerk;

        /// <summary>Mittlere Rückkühltemperatur [°C], Teilfreikühlung.</summary>
        public double? Rueckkuehltemperatur_Mittel;
        public double? TeilFreikuehlung_MWh;
        public int? TeilFreikuehlung_Stunden;

        // Kopplung: Ergebnisse der Kopplungsvorstufe.
        public double? Kopplung_Kaelte_MWh;
        public double? Kopplung_Waerme_MWh;
        public double? Kopplung_Strom_MWh;
        public double? Kopplung_Strom_Waerme_MWh;
        public double? Kopplung_Strom_Kaelte_MWh;
        public double? Kopplung_Ueberschuss_Waerme_MWh;
        public double? Kopplung_Ueberschuss_Kaelte_MWh;
        public int? Kopplung_Stunden;
        public int? Kopplung_Hub_Stunden;
        public double? Kopplung_Gesamtleistungszahl;
        public double? Kopplung_Waerme_Heizung_MWh;
        public double? Kopplung_Waerme_Brauchwasser_MWh;
        public double? Kopplung_Waerme_Prozess_MWh;
        public double? Kopplung_Hilfsstrom_MWh;

        /// <summary>
        /// Gesamtleistungszahl des Geräts; nur gesetzt, wenn Strom bezogen wurde.
        /// </summary>
        public double? Kopplung_Gesamtleistungszahl_Geraet;

        /// <summary>Pufferwärme-Ladung [MWh]; nur im Modus „Eigene Speicherstufe".</summary>
        public double? Kopplung_Speicher_Waerme_MWh;
        /// <summary>Die überschüssige Kälte der Kopplung, die ihr Zielkältespeicher aufnahm; ohne ihn <c>null</c>.</summary>
        public double? Kopplung_Speicher_Kaelte_MWh;

        public double? Sorption_Kaelte_MWh;
        public double? Sorption_Antrieb_MWh;
        public double? Sorption_Antrieb_Plan_MWh;
        public double? Sorption_Antrieb_Fehl_MWh;
        public double? Sorption_Antrieb_Verlust_MWh;
        public double? Sorption_Hilfsstrom_MWh;
        public double? Sorption_Rueckkuehlung_MWh;
        public double? Sorption_Waermeverhaeltnis;
        public int? Sorption_Stunden;
        public int? Sorption_Starts;
        public int? Sorption_Grenzstunden_Antrieb;
        public int? Sorption_Grenzstunden_Kuehlwasser;
        public int? Sorption_Grenzstunden_Kaltwasser;
        public int? Sorption_Antrieb_CarrierId;
        public double? Sorption_Abwaerme_Angebot_MWh;
        public double? Sorption_Abwaerme_Ungenutzt_MWh;
        public int? Sorption_Stunden_Abwaermegrenze;
        public double? Sorption_Speicherladung_Kaelte_MWh;
        public double? Sorption_Speicherladung_Antrieb_MWh;
        public int? Sorption_Stunden_Anschlussgrenze;
        public double? Sorption_Brennstoff_MWh;

        /// <summary>
        /// R744-Laufzählung.
        /// </summary>
        public int? R744_Stunden_Subkritisch;

        public int? R744_Stunden_Transkritisch;
        public int? R744_Stunden_Hochdruckdeckel;
        public int? R744_Stunden_Gesperrt;
        public int? R744_Stunden_Grenze;
        public double? R744_Hochdruck_Mittel_bar;
        public double? R744_Kaelte_Subkritisch_MWh;
        public double? R744_Kaelte_Transkritisch_MWh;
        public double? R744_Strom_Subkritisch_MWh;
        public double? R744_Strom_Transkritisch_MWh;

        /// <summary>
        /// Systemvariante der Anlage.
        /// </summary>
        public string R744_Systemvariante;

        public double? R744_Variantenfaktor;

        /// <summary>
        /// Herkunft der Kennlinie.
        /// </summary>
        public string R744_Kennlinie_Herkunft;

        public double? R744_Mitteldruck_Mittel_bar;
        public double? R744_Flashgasanteil_Mittel;
        public double? R744_Ejektorhub_Mittel_bar;
        public int? R744_Stunden_Parallelverdichter;
        public int? R744_Stunden_Ejektor;
        public int? R744_Stunden_Bypass;

        /// <summary>
        /// Wärmerückgewinnung der R744-Anlage.
        /// </summary>
        public double? R744_Wrg_Waerme_MWh;

        public double? R744_Wrg_Mehrstrom_MWh;
        public int? R744_Wrg_Stunden_Anhebung;
        public int? R744_Wrg_Stunden_Deckel;
        public double? R744_Wrg_Hochdruck_Mittel_bar;
        public double? R744_Wrg_Grenzleistungszahl_Mittel;

        /// <summary>Übernimmt die Ergebnisse der Kopplungsvorstufe; unverändert, wenn keine vorliegt.</summary>
        public ErgebnisKaeltemaschineModel MitKopplung(Kopplungsvorstufe v)
        {
            // A null stage leaves every coupling field as it was, so callers can chain this call
            // without checking first.
            if (v == null) return this;
            // Every energy value is converted from kWh to MWh by dividing by 1000, for example
            // 2500 kWh becomes 2.5 MWh.
            Kopplung_Kaelte_MWh = v.KaelteGesamtKwh / 1000.0;
            Kopplung_Waerme_MWh = v.WaermeGesamtKwh / 1000.0;
            Kopplung_Strom_MWh = v.StromGesamtKwh / 1000.0;
            Kopplung_Strom_Waerme_MWh = v.StromWaermeKwh / 1000.0;
            Kopplung_Strom_Kaelte_MWh = v.StromKaelteKwh / 1000.0;
            Kopplung_Ueberschuss_Waerme_MWh = v.UeberschussWaermeKwh / 1000.0;
            Kopplung_Ueberschuss_Kaelte_MWh = v.UeberschussKaelteKwh / 1000.0;
            Kopplung_Stunden = v.Kopplungsstunden;
            Kopplung_Hub_Stunden = v.Hubstunden;
            // The overall performance figure is stored only when the coupling drew electricity;
            // with StromGesamtKwh at zero or below the field stays null.
            Kopplung_Gesamtleistungszahl = v.StromGesamtKwh > 0 ? v.Gesamtleistungszahl : (double?)null;
            // Channel indexes 0, 1 and 2 map to heating, domestic hot water and process heat, so
            // WaermeJeKanalKwh must hold at least three entries or this line throws.
            Kopplung_Waerme_Heizung_MWh = v.WaermeJeKanalKwh[0] / 1000.0;
            Kopplung_Waerme_Brauchwasser_MWh = v.WaermeJeKanalKwh[1] / 1000.0;
            Kopplung_Waerme_Prozess_MWh = v.WaermeJeKanalKwh[2] / 1000.0;
            Kopplung_Hilfsstrom_MWh = v.HilfsstromGesamtKwh / 1000.0;
            Kopplung_Gesamtleistungszahl_Geraet = v.StromGesamtKwh > 0 ? (double?)v.GesamtleistungszahlGeraet : null;
            // The storage fields are null when their storage mode is off, which keeps that case
            // apart from a storage that took in zero energy.
            Kopplung_Speicher_Waerme_MWh = v.MitSpeicherstufe ? v.SpeicherWaermeKwh / 1000.0 : (double?)null;
            Kopplung_Speicher_Kaelte_MWh = v.MitSpeicherstufeKaelte ? v.SpeicherKaelteKwh / 1000.0 : (double?)null;
            return this;
        }

        /// <summary>
        /// Gesamter Kopplungsstrom in MWh: Strom plus Hilfsstrom.
        /// </summary>
        public double KopplungStromGesamtMwh => (Kopplung_Strom_MWh ?? 0.0) + (Kopplung_Hilfsstrom_MWh ?? 0.0);

        /// <summary>Lokaler Verlust des Absorberkreises: Primäreintrag minus Antriebswärme.</summary>
        public double? Sorption_Abgasverlust_MWh =>
            Sorption_Brennstoff_MWh.HasValue
                ? System.Math.Max(0.0, Sorption_Brennstoff_MWh.Value - (Sorption_Antrieb_MWh ?? 0.0))
                : (double?)null;

        /// <summary>R744 übernehmen; unverändert, wenn keine Laufzählung vorliegt.</summary>
        public ErgebnisKaeltemaschineModel MitR744(R744Laufzaehlung z)
        {
            // A null count leaves all R744 fields as they were.
            if (z == null) return this;
            R744_Stunden_Subkritisch = z.StundenSubkritisch;
            R744_Stunden_Transkritisch = z.StundenTranskritisch;
            R744_Stunden_Hochdruckdeckel = z.StundenHochdruckdeckel;
            R744_Stunden_Gesperrt = z.StundenGesperrt;
            R744_Stunden_Grenze = z.StundenGrenze;
            // The mean high pressure is kept only if there was at least one transcritical hour;
            // otherwise it is null.
            R744_Hochdruck_Mittel_bar = z.StundenTranskritisch > 0 ? (double?)z.HochdruckMittelBar : null;
            R744_Kaelte_Subkritisch_MWh = z.KaelteSubkritischKwh / 1000.0;
            R744_Kaelte_Transkritisch_MWh = z.KaelteTranskritischKwh / 1000.0;
            R744_Strom_Subkritisch_MWh = z.StromSubkritischKwh / 1000.0;
            R744_Strom_Transkritisch_MWh = z.StromTranskritischKwh / 1000.0;
            R744_Systemvariante = z.Systemvariante;
            R744_Variantenfaktor = z.Variantenfaktor;
            R744_Kennlinie_Herkunft = z.Herkunft;
            // The variant fields are written only when the count carries variant data. Otherwise
            // they keep their earlier values, which are null on a new instance.
            if (z.MitVariante)
            {
                // Mid pressure and flash gas share one condition: both are null when no cold was
                // produced at mid pressure. The ejector lift depends on ejector cold in the same
                // way.
                R744_Mitteldruck_Mittel_bar = z.MitteldruckKaelteKwh > 0 ? (double?)z.MitteldruckMittelBar : null;
                R744_Flashgasanteil_Mittel = z.MitteldruckKaelteKwh > 0 ? (double?)z.FlashgasanteilMittel : null;
                R744_Ejektorhub_Mittel_bar = z.EjektorKaelteKwh > 0 ? (double?)z.EjektorhubMittelBar : null;
                R744_Stunden_Parallelverdichter = z.StundenParallelverdichter;
                R744_Stunden_Ejektor = z.StundenEjektor;
                R744_Stunden_Bypass = z.StundenBypass;
            }
            // The heat recovery fields are copied only when heat recovery was counted, and they
            // are copied without any zero checks.
            if (z.MitWrg)
            {
                R744_Wrg_Waerme_MWh = z.WrgWaermeKwh / 1000.0;
                R744_Wrg_Mehrstrom_MWh = z.WrgMehrstromKwh / 1000.0;
                R744_Wrg_Stunden_Anhebung = z.WrgStundenAnhebung;
                R744_Wrg_Stunden_Deckel = z.WrgStundenDeckel;
                R744_Wrg_Hochdruck_Mittel_bar = z.WrgHochdruckMittelBar;
                R744_Wrg_Grenzleistungszahl_Mittel = z.WrgGrenzleistungszahlMittel;
            }
            return this;
        }

        /// <summary>
        /// Übernimmt die Ergebnisse des Sorptionsantriebs.
        /// </summary>
        public ErgebnisKaeltemaschineModel MitSorption(Sorptionsantrieb s)
        {
            // A null drive leaves all sorption fields as they were.
            if (s == null) return this;
            Sorption_Kaelte_MWh = s.KaelteKwh / 1000.0;
            // In coupled mode the drive heat credited to the machine is the yearly offer;
            // otherwise it is the drive heat actually used.
            double bezogenMaschine = s.Gekoppelt ? s.AngebotJahrKwh : s.AntriebKwh;
            Sorption_Antrieb_MWh = bezogenMaschine / 1000.0;
            Sorption_Antrieb_Plan_MWh = s.AntriebPlanKwh / 1000.0;
            // The shortfall is planned drive heat minus credited heat, clamped at zero. For
            // example, a plan of 800 kWh with 650 kWh credited gives 0.15 MWh, and 900 kWh
            // credited gives 0.
            double fehl = s.AntriebPlanKwh - bezogenMaschine;
            Sorption_Antrieb_Fehl_MWh = (fehl > 0 ? fehl : 0.0) / 1000.0;
            // The loss is stored only in coupled mode. In uncoupled mode it is set to 0.0 rather
            // than null.
            Sorption_Antrieb_Verlust_MWh = s.Gekoppelt ? s.VerlustKwh / 1000.0 : 0.0;
            Sorption_Hilfsstrom_MWh = s.HilfsstromKwh / 1000.0;
            Sorption_Rueckkuehlung_MWh = s.RueckkuehlKwh / 1000.0;
            // The heat ratio is null when AntriebKwh is not positive. This checks AntriebKwh even
            // in coupled mode.
            Sorption_Waermeverhaeltnis = s.AntriebKwh > 0 ? (double?)s.Waermeverhaeltnis : null;
            Sorption_Stunden = s.Stunden;
            Sorption_Starts = s.Starts;
            Sorption_Grenzstunden_Antrieb = s.GrenzstundenAntrieb;
            Sorption_Grenzstunden_Kuehlwasser = s.GrenzstundenKuehlwasser;
            Sorption_Grenzstunden_Kaltwasser = s.GrenzstundenKaltwasser;
            // A carrier id of zero or below is stored as null.
            Sorption_Antrieb_CarrierId = s.AntriebTraegerId > 0 ? (int?)s.AntriebTraegerId : null;
            // The waste heat offer, the unused waste heat and the limit hours are set only when
            // the drive has a waste heat source.
            if (s.MitAbwaerme)
            {
                Sorption_Abwaerme_Angebot_MWh = s.AbwaermeAngebotKwh / 1000.0;
                Sorption_Abwaerme_Ungenutzt_MWh = s.AbwaermeUngenutztKwh / 1000.0;
                Sorption_Stunden_Abwaermegrenze = s.StundenAbwaermegrenze;
            }
            // Hours at the connection limit are stored only for an uncoupled drive that has a
            // maximum drive power set.
            if (!s.Gekoppelt && s.AntriebLeistungMaxKw != null)
                Sorption_Stunden_Anschlussgrenze = s.StundenAnschlussgrenze;
            // Primärenergie nur im Direktmodus.
            if (!s.Gekoppelt && s.Direkt)
                Sorption_Brennstoff_MWh = s.BrennstoffKwh / 1000.0;
            return this;
        }

        /// <summary>
        /// Speicherladung der Jahresfahrweise: Kälte- und Antriebsanteil je speichergedeckter
        /// Stunde, anteilig an der gelieferten Kälte skaliert.
        /// </summary>
        public ErgebnisKaeltemaschineModel MitSorptionsladung(Kaeltelieferung lieferung, int anlagenId, Sorptionsantrieb s)
        {
            // Coupled drives, a missing delivery or drive, and plant ids of zero or below leave
            // the model unchanged.
            if (lieferung == null || s == null || s.Gekoppelt || anlagenId <= 0) return this;
            // This gathers the hourly series of every delivery item that runs from this plant
            // (source kind "Anlage") into the cold buffer sink. The match is ordinal, so it is
            // case-sensitive.
            double[][] r = lieferung.Posten
                .Where(p => string.Equals(p.Schluessel.Quellart, "Anlage", System.StringComparison.Ordinal)
                         && p.Schluessel.IdAnlage == anlagenId
                         && string.Equals(p.Schluessel.Senke, "PufferKaelte", System.StringComparison.Ordinal))
                .Select(p => p.Stuendlich).ToArray();
            // With no matching item the storage charge fields stay null.
            if (r.Length == 0) return this;
            double k = 0.0, a = 0.0;
            // The loop runs over the hours of the drive's cold profile, so Antrieb_stuendlich must
            // be at least as long as Kaelte_stuendlich.
            for (int h = 0; h < s.Kaelte_stuendlich.Length; h++)
            {
                double w = 0.0;
                // All matching series are added for hour h. A series shorter than the profile adds
                // nothing after its last entry.
                foreach (double[] x in r) if (h < x.Length) w += x[h];
                // Hours without storage charging count neither toward the cold nor toward the
                // drive share.
                if (w <= 0) continue;
                k += w;
                double q = s.Kaelte_stuendlich[h];
                // The drive heat for an hour is scaled by the share of that hour's cold that went
                // into storage, capped at 1. For example, with 30 kWh stored out of 120 kWh
                // produced and 200 kWh of drive heat, 50 kWh is counted. When the cold produced is
                // zero, the stored cold is still counted but no drive heat is.
                if (q > 0) a += System.Math.Min(1.0, w / q) * s.Antrieb_stuendlich[h];
            }
            // This is reached only when no hour had positive charging, and the fields then stay
            // null.
            if (k <= 0) return this;
            Sorption_Speicherladung_Kaelte_MWh = k / 1000.0;
            Sorption_Speicherladung_Antrieb_MWh = a / 1000.0;
            return this;
        }

        /// <summary>
        /// Returns null when the stage or its drive is missing, so callers must check the result.
        /// </summary>
        public static ErgebnisKaeltemaschineModel AusSorptionsvorstufe(Sorptionsvorstufe v)
        {
            Sorptionsantrieb s = v?.Antrieb;
            if (s == null) return null;
            // The id is kept only if it is positive, and Anzahl is at least 1, so a count of zero
            // or below becomes 1. Both electricity fields take the same value, StromKwh.
            var r = new ErgebnisKaeltemaschineModel
            {
                ID_Kaeltemaschine = v.Maschine.Id > 0 ? (int?)v.Maschine.Id : null,
                Bezeichner = v.Bezeichner ?? "",
                Anzahl = System.Math.Max(1, v.Maschine.Anzahl),
                Kaelteproduktion_MWh = s.KaelteKwh / 1000.0,
                Stromverbrauch_MWh = v.StromKwh / 1000.0,
                Hilfsstrom_MWh = v.StromKwh / 1000.0
            };
            // MitSorption fills the sorption fields on r itself, so its return value is not
            // needed.
            r.MitSorption(s);
            // Storage charge values from the stage are written only when it reports positive
            // charging. Otherwise the two fields stay null, because MitSorption does not set them.
            if (v.SpeicherladungKwh > 0)
            {
                r.Sorption_Speicherladung_Kaelte_MWh = v.SpeicherladungKwh / 1000.0;
                r.Sorption_Speicherladung_Antrieb_MWh = v.SpeicherAntriebKwh / 1000.0;
            }
            // Antrieb je Quelle: Wärme der Quelle, Vorlauf als Mittelwert.
            foreach (int q in v.Quellen)
            {
                double wq = v.IstDerQuelle(q);
                // Sources that supplied no positive heat get no row in SorptionAntrieb.
                if (wq > 0)
                    r.SorptionAntrieb.Add(new ErgebnisSorptionAntriebModel
                    {
                        ID_Quelle = q,
                        Waerme_MWh = wq / 1000.0,
                        Vorlauf_Mittel_C = v.VorlaufMittel(q),
                    });
            }
            return r;
        }

        /// <summary>
        /// Each instance gets its own list, so AusSorptionsvorstufe can add to it without a null
        /// check.
        /// </summary>
        public string Bezeichner = "";
        public int Anzahl = 1;
        public System.Collections.Generic.List<ErgebnisSorptionAntriebModel> SorptionAntrieb = new System.Collections.Generic.List<ErgebnisSorptionAntriebModel>();
    }

    /// <summary>Wärmeaufnahme aus einer Quelle einer Sorptionsmaschine; DB-Modell.</summary>
    public class ErgebnisSorptionAntriebModel
    {
        public int ID_Quelle;
        public double? Waerme_MWh;
        public double? Vorlauf_Mittel_C;
    }

    /// <summary>
    /// Gelieferte Kälte einer Anlage oder eines Speichers für eine Senke.
    /// </summary>
    public class ErgebnisKaeltelieferungModel
    {
        /// <summary>
        /// Aus sets only one of ID_Anlage and ID_Puffer_Quelle, depending on whether the source is
        /// a storage.
        /// </summary>
        public int? ID_Anlage;
        public int? ID_Puffer_Quelle;
        public int? ID_Puffer_Senke;
        public double Kaelte_MWh;
        public int Stunden;

        /// <summary>
        /// Copies one delivery item, converting its sum from kWh to MWh and keeping its hour count.
        /// </summary>
        public static ErgebnisKaeltelieferungModel Aus(KaeltelieferungPosten p)
        {
            KaeltelieferungSchluessel k = p.Schluessel;
            // Only the exact string "Speicher" counts as a storage source. Any other source kind
            // keeps the plant id and has no buffer source id.
            bool speicher = string.Equals(k.Quellart, "Speicher", System.StringComparison.Ordinal);
            // A sink buffer id of zero or below becomes null.
            return new ErgebnisKaeltelieferungModel
            {
                Quellart = k.Quellart,
                ID_Anlage = speicher ? (int?)null : k.IdAnlage,
                ID_Puffer_Quelle = speicher ? (int?)k.IdPufferQuelle : null,
                Senke = k.Senke,
                ID_Puffer_Senke = k.IdPufferSenke > 0 ? (int?)k.IdPufferSenke : null,
                Kaelte_MWh = p.SummeKwh / 1000.0,
                Stunden = p.Stunden,
            };
        }

        /// <summary>
        /// These defaults apply only to instances built directly; Aus overwrites both from the key.
        /// </summary>
        public string Quellart = "Anlage";
        public string Senke = "Raumkuehlung";
    }

    /// <summary>
    /// Bilanz einer dezentralen Kälteversorgung: gelieferte Kälte und gesamter Kältestrom.
    /// </summary>
    public class ErgebnisKaelteDezentralModel
    {
        /// <summary>
        /// Plain data holder with no logic; its nullable fields stay null unless assigned.
        /// </summary>
        public int? ID_Zuordnung;
        public double Kaelte_MWh;
        public double Strom_MWh;
        public double? Kaelte_Spitze_kW;
        /// <summary>Jahres-EER: Kälte / Strom.</summary>
        public double? Jahres_EER;
        /// <summary>Kältestrom der Maschine, der extern bezogen werden muss.</summary>
        public double? Kaeltestrom_Netzbezug_MWh;
        public double? Kaeltestrom_PV_MWh;
        public int? Kuehl_CarrierId;
        public bool? Kuehl_EigenerZaehler;
        /// <summary>Höchster Kältestrombezug einer Stunde.</summary>
        public double? Stromspitze_kW;
        /// <summary>
        /// New instances default to "profil" as their source and to an empty label.
        /// </summary>
        public string Quelle = "profil";
        public string Bezeichner = "";
    }
}
