using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die mechanische Kältemaschinenkopplung: je Kühlstunde wird eine Maschine gleichzeitig als
    /// Kältebereitsteller und mit Heißgaskopplung als Wärmebereitsteller geführt.
    ///
    /// <para>Luftgekühlte Maschinen und die wärmegeführte Schnittmenge werden nicht gekoppelt. Die Kapazität
    /// und der Nutzungsgrad stammen aus dem Kennlinienpunkt am Kondensatoreintritt; Laststufen, Takt und
    /// Leistungsaufnahme liefert die Maschine für die gekoppelte Kälte.</para>
    ///
    /// <para><b>Der Einzeltakt:</b> die Kälte, die die Kopplung nicht deckt, deckt dieselbe Maschine im
    /// restlichen Zeitanteil der Stunde allein an der Rückkühltemperatur. Was auch sie nicht deckt, bleibt
    /// als Restkälte ausgewiesen.</para>
    /// </summary>
    public sealed class KaelteWaermeKopplung : IKopplungsgeraet
    {
        /// <summary>Begründung, wenn das Maß leer durchging: kein Kältebedarf, kein Wärmebedarf.</summary>
        public const string GRUND_KEIN_BEDARF = "KEIN_BEDARF";
        /// <summary>Begründung bei nicht darstellbarem Hub.</summary>
        public const string GRUND_HUB = "HUB";
        /// <summary>Begründung, wenn die Kennlinie die Vorlauftemperatur nicht trägt.</summary>
        public const string GRUND_GRENZE = "GRENZE";
        /// <summary>Begründung bei Luftkondensator: das Gerät nutzt nur Kompressionswärme.</summary>
        public const string GRUND_LUFTGERAET = "LUFTGERAET";
        /// <summary>Begründung bei wärmegeführtem Lastmaß: der Wärmeüberschuss wird nicht nachgewiesen.</summary>
        public const string GRUND_FUEHRUNG = "FUEHRUNG";
        /// <summary>Begründung bei Sperre von Kopplung.</summary>
        public const string GRUND_SPERRE = "SPERRE";
        /// <summary>Kennung der geführten Schnittmenge.</summary>
        public const string FUEHRUNG_SCHNITTMENGE = "SCHNITTMENGE";
        /// <summary>Kennung der kältegeführten Schnittmenge.</summary>
        public const string FUEHRUNG_KAELTE = "KAELTE";
        /// <summary>Kennung der wärmegeführten Schnittmenge.</summary>
        public const string FUEHRUNG_WAERME = "WAERME";

        /// <summary>Die gekoppelte Kältemaschine.</summary>
        public Kaeltemaschine Maschine { get; }
        /// <summary>Geführte Schnittmenge.</summary>
        public KopplungsFuehrung Fuehrung { get; }
        /// <summary>Höchster Kondensatorvorlauf in °C (NaN = Grenze aus der Kennlinie).</summary>
        public double KondensatorVorlaufMaxC { get; }
        /// <summary>Innere Temperaturdifferenz am Kondensator in K.</summary>
        public double GraedigkeitK { get; }

        /// <summary>Konstruktor.</summary>
        public KaelteWaermeKopplung(Kaeltemaschine maschine, KopplungsFuehrung fuehrung,
            double? kondVorlaufMaxC, double? graedigkeitK)
        {
            Maschine = maschine ?? throw new ArgumentNullException(nameof(maschine));
            Fuehrung = fuehrung;
            // NaN and a missing value both mean that the limit comes from the curve; any other
            // value, including infinities, is kept as given.
            KondensatorVorlaufMaxC = kondVorlaufMaxC is { } kvx && !double.IsNaN(kvx)
                ? kvx : double.NaN;
            // A missing or negative approach falls back to 3 K; zero is allowed and puts the
            // condenser exactly at the heating supply temperature.
            GraedigkeitK = graedigkeitK is { } g && g >= 0d ? g : 3d;
        }

        /// <summary>Liest die Führung aus der Tabelle.</summary>
        /// <param name="wert">Inhalt.</param>
        /// <param name="unbekannt">Wahr, wenn der Inhalt fremd war.</param>
        public static KopplungsFuehrung FuehrungLesen(string wert, out bool unbekannt)
        {
            unbekannt = false;
            // Blank input and the plain identifiers are compared after trimming and upper-casing,
            // so " kaelte " reads as cold-led.
            string k = string.IsNullOrWhiteSpace(wert) ? "" : wert.Trim().ToUpperInvariant();
            switch (k)
            {
                case "":
                case FUEHRUNG_SCHNITTMENGE:
                    return KopplungsFuehrung.Schnittmenge;
                case FUEHRUNG_KAELTE:
                case "KAELTEGEFUEHRT":
                    return KopplungsFuehrung.Kaeltegefuehrt;
                case FUEHRUNG_WAERME:
                case "WAERMEGEFUEHRT":
                    return KopplungsFuehrung.Waermegefuehrt;
                // Unknown text falls back to the intersection mode, the same mode as empty input,
                // and only the out flag tells the two apart.
                default:
                    unbekannt = true;
                    return KopplungsFuehrung.Schnittmenge;
            }
        }

        /// <summary>
        /// Teilt die Lastmaße der Stunde auf die Kopplung auf. Rein, austestbar:
        /// <para>• kältegeführt: die Kapazität deckt zuerst den Kältebedarf; die Wärme folgt mit und wird bis
        ///   zum Wärmebedarf genutzt, der Rest ist Überschusswärme,
        /// • wärmegeführt: die Kapazität deckt zuerst den Wärmebedarf; Kälte über den Kältebedarf hinaus ist
        ///   Überschusskälte,
        /// • Schnittmenge: beide Bedarfe werden am geringeren untereinander gekürzt.</para>
        /// </summary>
        /// <returns>Kälte, Abwärme, Strom, Überschüsse und die Grenzkennung; leer, wenn die Stunde leerging.</returns>
        public static Kopplungsaufteilung Aufteilen(KopplungsFuehrung fuehrung,
            double kaeltebedarfKwh, double waermebedarfKwh, double eer, double kapazitaetKaelteKw)
        {
            double kB = Positiv(kaeltebedarfKwh);
            double wB = Positiv(waermebedarfKwh);
            double q = Positiv(kapazitaetKaelteKw);
            // A non-positive or NaN EER or capacity yields the default split with every quantity
            // at zero, so callers never divide by zero here.
            if (!(eer > 0d) || !(q > 0d)) return default;
            // This is the cold share of the heat, EER/(EER+1). Example: with EER 3, 4 kWh of heat
            // carry 3 kWh of cold and 1 kWh of power.
            double stromanteil = eer / (eer + 1d);

            switch (fuehrung)
            {
                case KopplungsFuehrung.Kaeltegefuehrt:
                {
                    // Cold-led: with 100 kWh of cold demand, a capacity of 80 and EER 4, the split
                    // gives 80 kWh cold, 20 kWh power and 100 kWh heat; heat beyond the heat
                    // demand becomes surplus.
                    double kaelte = Math.Min(kB, q);
                    double strom = kaelte / eer;
                    double waerme = kaelte + strom;
                    double waermeGenutzt = Math.Min(waerme, wB);
                    return new Kopplungsaufteilung
                    {
                        KaelteErzeugtKwh = kaelte, KaelteGenutztKwh = kaelte,
                        WaermeErzeugtKwh = waerme, WaermeGenutztKwh = waermeGenutzt,
                        StromKwh = strom, UeberschussWaermeKwh = waerme - waermeGenutzt,
                        AnGrenze = Rechenrand.SchwelleErreicht(kB, q),
                    };
                }
                case KopplungsFuehrung.Waermegefuehrt:
                {
                    // The heat ceiling is the heat the full capacity produces, q·(1+1/EER).
                    double waerme = Math.Min(wB, q + q / eer);
                    double kaelte = waerme * stromanteil;
                    double genutzt = Math.Min(kaelte, kB);
                    return new Kopplungsaufteilung
                    {
                        KaelteErzeugtKwh = kaelte, KaelteGenutztKwh = genutzt,
                        WaermeErzeugtKwh = waerme, WaermeGenutztKwh = waerme,
                        StromKwh = waerme - kaelte, UeberschussKaelteKwh = kaelte - genutzt,
                        AnGrenze = Rechenrand.SchwelleErreicht(wB, q + q / eer),
                    };
                }
                default:
                {
                    // Intersection: the cold that the whole heat demand would carry is cut to cold
                    // demand and capacity. Only an uncut value keeps wB as heat; otherwise heat is
                    // rebuilt from the cut cold.
                    double kaelte = wB * stromanteil;
                    double genutzt = Math.Min(kB, Math.Min(kaelte, q));
                    // Example: wB 100, EER 4 gives 80 kWh of cold. With kB 50 the split uses 50
                    // kWh, and heat is 50 + 12.5 = 62.5 kWh.
                    double waerme = kaelte <= kB && kaelte <= q ? wB : genutzt + genutzt / eer;
                    return new Kopplungsaufteilung
                    {
                        KaelteErzeugtKwh = genutzt, KaelteGenutztKwh = genutzt,
                        WaermeErzeugtKwh = waerme, WaermeGenutztKwh = waerme,
                        StromKwh = waerme - genutzt,
                        AnGrenze = Rechenrand.SchwelleErreicht(Math.Min(kB, kaelte), q),
                    };
                }
            }
        }

        /// <summary>Eine Kühlstunde der Kopplung.</summary>
        public KopplungsStunde Stunde(in KopplungsEingabe e)
        {
            double kB = Positiv(e.KaeltebedarfKwh);
            double wB = Positiv(e.WaermebedarfKwh);
            double tVerd = e.KaltwasserVorlaufC;
            double tKond = e.WaermeVorlaufC + GraedigkeitK;
            double hub = tKond - tVerd;
            double tEin = KondensatoreintrittC(e.WaermeVorlaufC, e.WaermeRuecklaufC);

            var p = new KaeltemaschinenRandpunkt();
            // Pruefen fills p only when every check passes; on an early return p stays default, so
            // its LeistungKw and kapazitaet are zero.
            string grund = Pruefen(kB, wB, tVerd, tKond, tEin, ref p);

            // A unit count of zero or less still counts as one unit.
            int n = Math.Max(1, Maschine.Anzahl);
            double kapazitaet = p.LeistungKw * n;

            double kaeNutz = 0d, waeNutz = 0d, strNutz = 0d, uWae = 0d, hilfsUe = 0d;
            int starts = 0, laufend = 0;
            bool takt = false, grenze = false, korrigiert = false;
            double mehr = 0d, last = 0d;

            if (grund == null)
            {
                Kopplungsaufteilung a = Aufteilen(Fuehrung, kB, wB, p.Eer, kapazitaet);
                grenze = a.AnGrenze;

                KaeltemaschinenStunde ges = Maschine.KopplungsstundeBei(a.KaelteErzeugtKwh, tVerd, tEin);

                // The split only asks for cold; the machine's own stage, cycling and part-load
                // model decides what it can actually deliver, and a zero answer closes the
                // coupling for this hour.
                if (!(ges.KaelteKwh > 0d) || !(ges.VerdichterKwh > 0d))
                {
                    // Die Maschine trägt die gekoppelte Stunde nicht.
                    grund = GRUND_GRENZE;
                }
                else
                {
                    kaeNutz = ges.KaelteKwh;
                    strNutz = ges.VerdichterKwh;
                    takt = ges.Takt;
                    mehr = ges.MehrstromKwh;
                    starts = ges.Starts;
                    last = ges.Lastgrad;
                    laufend = ges.Laufend;

                    double nutz = kaeNutz + strNutz;
                    if (Fuehrung == KopplungsFuehrung.Kaeltegefuehrt)
                    {
                        /* Kältegeführt: die Wärme wird bis zum Bedarf genutzt, der Rest ist Überschuss.
                         * Der Hilfsstrom wird dem Überschuss anteilig zugeschlagen. */
                        waeNutz = Math.Min(nutz, wB);
                        uWae = nutz - waeNutz;
                        // The auxiliary power falls on the surplus in the ratio surplus heat to
                        // total heat.
                        if (uWae > 0d) hilfsUe = ges.HilfsstromKwh * uWae / nutz;
                    }
                    else
                    {
                        // Schnittmenge: übersteigt die Wärme den Bedarf, werden Kälte und Strom im Verhältnis
                        // der Stunde auf den Wärmebedarf gekürzt; der Mehrstrom folgt der Kälte.
                        if (!Rechenrand.SchwelleErreicht(wB, nutz))
                        {
                            double r = kaeNutz / strNutz;
                            double kaeOhneKorr = kaeNutz;
                            kaeNutz = wB * r / (r + 1d);
                            strNutz = wB - kaeNutz;
                            // The extra power is scaled by the same factor as the cold.
                            mehr *= kaeNutz / kaeOhneKorr;
                            korrigiert = true;
                        }
                        waeNutz = kaeNutz + strNutz;
                    }
                }
            }

            // Zeitanteil der Kopplung an der Stunde; den Rest der Stunde kann die Maschine einzeln laufen.
            double zKopplung = grund == null && kapazitaet > 0d ? Math.Min(1d, kaeNutz / kapazitaet) : 0d;

            if (grund != null)
            {
                // A failure found after the split (GRENZE) must clear any values that were already
                // taken from the machine.
                kaeNutz = 0d;
                strNutz = 0d;
                waeNutz = 0d;
                uWae = 0d;
                hilfsUe = 0d;
                mehr = 0d;
                takt = false;
                starts = 0;
                last = 0d;
                laufend = 0;
            }

            // Noch offene Kälte für den Einzeltakt an der Rückkühltemperatur.
            double resk = Rest(kB - kaeNutz);
            double kaeEinzel = 0d;
            double strEinzel = 0d;
            double zEinzel = 0d;

            // The single-mode run needs a finite recooling temperature and some part of the hour
            // still free.
            if (resk > 0d && !double.IsNaN(e.RueckkuehlC) && !double.IsInfinity(e.RueckkuehlC) && 1d - zKopplung > 0d)
            {
                double pVorlauf = Maschine.KaltwasserAmVorlauf(tVerd);
                double einzelHub2 = Maschine.PunktBei(e.RueckkuehlC, pVorlauf).LeistungKw * n;
                if (einzelHub2 > 0d)
                {
                    // Single mode is capped by the capacity at the recooling temperature over the
                    // free part of the hour.
                    double zielk = Math.Min(resk, (1d - zKopplung) * einzelHub2);
                    KaeltemaschinenStunde ester = Maschine.VerdichterstundeBei(zielk, pVorlauf, e.RueckkuehlC);
                    kaeEinzel = ester.KaelteKwh; strEinzel = ester.StromKwh;
                    // The single-mode time share never exceeds the part the coupling leaves free.
                    zEinzel = Math.Min(1d - zKopplung, kaeEinzel / einzelHub2);
                }
            }

            // Der Strom wird im Verhältnis der genutzten Wärme zu Wärme und Kälte auf die Wärme umgelegt.
            double summe = waeNutz + kaeNutz;
            // Example: 20 kWh of power, 100 kWh of heat and 80 kWh of cold put 20·100/180 ≈ 11.1
            // kWh of the power on the heat.
            double strAnteilWae = summe > 0d ? strNutz * waeNutz / summe : 0d;

            return new KopplungsStunde
            {
                KaelteGekoppeltKwh = kaeNutz,
                WaermeGenutztKwh = waeNutz,
                StromGekoppeltKwh = strNutz,
                WaermeverlustKwh = 0d,
                UeberschussWaermeKwh = uWae,
                UeberschussKaelteKwh = 0d,
                HilfsstromUeberschussKwh = hilfsUe,
                StromAnteilWaermeKwh = strAnteilWae,
                StromAnteilKaelteKwh = strNutz - strAnteilWae,
                KaelteEinzelKwh = kaeEinzel, StromEinzelKwh = strEinzel,
                RestkaelteKwh = Rest(resk - kaeEinzel), RestwaermeKwh = Rest(wB - waeNutz),
                ZeitanteilKopplung = zKopplung, ZeitanteilEinzel = zEinzel,
                KapazitaetKw = kapazitaet,
                Eer = strNutz > 0d ? kaeNutz / strNutz : 0d,
                KondensatorC = tKond, KondensatorEintrittC = tEin, HubK = hub,
                Grund = grund, Randwert = p.Randwert, Extrapoliert = p.Extrapoliert,
                Takt = takt, MehrstromKwh = mehr, Starts = starts, Lastgrad = last, Laufend = laufend,
                AnGrenze = grund == null & grenze, Korrigiert = korrigiert,
            };
        }

        /// <summary>Prüft die Bedingungen; liefert den Leergrund oder <c>null</c>.</summary>
        private string Pruefen(double kBed, double wBed, double tVerd, double tKond, double tEin,
            ref KaeltemaschinenRandpunkt p)
        {
            // Air-cooled machines only yield compression heat and are never coupled.
            if (Maschine.Rueckkuehlart == "LUFT") return GRUND_LUFTGERAET;
            if (Fuehrung == KopplungsFuehrung.Waermegefuehrt) return GRUND_FUEHRUNG;
            // Both demands must be above 1e-9 kWh; otherwise the hour is empty.
            if (!(kBed > 1e-9) || !(wBed > 1e-9)) return GRUND_KEIN_BEDARF;
            if (double.IsNaN(tVerd) || double.IsInfinity(tVerd)
                || double.IsNaN(tKond) || double.IsInfinity(tKond)) return GRUND_HUB;
            // Equal temperatures are also rejected, because the lift must be positive.
            if (!(tKond > tVerd)) return GRUND_HUB;
            if (!double.IsNaN(Maschine.KaltwasserVorlaufMinC)
                && !Rechenrand.SchwelleErreicht(tVerd, Maschine.KaltwasserVorlaufMinC)) return GRUND_HUB;

            KaeltemaschinenKennlinie k = Maschine.Kennlinie;
            if (k is null || k.Leer) return GRUND_GRENZE;
            if (!double.IsNaN(KondensatorVorlaufMaxC) && !Rechenrand.SchwelleErreicht(KondensatorVorlaufMaxC, tKond))
                return GRUND_HUB;

            /* Ohne festen Kondensatorvorlauf begrenzt die Rückkühlgrenze der Kennlinie den Kondensatoreintritt,
             * bei wirksamem Gütegrad 10 K höher. */
            double maxC = k.RueckkuehlMax + (Maschine.GuetegradWirksam ? 10d : 0d);
            // The 10 K allowance applies only when no fixed maximum supply is set.
            if (double.IsNaN(KondensatorVorlaufMaxC) && !Rechenrand.SchwelleErreicht(maxC, tEin)) return GRUND_HUB;

            // The curve point uses the condenser inlet, not the condenser temperature, as the
            // recooling side.
            p = Maschine.PunktBei(tEin, tVerd);
            if (!(p.LeistungKw > 0d) || !(p.Eer > 0d)) return GRUND_GRENZE;
            return null;
        }

        /// <summary>
        /// Ermittelt den <b>maßgeblichen Kondensatoreintritt</b>: den Rücklauf, mindestens aber
        /// Vorlauf − 5 K, zuzüglich der Grädigkeit.
        /// </summary>
        internal double KondensatoreintrittC(double vorlaufC, double ruecklaufC)
        {
            // Ohne bekannten Rücklauf gilt Vorlauf − 5 K; ein höherer Rücklauf ersetzt diesen Wert.
            double raster = vorlaufC - 5d;
            // Example: supply 45 °C, return 38 °C and an approach of 3 K give 43 °C; with a return
            // of 42 °C the result is 45 °C.
            if (!double.IsNaN(ruecklaufC) && !double.IsInfinity(ruecklaufC) && ruecklaufC > raster) raster = ruecklaufC;
            return raster + GraedigkeitK;
        }

        /// <summary>Nimmt nur echte, endliche Lastmaße auf.</summary>
        private static double Positiv(double x) => !(x > 0d) || double.IsInfinity(x) ? 0d : x;

        /// <summary>Setzt rechnerische Reste bis 1e-9 auf null.</summary>
        private static double Rest(double x) => !(x > 1e-9) ? 0d : x;

        /// <summary>Implementiert <see cref="IKopplungsgeraet.Stunde"/> gegen die reine Gerätelogik.</summary>
        KopplungsStunde IKopplungsgeraet.Stunde(in KopplungsEingabe e) => Stunde(in e);
    }
}
