using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace WindowsFormsApplication1
{
    // ----------------------------------------------------------------------
    // Klimaübernahme — Schritt 1 des Klimaportals
    //
    // Das Einlesen einer Stundenreihe, die Kennzahlen daraus und der
    // Parameterbestand je Quelle.
    //
    // Zählen, was da ist — kein fixer Raster:
    //   Aus einem PVGIS-Export werden höchstens 8760 Stunden übernommen.
    //   Die Monatswerte werden aus dem Zeitstempel der Stunden selbst gelesen.
    // ----------------------------------------------------------------------

    /// <summary>
    /// Schritt 1: die Rohstunden einer Klimaquelle.
    /// </summary>
    public sealed class KlimaRohreihe
    {
        /// <summary>
        /// Divides a pressure given in pascals, so 101325 Pa becomes 1013.25 hPa.
        /// </summary>
        public const double PA_JE_HPA = 100.0;

        /// <summary>
        /// Zeitbezug der Stunden.
        /// </summary>
        public string Zeitbezug = "";

        public List<KlimaRohstunde> Stunden = new List<KlimaRohstunde>();

        /// <summary>
        /// Schritt 1, Fall „aus PVGIS-Export übernehmen": die höchstens 8760
        /// Stunden eines PVGIS-Exports, Nullstunden übersprungen.
        /// </summary>
        public static KlimaRohreihe AusPvgis(IReadOnlyList<TmyHourlyData> stunden)
        {
            // Zeitbezug is set before the null check, so a null input returns an empty series
            // marked UTC rather than null.
            var r = new KlimaRohreihe { Zeitbezug = "UTC" };
            if (stunden == null) return r;
            // At most 8760 entries are read, so a longer export, such as one with 8784 hours,
            // loses its tail.
            int n = Math.Min(stunden.Count, 8760);
            for (int i = 0; i < n; i++)
            {
                var s = stunden[i];
                // A null hour is skipped and its number is not reused.
                if (s == null) continue;
                // Stunde is the position in the export, not a running count of added hours. A
                // skipped null at position 10 leaves a gap between hours 9 and 11.
                r.Stunden.Add(new KlimaRohstunde
                {
                    Stunde = i + 1,
                    Temperatur = s.Temperature,
                    Luftdruck_hPa = s.Luftdruck_Pa.HasValue
                        ? (double?)(s.Luftdruck_Pa.Value / PA_JE_HPA) : null,
                    Windrichtung_Grad = s.Windrichtung,
                    Windgeschwindigkeit_m_s = s.WindSpeed,
                    Luftfeuchte_Prozent = s.Humidity,
                    DirektNormal = s.DirectIrradiance,
                    DiffusHorizontal = s.DiffuseIrradiance,
                    GlobalHorizontal = s.GlobalIrradiance,
                    Gegenstrahlung = s.Gegenstrahlung
                });
            }
            return r;
        }
    }

    /// <summary>
    /// Die Herkunft einer Region: wo der Bezugspunkt der Werte liegt, aus
    /// welcher Art er stammt und wie weit er vom Standort entfernt ist.
    /// </summary>
    public sealed class KlimaRegionsherkunft
    {
        public string BezugspunktArt = "";
        public string BezugspunktName = "";
        public double? StandortHoeheM;
        public double? BezugspunktLatitude;
        public double? BezugspunktLongitude;
        public double? BezugspunktHoeheM;
        public double? EntfernungKm;

        /// <summary>
        /// Welcher Weg die Werte tatsächlich geliefert hat.
        /// </summary>
        public string Ausfuehrung = "";
    }

    // ---- KlimaKennzahlen --------------------------------------------------
    /// <summary>
    /// Kennzahlen eines TMY-Datensatzes: Jahresmittel, Monatsreihen, Gradtage.
    ///
    /// Selbstgeführt — kein Raster. Die Zahl der Stunden und der Tage
    /// hängt vom Datensatz ab; vorhandene 29. Februar werden mitgezählt.
    /// Die Heizgrenze 15 °C ist Festwert.
    /// </summary>
    public sealed class KlimaKennzahlen
    {
        public int Stunden;
        public int Tage;
        public double TemperaturMittel;
        public double TemperaturMin;
        public double TemperaturMax;
        public double GlobalstrahlungKwhM2;
        public double GradtagzahlKdA;
        public int Heiztage;

        /// <summary>
        /// Innentemperatur 20 °C — Festwert (Innen 20 °C, Heizgrenze 15 °C).
        /// </summary>
        public const double GRADTAG_INNEN = 20.0;
        public const double GRADTAG_HEIZGRENZE = 15.0;

        /// <summary>
        /// Monatsmittel der Temperatur (°C), Januar bis Dezember.
        /// NaN für einen leeren Monat.
        /// </summary>
        public double[] MonatsmittelTemperatur = new double[12];

        /// <summary>
        /// Monatssummen der Globalstrahlung (kWh/m2) je Monat.
        /// </summary>
        public double[] MonatssummeGlobalstrahlungKwhM2 = new double[12];

        /// <summary>
        /// Monatsreihen je Schlüssel der Vorschaureihen aus
        /// <see cref="KlimaReihenkatalog"/>.
        /// </summary>
        public Dictionary<string, double[]> Monatsreihen = new Dictionary<string, double[]>();

        /// <summary>
        /// Zahl der Stunden, auf denen je Monatsreihe eine Wertung möglich war.
        /// Eine Reihe ohne gelieferte Werte steht nicht mit Nullen in der
        /// Spalte — sie hat keinen Eintrag.
        /// </summary>
        public Dictionary<string, int> Reihenstunden = new Dictionary<string, int>();

        /// <summary>
        /// The dictionary entry wins. Only R_TEMPERATUR and R_GLOBAL fall back to the fields, and
        /// then the field array itself is returned, so changes made by the caller change these
        /// figures. A null or unknown key gives null.
        /// </summary>
        public double[] Monatsreihe(string schluessel)
        {
            if (schluessel != null
                && Monatsreihen != null
                && Monatsreihen.TryGetValue(schluessel, out var r)) return r;

            if (schluessel == "R_TEMPERATUR")
                if (MonatsmittelTemperatur?.Length == 12) return MonatsmittelTemperatur;
            if (schluessel == "R_GLOBAL")
                if (MonatssummeGlobalstrahlungKwhM2?.Length == 12) return MonatssummeGlobalstrahlungKwhM2;
            return null;
        }

        /// <summary>
        /// Kennzahlen eines TMY-Datensatzes rechnen.
        /// </summary>
        /// <param name="stunden">Die Stunden, Nullstunden übersprungen.</param>
        /// <param name="direktNormal">Eigene Stundenreihe für die
        /// Direktnormalstrahlung; ohne sie wird <paramref name="stunden"/>
        /// verwendet.</param>
        /// <param name="rohreihe">Die Rohstunden für die Rohwert-Reihen.</param>
        public static KlimaKennzahlen Rechnen(IReadOnlyList<TmyHourlyData> stunden,
            IReadOnlyList<TmyHourlyData> direktNormal = null,
            KlimaRohreihe rohreihe = null)
        {
            // Null or empty input yields null, not an object filled with zeros.
            if (stunden == null || stunden.Count == 0) return null;

            // These start values let the first counted hour set both minimum and maximum. They
            // remain only if no hour is counted, and then null is returned.
            var k = new KlimaKennzahlen
            {
                TemperaturMin = double.MaxValue,
                TemperaturMax = double.MinValue
            };
            double temperaturSumme = 0;
            var monatssummeT = new double[12];
            var monatszahlT = new int[12];
            var tagSchluessel = new Dictionary<int, int>();
            var tagSummeT = new List<double>();
            var tagZahlT = new List<int>();
            foreach (var h in stunden)
            {
                if (h == null) continue;
                // Hours whose timestamp does not parse as yyyyMMdd:HHmm, such as 20050101:0010,
                // are left out of every figure, including Stunden and the day count.
                if (!DateTime.TryParseExact(h.TimeString ?? "", "yyyyMMdd:HHmm",
                    CultureInfo.InvariantCulture, DateTimeStyles.None, out var dt))
                    continue;

                double t = h.Temperature;
                k.Stunden++;
                temperaturSumme += t;
                if (t < k.TemperaturMin) k.TemperaturMin = t;
                if (t > k.TemperaturMax) k.TemperaturMax = t;
                // Each hourly value divided by 1000 is added as kWh/m2, so 650 over one hour adds
                // 0.65.
                double immKwh = h.GlobalIrradiance / 1000.0;
                k.GlobalstrahlungKwhM2 += immKwh;
                int mi = dt.Month - 1;
                monatssummeT[mi] += t;
                monatszahlT[mi]++;
                k.MonatssummeGlobalstrahlungKwhM2[mi] += immKwh;

                // The key is month * 100 + day, so 3 March gives 303 and 29 February gives 229.
                // The year is ignored, so hours from different years on the same calendar date are
                // averaged as one day.
                int tagschluessel = dt.Month * 100 + dt.Day;
                if (!tagSchluessel.TryGetValue(tagschluessel, out int ti))
                {
                    ti = tagSummeT.Count;
                    tagSchluessel[tagschluessel] = ti;
                    tagSummeT.Add(0);
                    tagZahlT.Add(0);
                }
                tagSummeT[ti] += t;
                tagZahlT[ti]++;
            }
            // All hours may be null or have unreadable timestamps. Then there is nothing to
            // average and null is returned.
            if (k.Stunden == 0) return null;
            k.TemperaturMittel = temperaturSumme / k.Stunden;
            // NaN marks a month with no counted hour, so it cannot be mistaken for a mean of 0 °C.
            for (int mi = 0; mi < 12; mi++)
                k.MonatsmittelTemperatur[mi] = monatszahlT[mi] > 0
                    ? monatssummeT[mi] / monatszahlT[mi]
                    : double.NaN;

            // This must run after the monthly temperature means are filled in above, because it
            // ends by copying MonatsmittelTemperatur into the R_TEMPERATUR series. Called earlier,
            // it would copy an array of zeros.
            MonatsreihenRechnen(k, stunden, direktNormal, rohreihe);

            // Tage counts distinct calendar dates, so a 29 February present in the data adds one
            // day.
            k.Tage = tagSummeT.Count;
            // Gradtagzahl: Σ (Tinnen − T) über die Tage mit Tagesmittel
            // unter der Heizgrenze.
            for (int ti = 0; ti < tagSummeT.Count; ti++)
            {
                // tagZahlT is at least 1 for every day, because a day index is created only
                // together with its first hour, so this never divides by zero.
                double tag = tagSummeT[ti] / tagZahlT[ti];
                // A day mean of exactly 15 °C is not a heating day. A day mean of 8 °C counts one
                // heating day and adds 20 − 8 = 12 Kd.
                if (tag >= GRADTAG_HEIZGRENZE) continue;
                k.Heiztage++;
                k.GradtagzahlKdA += (GRADTAG_INNEN - tag);
            }
            return k;
        }

        /// <summary>
        /// Monatsreihen der Vorschau gemäß <see cref="KlimaReihenkatalog"/>:
        /// zuerst die gerechneten Reihen aus den Stunden, dann die Rohwert-Reihen
        /// aus der Rohreihe. Temperatur und Globalstrahlung werden, sofern
        /// vorhanden, durch die Startwerte ersetzt.
        /// </summary>
        private static void MonatsreihenRechnen(KlimaKennzahlen k, IReadOnlyList<TmyHourlyData> stunden,
            IReadOnlyList<TmyHourlyData> direktNormal, KlimaRohreihe rohreihe)
        {
            foreach (var reihe in KlimaReihenkatalog.Reihen)
            {
                // Raw-value series are handled in the second pass, from the raw hours.
                if (!reihe.InVorschau || reihe.IstRohwert) continue;

                // R_DIREKT_NORMAL hängt an der eigenen Reihe, wenn sie geliefert wurde.
                var reihestunden = reihe.Schluessel == "R_DIREKT_NORMAL"
                    && direktNormal != null
                        ? direktNormal
                        : stunden;
                var summe = new double[12];
                var zahl = new int[12];
                int benutzt = 0;
                foreach (var h in reihestunden)
                {
                    if (h == null) continue;
                    var wert = KlimaReihenkatalog.Stundenwert(h, reihe.Schluessel);
                    // Hours without a value, or with NaN, are skipped rather than counted as zero,
                    // so a month mean covers only the hours that delivered a value.
                    if (!wert.HasValue || double.IsNaN(wert.Value)) continue;
                    if (!DateTime.TryParseExact(h.TimeString ?? "", "yyyyMMdd:HHmm",
                        CultureInfo.InvariantCulture, DateTimeStyles.None, out var dt))
                        continue;
                    int mi = dt.Month - 1;
                    summe[mi] += wert.Value;
                    zahl[mi]++;
                    benutzt++;
                }

                // A series with no usable hour gets no entry in Monatsreihen or Reihenstunden.
                // Monatsreihe then falls back to a field or returns null.
                if (benutzt == 0) continue;
                k.Monatsreihen[reihe.Schluessel] = Monate(summe, zahl, reihe.Monatsregel);
                k.Reihenstunden[reihe.Schluessel] = benutzt;
            }

            // Rohtabellen-Reihen: Monate ohne gelieferten Stundenwert bleiben
            // leer; eine nicht gelieferte Reihe steht ohne Monatswert.
            if (rohreihe?.Stunden != null)
                foreach (var reihe in KlimaReihenkatalog.Reihen)
                {
                    if (!reihe.InVorschau || !reihe.IstRohwert) continue;

                    var summe = new double[12];
                    var zahl = new int[12];
                    int benutzt = 0;
                    foreach (var h in rohreihe.Stunden)
                    {
                        if (h == null) continue;
                        var wert = KlimaReihenkatalog.Rohstundenwert(h, reihe.Schluessel);
                        if (!wert.HasValue || double.IsNaN(wert.Value)) continue;
                        // The month comes from the hour number, not from a timestamp. A negative
                        // result skips the hour.
                        int mi = KlimaReihenkatalog.MonatVonStunde(h.Stunde);
                        if (mi < 0) continue;
                        summe[mi] += wert.Value;
                        zahl[mi]++;
                        benutzt++;
                    }

                    if (benutzt == 0) continue;
                    k.Monatsreihen[reihe.Schluessel] = Monate(summe, zahl, reihe.Monatsregel);
                    k.Reihenstunden[reihe.Schluessel] = benutzt;
                }

            // R_TEMPERATUR und R_GLOBAL aus den Startwerten.
            if (k.Monatsreihen.ContainsKey("R_TEMPERATUR"))
                k.Monatsreihen["R_TEMPERATUR"] = (double[])k.MonatsmittelTemperatur.Clone();
            // Like R_TEMPERATUR above, this is replaced only when the series already has an entry,
            // that is, when at least one hour delivered a value. A clone is stored, so edits to
            // the dictionary entry leave the fields untouched. Reihenstunden keeps the count from
            // the series pass.
            if (k.Monatsreihen.ContainsKey("R_GLOBAL"))
                k.Monatsreihen["R_GLOBAL"] = (double[])k.MonatssummeGlobalstrahlungKwhM2.Clone();
        }

        /// <summary>
        /// Monatsreihe nach der Monatsregel (Summe oder Mittel).
        ///
        /// Ein Monat ohne gelieferten Wert bleibt NaN — die Spalte bleibt leer
        /// statt auf null gestellt.
        /// </summary>
        private static double[] Monate(double[] summe, int[] zahl, KlimaMonatsregel regel)
        {
            var raster = new double[12];
            for (int mi = 0; mi < 12; mi++)
            {
                // An empty month is NaN under either rule. With the sum rule, 744 hours of 200
                // give 148800 / 1000 = 148.8. With the mean rule, the same hours give 200.
                if (zahl[mi] == 0)
                    raster[mi] = double.NaN;
                else if (regel == KlimaMonatsregel.Summe)
                    raster[mi] = summe[mi] / 1000.0;    // Summe in Tausendstel
                else
                    raster[mi] = summe[mi] / zahl[mi];  // Mittel je Einheit
            }
            return raster;
        }
    }

    // ---- KlimaParameterbestand — die Parameter je Übernahme --------------
    /// <summary>
    /// Ein Parameter der Übersicht mit seinem Stand. Jeder Parameter steht an
    /// seiner Stelle, auch wo die Quelle ihn nicht liefert.
    /// </summary>
    public sealed class KlimaParameterEintrag
    {
        public KlimaParameter Parameter;
        public KlimaParameterStand Stand;

        /// <summary>
        /// Der Parameter wird gespeichert.
        /// </summary>
        public bool Gespeichert;
    }

    public static class KlimaParameterbestand
    {
        /// <summary>
        /// Die Übersicht je Quelle: je Parameter der Nennstand der Quelle —
        /// und, wenn <paramref name="stunden"/> gegeben ist, ob der Parameter
        /// an den Stunden tatsächlich vorliegt.
        ///
        /// <paramref name="rohtabelle"/>: alle vorhandenen Parameter werden
        /// gespeichert, nicht nur die Rechenspalten.
        /// </summary>
        public static IReadOnlyList<KlimaParameterEintrag> Fuer(KlimaQuelle quelle,
            IReadOnlyList<TmyHourlyData> stunden = null, bool rohtabelle = false)
        {
            var r = new List<KlimaParameterEintrag>();
            // Every enum value gets exactly one entry, in declaration order, so the list length
            // does not depend on the source.
            foreach (KlimaParameter p in Enum.GetValues(typeof(KlimaParameter)))
            {
                // Only Gefuehrt can drop to Fehlt below. Gerechnet stays as it is. Without hours,
                // or with an empty list, the source's nominal state is kept.
                var stand = Nennstand(quelle, p);
                // Was an den Stunden tatsächlich vorliegt, zählt: fehlt ein
                // Parameter, den die Quelle liefert, steht an dessen Stelle Fehlt.
                if (stand == KlimaParameterStand.Gefuehrt && stunden != null
                    && stunden.Count > 0 && !WertVorhanden(p, stunden))
                    stand = KlimaParameterStand.Fehlt;

                // A missing parameter is never stored. Any other parameter is stored when it has a
                // calculation column or when the raw table is requested.
                bool gespeichert = stand != KlimaParameterStand.Fehlt
                    && (Rechenspalte(p) || rohtabelle);
                r.Add(new KlimaParameterEintrag { Parameter = p, Stand = stand, Gespeichert = gespeichert });
            }
            return r;
        }

        /// <summary>
        /// Die Parameter, die in der Tabelle der Berechnungen eine Spalte
        /// haben: Temperatur, Feuchte, Globalstrahlung, Direktnormal,
        /// Diffuslicht, Gegenstrahlung, Bedeckungsgrad.
        /// </summary>
        public static bool Rechenspalte(KlimaParameter p)
        {
            switch (p)
            {
                case KlimaParameter.Lufttemperatur:
                case KlimaParameter.Luftfeuchte:
                case KlimaParameter.Globalstrahlung:
                case KlimaParameter.DirektstrahlungNormal:
                case KlimaParameter.Diffusstrahlung:
                case KlimaParameter.Gegenstrahlung:
                case KlimaParameter.Bedeckungsgrad:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Der Stand, den die Quelle je Parameter einbringt. PVGIS liefert
        /// Direkthorizontal, Bedeckungsgrad, Wasserdampfgehalt, Ausstrahlung
        /// und Qualitätsstrahlung nicht; die EPW kennt alle diese außer dem
        /// Bedeckungsgrad nicht.
        /// </summary>
        public static KlimaParameterStand Nennstand(KlimaQuelle quelle, KlimaParameter p)
        {
            if (quelle == KlimaQuelle.Pvgis)
            {
                switch (p)
                {
                    case KlimaParameter.DirektstrahlungHorizontal:
                    case KlimaParameter.Bedeckungsgrad:
                    case KlimaParameter.Qualitaetsstrahlung:
                    case KlimaParameter.Wasserdampfgehalt:
                    case KlimaParameter.Ausstrahlung:
                        return KlimaParameterStand.Fehlt;
                    default:
                        return KlimaParameterStand.Gefuehrt;
                }
            }
            if (quelle == KlimaQuelle.EpwDatei)
            {
                if (p == KlimaParameter.DirektstrahlungHorizontal
                    || p == KlimaParameter.Qualitaetsstrahlung
                    || p == KlimaParameter.Wasserdampfgehalt
                    || p == KlimaParameter.Ausstrahlung)
                    return KlimaParameterStand.Fehlt;
                return KlimaParameterStand.Gefuehrt;
            }
            // Übrige Quellen: Globalstrahlung und Direktnormal werden gerechnet.
            if (p == KlimaParameter.Globalstrahlung ||
                p == KlimaParameter.DirektstrahlungNormal)
                return KlimaParameterStand.Gerechnet;
            // For these sources no parameter is Fehlt, including those PVGIS and EPW lack.
            return KlimaParameterStand.Gefuehrt;
        }

        public static string Name(KlimaParameter p)
        {
            switch (p)
            {
                case KlimaParameter.Lufttemperatur: return MyResource.Resource.KLIMA_PAR_LUFTTEMPERATUR;
                case KlimaParameter.Luftfeuchte: return MyResource.Resource.KLIMA_PAR_LUFTFEUCHTE;
                case KlimaParameter.Globalstrahlung: return MyResource.Resource.KLIMA_PAR_GLOBALSTRAHLUNG;
                case KlimaParameter.DirektstrahlungNormal: return MyResource.Resource.KLIMA_PAR_DIREKTSTRAHLUNGNORMAL;
                case KlimaParameter.DirektstrahlungHorizontal: return MyResource.Resource.KLIMA_PAR_DIREKTSTRAHLUNGHORIZONTAL;
                case KlimaParameter.Diffusstrahlung: return MyResource.Resource.KLIMA_PAR_DIFFUSSTRAHLUNG;
                case KlimaParameter.Gegenstrahlung: return MyResource.Resource.KLIMA_PAR_GEGENSTRAHLUNG;
                case KlimaParameter.Bedeckungsgrad: return MyResource.Resource.KLIMA_PAR_BEDECKUNGSGRAD;
                case KlimaParameter.Luftdruck: return MyResource.Resource.KLIMA_PAR_LUFTDRUCK;
                case KlimaParameter.Windgeschwindigkeit: return MyResource.Resource.KLIMA_PAR_WINDGESCHWINDIGKEIT;
                case KlimaParameter.Windrichtung: return MyResource.Resource.KLIMA_PAR_WINDRICHTUNG;
                case KlimaParameter.Wasserdampfgehalt: return MyResource.Resource.KLIMA_PAR_WASSERDAMPFGEHALT;
                case KlimaParameter.Ausstrahlung: return MyResource.Resource.KLIMA_PAR_AUSSTRAHLUNG;
                // Any value not listed above, including an undefined one, gets the
                // Qualitaetsstrahlung name.
                default: return MyResource.Resource.KLIMA_PAR_QUALITAETSTRAHLUNG;
            }
        }

        /// <summary>
        /// Steht der Parameter an den Stunden: Feuchte, Gegenstrahlung und
        /// Bedeckungsgrad sind nullfähig und werden geprüft; alle übrigen
        /// gelten als vorhanden.
        /// </summary>
        private static bool WertVorhanden(KlimaParameter p, IReadOnlyList<TmyHourlyData> stunden)
        {
            Func<TmyHourlyData, double?> wert;
            switch (p)
            {
                case KlimaParameter.Luftfeuchte:     wert = s => s.Humidity; break;
                case KlimaParameter.Gegenstrahlung:  wert = s => s.Gegenstrahlung; break;
                case KlimaParameter.Bedeckungsgrad:  wert = s => s.Bedeckungsgrad; break;
                default: return true;
            }
            foreach (var s in stunden)
                if (s != null && wert(s).HasValue) return true;
            // This is reached only when no hour carries a value, so a list whose hours are all
            // null or valueless counts as missing.
            return false;
        }
    }

    // ---- Festwerte und Kennzahlen der Vorschau ----------------------------
    /// <summary>
    /// Bezugspunkt/Standort-Hinweis für die Klimaportal-Vorschau.
    /// </summary>
    public sealed class KlimaBezugspunkt
    {
        public KlimaBezugspunktArt Art;
        public string Name = "";
        public double? Latitude;
        public double? Longitude;
        public double? HoeheM;
        public double? EntfernungKm;
    }

    /// <summary>
    /// Standort der Tabelle; <see cref="AusGeokodierung"/> zeigt, ob er aus
    /// dem Geokodieren einer Adresse stammt.
    /// </summary>
    public sealed class KlimaStandort
    {
        public double Latitude;
        public double Longitude;
        public double? HoeheM;
        public bool AusGeokodierung;
        public string Anzeigename = "";
    }

    /// <summary>
    /// Festwerte der Vorschau-Tabelle.
    /// </summary>
    public static class KlimaVorschauFestwerte
    {
        /// <summary>
        /// Hinweisgrenzen für Bezugspunkte, die von Ort oder Höhe des
        /// Standorts abweichen.
        /// </summary>
        public const double HINWEIS_ENTFERNUNG_KM = 50;
        public const double HINWEIS_HOEHE_M = 200;

        /// <summary>
        /// Meldet, dass die gelieferten Werte von Ort oder Höhe abweichen:
        /// bei einer Entfernung oder einem Höhenunterschied ab der Hinweisgrenze
        /// ist der Bezugspunkt nicht als ortstypisch zu werten.
        /// </summary>
        public static bool NichtOrtstypisch(double? entfernungKm, double? hoehenunterschiedM)
        {
            // Both limits are inclusive. A distance of 50 km, or a height difference of 200 m
            // above or below, is flagged, while 49.9 km is not. A missing value never triggers the
            // flag.
            if (entfernungKm.HasValue && entfernungKm.Value >= HINWEIS_ENTFERNUNG_KM) return true;
            if (hoehenunterschiedM.HasValue && Math.Abs(hoehenunterschiedM.Value) >= HINWEIS_HOEHE_M) return true;
            return false;
        }

        /// <summary>
        /// Höhe in Metern aus einem Freitext lesen: die erste Zahl im Text,
        /// Komma als Dezimaltrennzeichen zugelassen. Nichts lesbar: null.
        /// </summary>
        public static double? HoeheAusText(string text)
        {
            // Only the first number counts, so "von 300 bis 500 m" gives 300 and "412,5 m" gives
            // 412.5. A minus sign counts only directly before the digits. Null text gives null.
            var m = ZAHL.Match(text ?? "");
            if (!m.Success) return null;
            return double.TryParse(m.Value.Replace(',', '.'),
                NumberStyles.Float, CultureInfo.InvariantCulture, out var hoehe)
                    ? (double?)hoehe : null;
        }
        private static readonly Regex ZAHL = new Regex(@"-?\d+(?:[.,]\d+)?",
            RegexOptions.Compiled | RegexOptions.CultureInvariant);
    }

    /// <summary>
    /// Optionen einer Messreihe.
    /// </summary>
    internal sealed record Messreihenoptionen
    {
        public string Bezeichnung { get; init; } = "";
        public string Quelle { get; init; } = "";
        public ZapfMessgroesse? Groesse { get; init; }
        public double LueckenanteilHoechstens { get; init; } = 0.05;
        public SpeicherEngine.IntervallKonvention Zeitstempel { get; init; }
    }
}
