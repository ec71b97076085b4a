/*
 * Works out a suggested value from the project's replacement heat generator, together with a text
 * that explains how the value was reached. Projekt checks the id, calls Eingang to read the inputs
 * from the database and passes them to Aus. Any failure yields a suggestion without a value.
 * Eingang takes the first plant in the order that Folge builds from the cascade, then reads the
 * annual performance factor, the electricity price, the carrier's price and name, and the
 * efficiency. AusOhneVermerk turns these into a ratio that Ergebnis clamps to 1…20, or into a
 * suggestion without a value that names the first missing input. Aus adds a note when the carrier
 * was found through the fuel fallback.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    public static class KaeltemaschineWrgVorschlag
    {
        /// <summary>
        /// Values of Tab_Energieanlagen.ID_Type that Folge maps cascade names to and that
        /// Ersatzanlage queries.
        /// </summary>
        public const int TYP_WAERMEPUMPE = 1;
        public const int TYP_HEIZKESSEL = 10;
        public const int TYP_BHKW = 11;
        /// <summary>
        /// Fuel id that makes Eingang treat a boiler as district heating, even when its carrier has
        /// no HEAT pricing model.
        /// </summary>
        public const int BRENNSTOFF_FERNWAERME = 23;
        /// <summary>
        /// pricing_model value of energy_carrier that also turns a boiler into district heating.
        /// </summary>
        public const string PREISMODELL_WAERME = "HEAT";

        /// <summary>
        /// Aus einer bereitgestellten Eingangsgröße den Vorschlag ableiten.
        /// Stammt der Träger eines kalorischen Erzeugers aus dem
        /// Brennstoff-Rückfall, wird das in der Herleitung vermerkt.
        /// </summary>
        public static WrgGrenzleistungszahlVorschlag Aus(WrgVorschlagEingang e)
        {
            // The base suggestion is built first, so the fallback note always goes after its full
            // explanation, including any clamping note.
            WrgGrenzleistungszahlVorschlag vorschlag = AusOhneVermerk(e);

            // The note applies only to kinds that use a fuel carrier, and only when a carrier was
            // actually found; a null input never gets it.
            bool traegerAusBrennstoff = e != null && e.TraegerAusBrennstoff
                && e.MitTraeger && e.Art
                    is WrgErsatzerzeugerArt.Heizkessel
                    or WrgErsatzerzeugerArt.Bhkw
                    or WrgErsatzerzeugerArt.Fernwaerme;
            if (traegerAusBrennstoff)
            {
                // The with expression copies the suggestion and changes only the explanation text,
                // so the value and kind stay the same.
                vorschlag = vorschlag with
                {
                    Herleitung = vorschlag.Herleitung
                        + MyResource.Resource.KMK_WRG_VORSCHLAG_RUECKFALL,
                };
            }

            return vorschlag;
        }

        private static WrgGrenzleistungszahlVorschlag AusOhneVermerk(WrgVorschlagEingang e)
        {
            // A null input is handled the same way as having no generator.
            if (e == null || e.Art == WrgErsatzerzeugerArt.Keiner)
            {
                return WrgGrenzleistungszahlVorschlag.Ohne(
                    MyResource.Resource.KMK_WRG_VORSCHLAG_OHNE_ERZEUGER,
                    WrgErsatzerzeugerArt.Keiner);
            }

            CultureInfo ci = CultureInfo.CurrentCulture;
            // The header combines the kind word and the plant's Bezeichner, and every later
            // explanation starts with it.
            string kopf = string.Format(ci,
                MyResource.Resource.KMK_WRG_VORSCHLAG_KOPF,
                Artwort(e.Art), e.Bezeichner ?? "").Trim();

            switch (e.Art)
            {
                case WrgErsatzerzeugerArt.Waermepumpe:
                    // A missing, NaN, zero or negative factor gives no value. Example: 3.456 is
                    // shown as "3.46" and suggested as 3.5.
                    if (e.Jahresarbeitszahl is not { } jaz
                        || double.IsNaN(jaz) || jaz <= 0)
                    {
                        return WrgGrenzleistungszahlVorschlag.Ohne(
                            kopf + ": "
                                + MyResource.Resource.KMK_WRG_VORSCHLAG_OHNE_SIMULATION,
                            e.Art);
                    }
                    // The factor is used directly as the raw ratio; only Ergebnis rounds and
                    // clamps it.
                    return Ergebnis(jaz, kopf + ": "
                        + string.Format(ci,
                            MyResource.Resource.KMK_WRG_VORSCHLAG_JAZ,
                            jaz.ToString("0.0#", ci)),
                        e.Art);

                // An electric boiler always gets 1.0. This is exactly the lower bound, so it is
                // never marked as clamped.
                case WrgErsatzerzeugerArt.Elektrokessel:
                    return Ergebnis(1.0,
                        kopf + ": "
                            + MyResource.Resource.KMK_WRG_VORSCHLAG_ELEKTRO,
                        e.Art);
            }

            // kalorischer Erzeuger: braucht einen zugeordneten Träger samt
            // Arbeitspreis
            if (!e.MitTraeger)
            {
                return WrgGrenzleistungszahlVorschlag.Ohne(
                    kopf + ": "
                        + MyResource.Resource.KMK_WRG_VORSCHLAG_OHNE_TRAEGER,
                    e.Art);
            }
            // "is not > 0" also rejects null and NaN, because NaN > 0 is false. The electricity
            // price is checked before the carrier price.
            if (e.StrompreisEurKwh is not > 0)
            {
                return WrgGrenzleistungszahlVorschlag.Ohne(
                    kopf + ": "
                        + MyResource.Resource.KMK_WRG_VORSCHLAG_OHNE_STROMPREIS,
                    e.Art);
            }
            // If the carrier has no name, the kind word appears in the text instead.
            string traeger = string.IsNullOrWhiteSpace(e.Traegername)
                ? Artwort(e.Art) : e.Traegername.Trim();
            // The carrier price is checked only after the name is known, so the message can say
            // which carrier has no price.
            if (e.PreisEurKwh is not > 0)
            {
                return WrgGrenzleistungszahlVorschlag.Ohne(
                    kopf + ": " + string.Format(ci,
                        MyResource.Resource.KMK_WRG_VORSCHLAG_OHNE_PREIS,
                        traeger),
                    e.Art);
            }
            double strom = e.StrompreisEurKwh.Value;
            double preis = e.PreisEurKwh.Value;

            // District heating is handled before the efficiency check, so it needs no
            // Nutzungsgrad.
            if (e.Art == WrgErsatzerzeugerArt.Fernwaerme)
            {
                // Example: electricity at 0.30 and heat at 0.10 per kWh gives 3.0.
                double grenze = strom / preis;
                return Ergebnis(grenze, kopf + ": " + string.Format(ci,
                    MyResource.Resource.KMK_WRG_VORSCHLAG_FERNWAERME,
                    Preis(strom), traeger, Preis(preis),
                    Gerundet(grenze).ToString("0.0", ci)),
                    e.Art);
            }

            if (e.Nutzungsgrad is not > 0)
            {
                return WrgGrenzleistungszahlVorschlag.Ohne(
                    kopf + ": "
                        + MyResource.Resource.KMK_WRG_VORSCHLAG_OHNE_NUTZUNGSGRAD,
                    e.Art);
            }
            double nutzungsgrad = e.Nutzungsgrad.Value;
            // Example: electricity 0.30, fuel 0.06, efficiency 0.9 gives 0.30 / 0.06 × 0.9 = 4.5.
            double wirk = strom / preis * nutzungsgrad;
            // The BHKW and the boiler use the same formula; only the text template differs.
            string formel = e.Art == WrgErsatzerzeugerArt.Bhkw
                ? MyResource.Resource.KMK_WRG_VORSCHLAG_BHKW
                : MyResource.Resource.KMK_WRG_VORSCHLAG_KESSEL;
            return Ergebnis(wirk, kopf + ": " + string.Format(ci, formel,
                Preis(strom), traeger, Preis(preis),
                nutzungsgrad.ToString("0.00", ci),
                Gerundet(wirk).ToString("0.0", ci)),
                e.Art);
        }

        /// <summary>Auf 1...20 klemmen und auf eine Nachkommastelle runden.</summary>
        public static double Gerundet(double wert) =>
            Math.Round(Math.Min(20, Math.Max(1, wert)),
                1, MidpointRounding.AwayFromZero);

        /// <summary>
        /// The rounded value comes from Gerundet, but the clamping note is decided on the raw
        /// value. Example: 0.8 becomes 1.0 with a note, and 20.04 becomes 20.0 with a note. Exactly
        /// 20 gets no note.
        /// </summary>
        private static WrgGrenzleistungszahlVorschlag Ergebnis(double roh,
            string herleitung, WrgErsatzerzeugerArt art)
        {
            double wert = Gerundet(roh);
            if (roh < 1.0 || roh > 20.0)
            {
                herleitung += string.Format(CultureInfo.CurrentCulture,
                    MyResource.Resource.KMK_WRG_VORSCHLAG_GEKLEMMT,
                    wert.ToString("0.0", CultureInfo.CurrentCulture));
            }
            return new WrgGrenzleistungszahlVorschlag(wert, herleitung, art);
        }

        /// <summary>
        /// Shows at least two and at most four decimals in the current culture. Example: 0.12345
        /// becomes "0.1235", and 0.3 becomes "0.30".
        /// </summary>
        private static string Preis(double eurKwh) =>
            eurKwh.ToString("0.00##", CultureInfo.CurrentCulture);

        /// <summary>
        /// Keiner and any unlisted kind give an empty word.
        /// </summary>
        public static string Artwort(WrgErsatzerzeugerArt art) => art switch
        {
            WrgErsatzerzeugerArt.Waermepumpe => MyResource.Resource.KMK_WRG_VORSCHLAG_ART_WP,
            WrgErsatzerzeugerArt.Heizkessel => MyResource.Resource.KMK_WRG_VORSCHLAG_ART_KESSEL,
            WrgErsatzerzeugerArt.Bhkw => MyResource.Resource.KMK_WRG_VORSCHLAG_ART_BHKW,
            WrgErsatzerzeugerArt.Fernwaerme => MyResource.Resource.KMK_WRG_VORSCHLAG_ART_FERNWAERME,
            WrgErsatzerzeugerArt.Elektrokessel => MyResource.Resource.KMK_WRG_VORSCHLAG_ART_ELEKTRO,
            _ => "",
        };

        /// <summary>
        /// Vorschlag aus den Eingangsgrößen des Projekts ableiten. Fehlt
        /// etwas oder schlägt das Lesen fehl, kommt ein Vorschlag ohne Wert
        /// mit der erklärenden Herleitung — nie ein Fehlwert.
        /// </summary>
        public static WrgGrenzleistungszahlVorschlag Projekt(int projektId)
        {
            // A non-positive id skips the database and returns the same result as a project
            // without a generator.
            if (projektId <= 0)
            {
                return WrgGrenzleistungszahlVorschlag.Ohne(
                    MyResource.Resource.KMK_WRG_VORSCHLAG_OHNE_ERZEUGER,
                    WrgErsatzerzeugerArt.Keiner);
            }
            // Any exception while reading or deriving gives that same no-generator suggestion, so
            // a read failure looks the same as having no plant.
            try
            {
                return Aus(Eingang(projektId));
            }
            catch
            {
                return WrgGrenzleistungszahlVorschlag.Ohne(
                    MyResource.Resource.KMK_WRG_VORSCHLAG_OHNE_ERZEUGER,
                    WrgErsatzerzeugerArt.Keiner);
            }
        }

        /// <summary>
        /// Eingangsgrößen des Projekts einmal sammeln: Ersatzanlage,
        /// Jahresarbeitszahl bzw. Strompreis, Arbeitspreis und Name des
        /// Trägers sowie der Nutzungsgrad der Ersatzanlage.
        /// </summary>
        public static WrgVorschlagEingang Eingang(int projektId)
        {
            // typ tells which of the three type constants matched; anlage is null when none of
            // them has a plant.
            var anlage = Ersatzanlage(projektId, out int typ);
            if (anlage == null)
                return new WrgVorschlagEingang { Art = WrgErsatzerzeugerArt.Keiner };

            string bezeichner = Text(anlage["Bezeichner"]);
            // A missing or unreadable ID_Carrier becomes 0, which means the plant has no carrier
            // of its own.
            int carrier = Ganz(anlage["ID_Carrier"]);

            // A heat pump needs only the performance factor; no prices are read for it.
            if (typ == TYP_WAERMEPUMPE)
                return new WrgVorschlagEingang
                {
                    Art = WrgErsatzerzeugerArt.Waermepumpe,
                    Bezeichner = bezeichner,
                    Jahresarbeitszahl = Jaz(projektId),
                };

            // The electricity price is read once here and shared by the BHKW, district heating and
            // boiler inputs below.
            double? strompreis = Strompreis(projektId);

            if (typ == TYP_BHKW)
            {
                DataTable dtB = DataRepository.GetDataTable(
                    "SELECT Wirkungsgrad, Brennstoff FROM Tab_BHKW " +
                    "WHERE ID = ?", new DbParam("?", Ganz(anlage["ID_BHKW"])));
                var rowB = dtB != null && dtB.Rows.Count > 0 ? dtB.Rows[0] : null;
                // The efficiency is converted with WirkungsgradAlsFaktor only when it is positive.
                // Otherwise it stays null, and AusOhneVermerk then reports the missing
                // Nutzungsgrad.
                double? nutzung = rowB == null ? null
                    : Zahl(rowB["Wirkungsgrad"]) is { } roh && roh > 0
                        ? Kesselkennlinie.WirkungsgradAlsFaktor(roh) : null;
                int brennstoffBhkw = rowB == null ? 0 : Ganz(rowB["Brennstoff"]);
                // ohne eigenen Träger: Träger zum Brennstoff der BHKW-Zeile
                int preisTraeger = carrier;
                bool rueckfallBhkw = false;
                // The assignment inside the condition runs only when the plant has no carrier and
                // the BHKW row exists. The flag is set only when the fuel lookup actually returns
                // a carrier.
                if (preisTraeger <= 0 && rowB != null
                    && (preisTraeger = TraegerZumBrennstoff(projektId,
                        brennstoffBhkw)) > 0)
                    rueckfallBhkw = true;
                // Preis returns null for a carrier of 0 or less, so a missing carrier leaves both
                // the price and the name empty.
                return new WrgVorschlagEingang
                {
                    Art = WrgErsatzerzeugerArt.Bhkw,
                    Bezeichner = bezeichner,
                    StrompreisEurKwh = strompreis,
                    PreisEurKwh = Preis(projektId, preisTraeger),
                    Traegername = preisTraeger > 0
                        ? Traegername(projektId, preisTraeger) : "",
                    Nutzungsgrad = nutzung,
                    MitTraeger = preisTraeger > 0,
                    TraegerAusBrennstoff = rueckfallBhkw,
                };
            }

            // Heizkessel
            DataTable dtK = DataRepository.GetDataTable(
                "SELECT Brennstoff, Wirkungsgrad_Gas AS Gas, " +
                "[Wirkungsgrad_Öl] AS Oel FROM Tab_Heizkessel " +
                "WHERE ID = ?", new DbParam("?", Ganz(anlage["ID_Kessel"])));
            // A missing boiler row leaves the fuel at 0, which disables the fuel fallback and the
            // district heating check below.
            var rowK = dtK != null && dtK.Rows.Count > 0 ? dtK.Rows[0] : null;
            int brenn = rowK == null ? 0 : Ganz(rowK["Brennstoff"]);
            // An electric fuel decides the kind before any carrier lookup, because the electric
            // boiler needs no prices.
            if (SimulationSPK.IstStromkesselBrennstoff(brenn))
                return new WrgVorschlagEingang
                    { Art = WrgErsatzerzeugerArt.Elektrokessel, Bezeichner = bezeichner };

            // Because of short-circuit evaluation, TraegerZumBrennstoff runs only when the plant
            // has no carrier. Its result then replaces carrier for the price, the name and the
            // pricing model.
            bool rueckfall = carrier <= 0
                && (carrier = TraegerZumBrennstoff(projektId, brenn)) > 0;
            double? preis = Preis(projektId, carrier);
            string traeger = carrier > 0 ? Traegername(projektId, carrier) : "";

            // The pricing model is queried only for a positive carrier id.
            if (brenn == BRENNSTOFF_FERNWAERME
                || (carrier > 0 && Preismodell(carrier) == PREISMODELL_WAERME))
            {
                return new WrgVorschlagEingang
                {
                    Art = WrgErsatzerzeugerArt.Fernwaerme,
                    Bezeichner = bezeichner,
                    StrompreisEurKwh = strompreis,
                    PreisEurKwh = preis,
                    Traegername = traeger,
                    MitTraeger = carrier > 0,
                    TraegerAusBrennstoff = rueckfall,
                };
            }

            double? nutzungK = null;
            if (rowK != null)
            {
                // A missing gas or oil efficiency counts as 0 before conversion. Nennwirkungsgrad
                // then uses the fuel to decide the nominal efficiency from the two values.
                double nennK = Kesselkennlinie.WirkungsgradAlsFaktor(Zahl(rowK["Gas"]) ?? 0.0);
                nennK = Kesselkennlinie.Nennwirkungsgrad(
                    nennK, Kesselkennlinie.WirkungsgradAlsFaktor(Zahl(rowK["Oel"]) ?? 0.0), brenn);
                // Only a positive efficiency is passed on; otherwise the boiler suggestion stops
                // with the missing Nutzungsgrad message.
                if (nennK > 0) nutzungK = nennK;
            }
            return new WrgVorschlagEingang
            {
                Art = WrgErsatzerzeugerArt.Heizkessel,
                Bezeichner = bezeichner,
                StrompreisEurKwh = strompreis,
                PreisEurKwh = preis,
                Traegername = traeger,
                Nutzungsgrad = nutzungK,
                MitTraeger = carrier > 0,
                TraegerAusBrennstoff = rueckfall,
            };
        }

        /// <summary>
        /// Arbeitspreis eines Energieträgers im Projekt (null ohne Träger).
        /// </summary>
        private static double? Preis(int projektId, int carrier)
        {
            if (carrier <= 0)
                return null;
            return KostenEmissionRechner.ArbeitspreisJeKwh(projektId, carrier);
        }

        /// <summary>
        /// Träger zu einem Brennstoff im Projekt: projektspezifisch → der
        /// kleinste Träger dieses Brennstoffs.
        /// </summary>
        internal static int TraegerZumBrennstoff(int projektId, int brennstoff)
        {
            // Without a fuel there is nothing to match, and 0 means no carrier.
            if (brennstoff <= 0)
                return 0;
            try
            {
                // Carriers that are effective in the project come first, and the lowest id wins.
                // Only when none of them matches does the search move to all carriers of that
                // fuel.
                DataTable dtT = DataRepository.GetDataTable(
                    "SELECT a.carrier_id FROM Abfrage_Energietraeger_Effektiv a " +
                    "INNER JOIN energy_carrier ec ON ec.id = a.carrier_id " +
                    "WHERE a.ID_Projekt = ? AND ec.id_brennstoff = ? " +
                    "ORDER BY a.carrier_id",
                    new DbParam("?", projektId), new DbParam("?", brennstoff));
                if (dtT != null && dtT.Rows.Count > 0)
                    return Ganz(dtT.Rows[0]["carrier_id"]);
                dtT = DataRepository.GetDataTable(
                    "SELECT id FROM energy_carrier WHERE id_brennstoff = ? " +
                    "ORDER BY id", new DbParam("?", brennstoff));
                return dtT != null && dtT.Rows.Count > 0 ? Ganz(dtT.Rows[0]["id"]) : 0;
            }
            catch
            {
                // A query failure returns 0, which callers treat as no carrier found, so no
                // fallback flag is set.
                return 0;
            }
        }

        /// <summary>
        /// Anlagenarten in Prüfreihenfolge: die ersten vier Einträge der
        /// Kaskade rückwärts, danach die fehlenden Arten (Heizkessel, BHKW,
        /// Wärmepumpe).
        /// </summary>
        public static IReadOnlyList<int> Folge(IEnumerable<string> kaskade)
        {
            // Only the first four cascade entries count, and they are read from last to first.
            // Unknown names and repeats are skipped. Example: ["BHKW","Wärmepumpe","Heizkessel"]
            // gives [10, 1, 11].
            var liste = new List<int>();
            foreach (string name in (kaskade ?? Enumerable.Empty<string>())
                .Take(4).Reverse())
            {
                int typ = name?.Trim() switch
                {
                    "Wärmepumpe" => TYP_WAERMEPUMPE,
                    "Heizkessel" => TYP_HEIZKESSEL,
                    "BHKW" => TYP_BHKW,
                    _ => 0,
                };
                if (typ > 0 && !liste.Contains(typ))
                    liste.Add(typ);
            }
            // The list always ends up holding all three types exactly once. A null or empty
            // cascade gives [10, 11, 1], and ["Wärmepumpe"] gives [1, 10, 11].
            foreach (int typ in new[] { TYP_HEIZKESSEL, TYP_BHKW, TYP_WAERMEPUMPE })
                if (!liste.Contains(typ))
                    liste.Add(typ);
            return liste;
        }

        /// <summary>
        /// Erste Energieanlage des Projekts in Folgereihenfolge
        /// (Tab_Energieanlagen, ID_Projekt/ID_Type).
        /// </summary>
        internal static DataRow Ersatzanlage(int projektId, out int typ)
        {
            // Each type is queried in order, and the first type that has any plant wins, using its
            // lowest-ID row.
            foreach (int typKandidat in Folge(KonfigurationCtrl.KaskadeLesen(projektId)))
            {
                DataTable dt = DataRepository.GetDataTable(
                    "SELECT ID, Bezeichner, ID_Carrier, ID_Kessel, ID_BHKW " +
                    "FROM Tab_Energieanlagen WHERE ID_Projekt = ? AND ID_Type = ? " +
                    "ORDER BY ID", new DbParam("?", projektId), new DbParam("?", typKandidat));
                if (dt != null && dt.Rows.Count > 0)
                {
                    typ = typKandidat;
                    return dt.Rows[0];
                }
            }
            // The out value must be set on every path; 0 goes together with a null row.
            typ = 0;
            return null;
        }

        /// <summary>
        /// Jahresarbeitszahl der letzten Ergebnisnummer (null ohne
        /// Simulation).
        /// </summary>
        internal static double? Jaz(int projektId)
        {
            // Without a result number, no results are loaded and the factor stays null, which
            // later produces the "no simulation" message.
            if (ErgebnisCtrl.LetzteErgebnisId(projektId) <= 0)
                return null;
            // A failed load or a result without heat pump data also gives null.
            ErgebnisWaermepumpeModel zw = new ErgebnisCtrl().Load(projektId)?.Waermepumpe;
            return zw == null ? null : Jahresarbeitszahl.MitHeizstab(
                zw.Waermeproduktion_WP, zw.Stromverbrauch_WP, zw.Stromverbrauch_Heizstab);
        }

        /// <summary>
        /// Strompreis der Simulation: kWh-Arbeitspreis des Stromträgers bzw.
        /// des Rückfall-Stromträgers.
        /// </summary>
        internal static double? Strompreis(int projektId)
        {
            // When no electricity carrier is set, the fallback carrier is used; if neither exists,
            // the price is null.
            int stromTraeger = KostenEmissionRechner.StromTraegerId(projektId);
            if (stromTraeger <= 0)
                stromTraeger = KostenEmissionRechner.StromTraegerRueckfall(projektId, false);
            return stromTraeger > 0
                ? KostenEmissionRechner.ArbeitspreisJeKwh(projektId, stromTraeger) : null;
        }

        /// <summary>
        /// The project-effective name comes first, but only when it is not empty; otherwise the
        /// global name of the carrier is used. A failure gives an empty name, so the kind word
        /// appears in the text instead.
        /// </summary>
        private static string Traegername(int projektId, int carrier)
        {
            try
            {
                DataTable dt = DataRepository.GetDataTable(
                    "SELECT name FROM Abfrage_Energietraeger_Effektiv WHERE ID_Projekt = ? AND carrier_id = ?",
                    new DbParam("?", projektId), new DbParam("?", carrier));
                if (dt != null && dt.Rows.Count > 0 && Text(dt.Rows[0]["name"]).Length > 0)
                    return Text(dt.Rows[0]["name"]);
                dt = DataRepository.GetDataTable(
                    "SELECT name FROM energy_carrier WHERE id = ?", new DbParam("?", carrier));
                return dt != null && dt.Rows.Count > 0 ? Text(dt.Rows[0]["name"]) : "";
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// A failure or missing row gives an empty string, which never equals HEAT, so the boiler
        /// is not treated as district heating.
        /// </summary>
        private static string Preismodell(int carrier)
        {
            try
            {
                DataTable dt = DataRepository.GetDataTable(
                    "SELECT pricing_model FROM energy_carrier WHERE id = ?", new DbParam("?", carrier));
                return dt != null && dt.Rows.Count > 0 ? Text(dt.Rows[0]["pricing_model"]) : "";
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Null and DBNull become an empty string; any other value is converted with the invariant
        /// culture and trimmed.
        /// </summary>
        private static string Text(object o) =>
            o == null || o == DBNull.Value ? "" : Convert.ToString(o, CultureInfo.InvariantCulture)?.Trim() ?? "";

        /// <summary>
        /// Null, DBNull or a value that cannot be converted all give 0, which every caller here
        /// reads as no id or no fuel.
        /// </summary>
        private static int Ganz(object o)
        {
            if (o == null || o == DBNull.Value)
                return 0;
            try
            {
                return Convert.ToInt32(o, CultureInfo.InvariantCulture);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Number parsing is delegated, so null results and the handling of bad cells follow
        /// KaeltemaschineStammCtrl.Zahl.
        /// </summary>
        private static double? Zahl(object o) => KaeltemaschineStammCtrl.Zahl(o);
    }
}
