using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Das Ladeprofil eines Stromverbrauchers (Fahrzeuggruppe): Kopfwerte, Standzeiten der Woche
    /// und Leistungsgrenzen, dazu die Monatswerte des Kopfs. Ladestände in Prozent der Kapazität.
    /// </summary>
    public sealed class LadeprofilModel
    {
        public int Id { get; set; }
        public int IdStromverbraucher { get; set; }
        public int Anzahl { get; set; }
        public double Kapazitaet_kWh { get; set; }
        public double Ladeleistung_Max_kW { get; set; }
        public double Ladeleistung_Min_kW { get; set; }
        public double Wirkungsgrad { get; set; }
        public double Verbrauch_kWh_100km { get; set; }
        public double? Leistungsgrenze_kW { get; set; }
        public double Ladestand_Reserve { get; set; }
        public double Ladestand_Sofort { get; set; }
        public double Ladestand_Ziel { get; set; }
        public double Ladestand_Max { get; set; }
        public Lademodus Lademodus { get; set; }
        public double Prognose_Abschlag { get; set; }
        public double Sicherheitszeit_h { get; set; }
        public bool Quelle_BHKW { get; set; }
        public bool Quelle_PV { get; set; }
        public bool Speicher_Erlaubt { get; set; }
        public int Rang { get; set; }
        public List<LadestandzeitModel> Standzeiten { get; set; } = new List<LadestandzeitModel>();
        public List<LadeleistungsgrenzeModel> Leistungsgrenzen { get; set; } = new List<LadeleistungsgrenzeModel>();
        /// <summary>Zwölf Monatswerte des Kopfs; <c>null</c>, wenn keiner gefüllt ist.</summary>
        public double[] Monatswerte { get; set; }

        /// <summary>Eine tiefe Kopie: Standzeiten, Leistungsgrenzen und Monatswerte eigen.</summary>
        public LadeprofilModel Kopie()
        {
            var k = (LadeprofilModel)MemberwiseClone();
            k.Standzeiten = (Standzeiten ?? new List<LadestandzeitModel>()).Select(s => s?.Kopie()).ToList();
            k.Leistungsgrenzen = (Leistungsgrenzen ?? new List<LadeleistungsgrenzeModel>()).Select(g => g?.Kopie()).ToList();
            k.Monatswerte = (double[])Monatswerte?.Clone();
            return k;
        }

        /// <summary>
        /// Die Ladegruppe der Rechnung. Ohne Angabe gelten die Quellen des Profils; Standzeiten
        /// und Leistungsgrenzen außerhalb des Rasters entfallen.
        /// </summary>
        public Ladegruppe ZuLadegruppe(string bezeichner, int id = 0, bool? quellePv = null, bool? quelleBhkw = null)
        {
            return new Ladegruppe
            {
                Bezeichner = bezeichner ?? "",
                Id = id,
                Anzahl = Anzahl,
                KapazitaetKwh = Kapazitaet_kWh,
                LeistungMaxKw = Ladeleistung_Max_kW,
                LeistungMinKw = Ladeleistung_Min_kW,
                Wirkungsgrad = Wirkungsgrad,
                VerbrauchKwhJe100Km = Verbrauch_kWh_100km,
                LeistungsgrenzeKw = Leistungsgrenze_kW,
                ReserveProzent = Ladestand_Reserve,
                SofortProzent = Ladestand_Sofort,
                ZielProzent = Ladestand_Ziel,
                HoechstProzent = Ladestand_Max,
                Modus = Lademodus,
                PrognoseAbschlag = Prognose_Abschlag,
                SicherheitszeitH = Sicherheitszeit_h,
                QuellePv = quellePv ?? Quelle_PV,
                QuelleBhkw = quelleBhkw ?? Quelle_BHKW,
                SpeicherErlaubt = Speicher_Erlaubt,
                Rang = Rang,
                Standzeiten = (Standzeiten ?? new List<LadestandzeitModel>())
                    .Where(s => s != null && s.ImRaster).Select(s => s.ZuStandzeit()).ToList(),
                Leistungsgrenzen = (Leistungsgrenzen ?? new List<LadeleistungsgrenzeModel>())
                    .Where(g => g != null && g.ImRaster).Select(g => g.ZuFenster()).ToList(),
                Monatsgewichte = Monatswerte is { Length: 12 } ? Monatswerte.ToList() : null,
            };
        }
    }

    /// <summary>Eine Standzeit der Woche: Ankunft und Abfahrt (Tag 1 = Montag … 7, wie gespeichert; Minute des Tages) und die Fahrstrecke davor.</summary>
    public sealed class LadestandzeitModel
    {
        public int Id { get; set; }
        public int Rang { get; set; }
        public int Ankunft_Tag { get; set; }
        public int Ankunft_Minute { get; set; }
        public int Abfahrt_Tag { get; set; }
        public int Abfahrt_Minute { get; set; }
        public double Fahrstrecke_km { get; set; }

        /// <summary>Tage 1 … 7, Minuten im Tag und auf der Viertelstunde.</summary>
        public bool ImRaster =>
            Tag(Ankunft_Tag) && Tag(Abfahrt_Tag) && Viertel(Ankunft_Minute) && Viertel(Abfahrt_Minute);

        /// <summary>Die Standzeit im Viertelstundenraster (deren Tage beginnen bei Montag = 0).</summary>
        public Standzeit ZuStandzeit() =>
            new Standzeit(Ankunft_Tag - 1, Ankunft_Minute / 15, Abfahrt_Tag - 1, Abfahrt_Minute / 15, Fahrstrecke_km);

        internal LadestandzeitModel Kopie() => (LadestandzeitModel)MemberwiseClone();

        private static bool Tag(int t) => t >= 1 && t <= 7;
        private static bool Viertel(int m) => m >= 0 && m < 24 * 60 && m % 15 == 0;
    }

    /// <summary>Ein Fenster der Ladeleistungsgrenze: Tage (Montag = 1 … 7, wie gespeichert) und Stunden von/bis und die Grenze in kW.</summary>
    public sealed class LadeleistungsgrenzeModel
    {
        public int Id { get; set; }
        public int Rang { get; set; }
        public int Tag_Von { get; set; }
        public int Tag_Bis { get; set; }
        public int Stunde_Von { get; set; }
        public int Stunde_Bis { get; set; }
        public double Grenze_kW { get; set; }

        /// <summary>Ob das Fenster gültig im Raster liegt (siehe <see cref="Leistungsgrenzfenster.Gueltig"/>).</summary>
        public bool ImRaster => ZuFenster().Gueltig;

        /// <summary>Das Fenster der Rechnung (dessen Tage beginnen bei Montag = 0).</summary>
        public Leistungsgrenzfenster ZuFenster() => new Leistungsgrenzfenster(Tag_Von - 1, Tag_Bis - 1, Stunde_Von, Stunde_Bis, Grenze_kW);

        internal LadeleistungsgrenzeModel Kopie() => (LadeleistungsgrenzeModel)MemberwiseClone();
    }
}
