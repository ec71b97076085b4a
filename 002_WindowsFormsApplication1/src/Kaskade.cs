using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die nach Kanälen getrennte 8760-Werte-Zeitreihe: je Kanal eine Zeile, je Jahresstunde ein Wert.
    /// Leistungen werden über Buchen in Kanal und Stunde geschrieben und über Zeile, Jahressumme,
    /// AlsFloat und Deckung gelesen.
    /// </summary>
    public class Kanalganglinie
    {
        /// <summary>
        /// One row per channel (0 to 3) and one value per hour of a 365-day year (365 × 24 = 8760).
        /// The arrays are created once and never replaced, so row references handed out by Zeile
        /// stay valid.
        /// </summary>
        private readonly double[][] _werte;

        public Kanalganglinie()
        {
            _werte = new double[4][];
            for (int k = 0; k < 4; k++)
                _werte[k] = new double[8760];
        }

        /// <summary>Die Stundenzeile eines Kanals (Referenz). Null bei einem unbekannten Kanal.</summary>
        public double[] Zeile(int kanal)
        {
            // Returns the live row, so writes through it change the series. Callers that need a
            // detached copy use AlsFloat.
            return (kanal >= 0 && kanal < 4) ? _werte[kanal] : null;
        }

        /// <summary>
        /// Bucht Watt*Stunde in Kanal + Stunde hinein. Null-Mengen, unbekannte Kanäle und Stunden
        /// außerhalb des Jahres werden ignoriert.
        /// </summary>
        public void Buchen(int kanal, int stunde, double menge)
        {
            // Bookings add to the hour rather than overwrite it, so several plants booking the
            // same channel and hour are summed. For example, 300 Wh plus 200 Wh gives 500 Wh.
            if (menge == 0.0) return;
            if (kanal < 0 || kanal >= 4) return;
            if (stunde < 0 || stunde >= 8760) return;
            _werte[kanal][stunde] += menge;
        }

        /// <summary>Die Ganglinie für einen neuen Lauf auf Null legen — alle Kanäle.</summary>
        public void Nullen()
        {
            // Clears the contents instead of allocating new rows, so rows already fetched with
            // Zeile see the zeros.
            for (int k = 0; k < 4; k++)
                System.Array.Clear(_werte[k], 0, 8760);
        }

        /// <summary>Inhalt einer anderen Ganglinie in diese Ganglinie kopieren (Länge 8760).</summary>
        public void Uebernehmen(Kanalganglinie quelle)
        {
            // A null source leaves this series unchanged.
            if (quelle == null) return;
            for (int k = 0; k < 4; k++)
                System.Array.Copy(quelle._werte[k], _werte[k], 8760);
        }

        /// <summary>Jahressumme (Wh) eines Kanals.</summary>
        public double Jahressumme(int kanal)
        {
            double[] z = Zeile(kanal);
            // An unknown channel counts as 0 rather than failing. For example, a constant 1000 W
            // over all hours gives 8,760,000 Wh.
            if (z == null) return 0.0;
            double summe = 0.0;
            for (int i = 0; i < z.Length; i++)
                summe += z[i];
            return summe;
        }

        /// <summary>Kopie der Stundenzeile eines Kanals als double[8760]; bei unbekanntem Kanal nur Nullen.</summary>
        public double[] AlsFloat(int kanal)
        {
            double[] erg = new double[8760];
            double[] z = Zeile(kanal);
            // The result is always a new array of 8760 values, so changing it never touches the
            // series.
            if (z == null) return erg;
            for (int i = 0; i < 8760; i++) erg[i] = z[i];
            return erg;
        }

        /// <summary>
        /// Deckung eines Kanals durch eine Menge von Ganglinien (Stunde für Stunde aufsummiert).
        /// </summary>
        public static double[] Deckung(int kanal, params Kanalganglinie[] teile)
        {
            double[] erg = new double[8760];
            // A null array of parts, null parts and an unknown channel each contribute zeros, so
            // the result always has 8760 entries.
            if (teile == null) return erg;
            for (int i = 0; i < 8760; i++)
            {
                double summe = 0.0;
                for (int j = 0; j < teile.Length; j++)
                {
                    double[] z = teile[j] != null ? teile[j].Zeile(kanal) : null;
                    if (z != null) summe += z[i];
                }
                // Hour i of the result is the sum of hour i over all parts. For example, parts
                // with 300 and 200 in one hour give 500.
                erg[i] = summe;
            }
            return erg;
        }
    }

    /// <summary>
    /// Senkenzuordnung einer Anlage: welche Senke die erzeugte Wärme erhält — eine Hauptsenke und
    /// optional eine Zweitsenke, jeweils mit zugehörigem Puffer.
    /// </summary>
    public class Senkenzuordnung
    {
        public int AnlagenID;

        public Senke Haupt = Senke.Heizkreis;
        public int IDPufferHaupt;

        public Senke? Zweit = null;
        public int IDPufferZweit;

        /// <summary>Bedarfsart beim Heizkreis (Beides | Heizung | Brauchwarmwasser).</summary>
        public string WSTyp = "Beides";

        public bool HatZweitsenke => Zweit != null;

        /// <summary>Ziel-Schlüsselwort aus MO_Senkenzuordnung.Ziel → Senke.</summary>
        public static Senke SenkeAusZiel(string ziel)
        {
            // Unknown keywords and null fall to Heizkreis. ZielAusSenke maps every case listed
            // here back to the same keyword, so the round trip is stable for these values.
            switch (ziel)
            {
                case "PufferHeizung": return Senke.PufferHeizung;
                case "PufferBrauchwasser": return Senke.PufferBrauchwasser;
                case "PufferKombi": return Senke.PufferKombi;
                case "PufferProzess": return Senke.PufferProzess;
                case "Prozesswaerme": return Senke.Prozesswaerme;
                case "Kaeltekreis": return Senke.Kaeltekreis;
                default: return Senke.Heizkreis; // "Heizkreis" und Vorbelegung
            }
        }

        public static string ZielAusSenke(Senke senke)
        {
            switch (senke)
            {
                case Senke.PufferHeizung: return "PufferHeizung";
                case Senke.PufferBrauchwasser: return "PufferBrauchwasser";
                case Senke.PufferKombi: return "PufferKombi";
                case Senke.PufferProzess: return "PufferProzess";
                case Senke.Prozesswaerme: return "Prozesswaerme";
                case Senke.Kaeltekreis: return "Kaeltekreis";
                default: return "Heizkreis";
            }
        }

        public static bool IstPuffersenke(Senke senke)
        {
            // Only these four targets count as buffer sinks. Kaeltekreis is neither a buffer sink
            // nor a direct sink.
            return senke == Senke.PufferHeizung || senke == Senke.PufferBrauchwasser
                || senke == Senke.PufferKombi || senke == Senke.PufferProzess;
        }

        public override string ToString()
        {
            string erg = "Anlage " + AnlagenID + ": " + Haupt;
            if (IDPufferHaupt > 0) erg += " (Puffer " + IDPufferHaupt + ")";
            // The demand type is shown only for Heizkreis because it applies only there.
            if (Haupt == Senke.Heizkreis) erg += " [" + WSTyp + "]";
            if (HatZweitsenke)
            {
                erg += " + Zweitsenke " + Zweit.Value;
                if (IDPufferZweit > 0) erg += " (Puffer " + IDPufferZweit + ")";
            }
            return erg;
        }
    }

    /// <summary>
    /// Eine Zeile der Senkenliste einer Anlage (MO_Senkenzuordnung_Liste): Rang, Zielsenke,
    /// zugehöriger Puffer, Bedarfsart und Ladeparameter.
    /// </summary>
    public class Senkenzeile
    {
        public int Rang = 1;
        public Senke Ziel = Senke.Heizkreis;
        public int IDPuffer;

        /// <summary>Bedarfsart beim Heizkreis: Beides | Heizung | Brauchwarmwasser.</summary>
        public string Bedarfsart = "Beides";

        /// <summary>Ladeprio der Senke.</summary>
        public int Ladeprio;

        /// <summary>Ladegrenze der Puffersenke in Prozent.</summary>
        public double LadegrenzeProzent;

        /// <summary>Ladeprio der Senke im PV-Betrieb.</summary>
        public int LadeprioPV = 0;

        public bool IstPuffersenke => Senkenzuordnung.IstPuffersenke(Ziel);

        /// <summary>
        /// Everything that is neither a buffer nor a cooling target counts as direct, Heizkreis and
        /// Prozesswaerme included.
        /// </summary>
        public bool IstDirektsenke => !IstPuffersenke && !IstKaeltesenke;

        public bool IstKaeltesenke => Ziel == Senke.Kaeltekreis;

        public override string ToString()
        {
            string erg = "Rang " + Rang + ": " + Senkenzuordnung.ZielAusSenke(Ziel);
            if (IDPuffer > 0) erg += " (Puffer " + IDPuffer + ")";
            if (Ziel == Senke.Heizkreis) erg += " [" + Bedarfsart + "]";
            return erg;
        }
    }

    /// <summary>
    /// Die Senkenliste einer Anlage, geordnet nach Rang (Rang 1 = Hauptsenke, Rang 2 = Zweitsenke, …).
    /// </summary>
    public class Senkenliste
    {
        public int AnlagenID;
        public List<Senkenzeile> Zeilen = new List<Senkenzeile>();

        /// <summary>Die Zeile eines Ranges; null wenn dieser Rang nicht belegt ist.</summary>
        public Senkenzeile Rang(int rang)
        {
            // With duplicate ranks this returns the first match in list order. Call Ordnen
            // beforehand to make ranks unique.
            for (int i = 0; i < Zeilen.Count; i++)
                if (Zeilen[i] != null && Zeilen[i].Rang == rang) return Zeilen[i];
            return null;
        }

        /// <summary>Höchster belegter Rang; 0 wenn keine Senken.</summary>
        public int MaxRang
        {
            get
            {
                // Before Ordnen, ranks may have gaps, so MaxRang can exceed the number of rows.
                int erg = 0;
                for (int i = 0; i < Zeilen.Count; i++)
                    if (Zeilen[i] != null && Zeilen[i].Rang > erg) erg = Zeilen[i].Rang;
                return erg;
            }
        }

        /// <summary>Hat die Liste eine Direktsenke (weder Puffer- noch Kältesenke)?</summary>
        public bool HatDirektsenke
        {
            get
            {
                for (int i = 0; i < Zeilen.Count; i++)
                    if (Zeilen[i] != null && Zeilen[i].IstDirektsenke) return true;
                return false;
            }
        }

        /// <summary>
        /// Trägt die Anlage — in irgendeinem Rang — eine direkte Prozesswärmesenke?
        /// </summary>
        public bool BedientProzessDirekt
        {
            get
            {
                for (int i = 0; i < Zeilen.Count; i++)
                    if (Zeilen[i] != null && Zeilen[i].Ziel == Senke.Prozesswaerme) return true;
                return false;
            }
        }

        /// <summary>Hat die Liste eine Puffersenke?</summary>
        public bool HatPuffersenke
        {
            get
            {
                for (int i = 0; i < Zeilen.Count; i++)
                    if (Zeilen[i] != null && Zeilen[i].IstPuffersenke) return true;
                return false;
            }
        }

        /// <summary>Erste Puffersenke in der Liste; null wenn keine.</summary>
        public Senkenzeile ErstePuffersenke
        {
            get
            {
                // Uses list order, not rank order. The two agree only after Ordnen.
                for (int i = 0; i < Zeilen.Count; i++)
                    if (Zeilen[i] != null && Zeilen[i].IstPuffersenke) return Zeilen[i];
                return null;
            }
        }

        /// <summary>
        /// Vorbelegung einer Anlage ohne erfasste Senkenliste: eine einzige Zeile Rang 1,
        /// Heizkreis, Bedarfsart Beides.
        /// </summary>
        public static Senkenliste Vorbelegung(int idAnlage)
        {
            return new Senkenliste
            {
                AnlagenID = idAnlage,
                Zeilen = { new Senkenzeile() } // Rang 1, Heizkreis, Bedarfsart Beides
            };
        }

        /// <summary>
        /// Ränge reparieren: Null-Zeilen entfernen, Zeilen nach Rang sortieren und lückenlos ab 1 durchnummerieren.
        /// </summary>
        public void Ordnen()
        {
            // Null rows are removed first because the sort comparison reads Rang from every row.
            Zeilen.RemoveAll(z => z == null);
            // List.Sort is not stable, so rows with the same rank may change their relative order.
            Zeilen.Sort((a, b) => a.Rang.CompareTo(b.Rang));
            for (int i = 0; i < Zeilen.Count; i++)
                Zeilen[i].Rang = i + 1;
        }

        public override string ToString()
        {
            string erg = "Anlage " + AnlagenID + ":";
            for (int i = 0; i < Zeilen.Count; i++)
                erg += (i > 0 ? " ·" : "") + " " + Zeilen[i];
            return erg;
        }
    }

    /// <summary>
    /// Ein Element der Ladereihenfolge: Anlage → Puffer, je Rang ein Ladeauftrag mit eigener
    /// Obergrenze (ohne und mit PV-Überschuss), Ladeprio und Einspeisehöhe im Puffer.
    /// </summary>
    public class Ladeauftrag
    {
        public int Modulindex;
        public int AnlagenID;
        public int Erzeugerart = 1;

        /// <summary>
        /// Rang des Bedarfs innerhalb der Anlage: 1 = Hauptsenke, 2 = Zweitsenke, ≥3 = weitere Senken.
        /// </summary>
        public int Rang = 1;
        /// <summary>
        /// True for every rank from 2 upward, not only for rank 2.
        /// </summary>
        public bool Zweitsenke => Rang > 1;

        /// <summary>Einspeisehöhe im Puffer; -1 = nicht gesetzt.</summary>
        public double Einspeisehoehe = -1.0;

        /// <summary>Obergrenze der Ladung (Anteil) ohne PV-Überschuss.</summary>
        public double Obergrenze = 0.95;

        /// <summary>Obergrenze der Ladung (Anteil) im PV-Betrieb.</summary>
        public double ObergrenzePV = 0.95;

        /// <summary>Ladeprio des Auftrags.</summary>
        public int Ladeprio = 50;

        public SimulationPufferspeicher Speicher;
        public int Ebene;

        public double ObergrenzeStunde(bool pvUeberschuss)
        {
            // Selects the limit for the current hour: the PV limit while there is solar surplus,
            // otherwise the normal one.
            return pvUeberschuss ? ObergrenzePV : Obergrenze;
        }

        public string BMTyp = "";

        public override string ToString()
        {
            // A job without a tank shows tank 0. An upper limit of 0.95 is shown as "95 %".
            return "Anlage " + AnlagenID + " [Rang " + Rang + "] -> Puffer " + (Speicher != null ? Speicher.ID_Pufferspeicher : 0)
                + " (Prio " + Ladeprio + ", Obergrenze " + (Obergrenze * 100.0).ToString("0.#")
                + " %, mit PV " + (ObergrenzePV * 100.0).ToString("0.#") + " %)";
        }
    }

    /// <summary>
    /// Quellentnahme: welche Menge aus welchem Speicher in welchen anderen Speicher geht.
    /// </summary>
    public class Quellentnahme
    {
        public SimulationPufferspeicher Quelle;
        public double Menge;
        public SimulationPufferspeicher Ziel;
    }

    /// <summary>
    /// Kontext eines Projekts für die Kaskade: alle Speicher, Lade- und Entladereihenfolgen,
    /// Senkenlisten je Anlage, Hinweise und Quellpuffer je Anlage.
    /// </summary>
    public class Kaskadenkontext
    {
        public int ID_Projekt;

        /// <summary>Alle Pufferspeicher des Projekts.</summary>
        public System.Collections.Generic.List<SimulationPufferspeicher> AlleSpeicher
            = new System.Collections.Generic.List<SimulationPufferspeicher>();

        /// <summary>
        /// Entladereihenfolge je Kanal.
        /// </summary>
        public System.Collections.Generic.List<SimulationPufferspeicher>[] Entladen
            = new System.Collections.Generic.List<SimulationPufferspeicher>[4];

        /// <summary>Knappheit-Vorgabe je Kanal.</summary>
        public int[] Knappheit = Kanal.KnappheitVorgabe();

        /// <summary>
        /// Lesepunkt der Obergrenzen-Kurve (Vorgabe "Davor").
        /// </summary>
        public string BoosterLesepunkt = "Davor";

        /// <summary>Ladeaufträge ohne PV-Überschuss.</summary>
        public System.Collections.Generic.List<Ladeauftrag> LadenOhnePV
            = new System.Collections.Generic.List<Ladeauftrag>();

        /// <summary>Ladeaufträge mit PV-Überschuss.</summary>
        public System.Collections.Generic.List<Ladeauftrag> LadenMitPV
            = new System.Collections.Generic.List<Ladeauftrag>();

        /// <summary>
        /// Senkenliste je Anlage (Zeilen aus MO_Senkenzuordnung_Liste, Ränge 1…n).
        /// </summary>
        public System.Collections.Generic.List<Senkenliste> SenkenlisteJeModul
            = new System.Collections.Generic.List<Senkenliste>();

        /// <summary>Hinweise für den Aufrufer.</summary>
        public System.Collections.Generic.List<string> Hinweise
            = new System.Collections.Generic.List<string>();

        /// <summary>Quellpuffer je Anlage (Schlüssel: Anlagen-ID).</summary>
        public System.Collections.Generic.Dictionary<int, SimulationPufferspeicher> QuellpufferJeAnlage
            = new System.Collections.Generic.Dictionary<int, SimulationPufferspeicher>();

        public Kaskadenkontext()
        {
            // All four channels get an empty list, so Entladen[k] is non-null unless replaced
            // later.
            for (int k = 0; k < 4; k++) Entladen[k] = new List<SimulationPufferspeicher>();
        }

        public int MaxLaderang()
        {
            // Starts at 1, so the result is 1 even when there are no jobs or only rank-1 jobs.
            int maxRang = 1;
            if (LadenOhnePV != null)
                foreach (var t in LadenOhnePV)
                    if (t != null && t.Rang > maxRang) maxRang = t.Rang;
            if (LadenMitPV != null)
                foreach (var t in LadenMitPV)
                    if (t != null && t.Rang > maxRang) maxRang = t.Rang;
            return maxRang;
        }

        public List<Ladeauftrag> Ladeordnung_Stunde(bool pvUeberschuss)
        {
            // Returns the stored list itself, so changes to it alter the context's order.
            return pvUeberschuss ? LadenMitPV : LadenOhnePV;
        }

        /// <summary>Die Entladereihenfolge eines Kanals — null/unbekannt → leer.</summary>
        public List<SimulationPufferspeicher> Entladeordnung(int kanal)
        {
            // The fallback list is newly created and not stored, so adding to it has no effect on
            // the context.
            return (Entladen != null && kanal >= 0 && kanal < Entladen.Length && Entladen[kanal] != null)
                ? Entladen[kanal] : new List<SimulationPufferspeicher>();
        }

        /// <summary>Bool-Shim über dem Kanal (true → Brauchwasser).</summary>
        public List<SimulationPufferspeicher> Entladeordnung(bool brauchwasser)
        {
            // false selects channel 0 and true selects channel 1.
            return Entladeordnung(brauchwasser ? 1 : 0);
        }

        public bool HatKombispeicher()
        {
            foreach (var sp in AlleSpeicher)
                if (sp != null && sp.IstKombi) return true;
            return false;
        }
    }
}
