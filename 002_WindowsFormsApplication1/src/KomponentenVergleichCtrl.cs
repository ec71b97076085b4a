using System;
using System.Collections.Generic;
using System.Data;

namespace WindowsFormsApplication1
{
    /// <summary>Eine Zeile der Gegenüberstellung — zuerst das Merkmal, dann je Version der Wert
    /// in der Ansichtsreihenfolge.</summary>
    public sealed class KomponentenVergleichZeile
    {
        public string Gewerk = "";
        public string Merkmal = "";
        /// <summary>Je Version der Wert des Merkmals.</summary>
        public IReadOnlyList<string> Zellen = Array.Empty<string>();
        /// <summary>Je Version der Kurztext der Komponente.</summary>
        public IReadOnlyList<string> Kurztexte = Array.Empty<string>();
    }

    /// <summary>Eine Komponente aus Bezeichner, Kennwerten und Kurztext; <see cref="Anzahl"/> zählt
    /// die zusammengefassten gleichen Komponenten.</summary>
    public sealed class KomponentenVergleichEintrag
    {
        public int Anzahl;
        public string Bezeichner = "";
        public string Kennwerte = "";
        public string Kurztext = "";
    }

    /// <summary>Die Komponenten eines Gewerks in einer Version. <c>Vorhanden</c>, wenn die Version
    /// Komponenten des Gewerks trägt.</summary>
    public sealed class KomponentenVergleichZelle
    {
        public IReadOnlyList<KomponentenVergleichEintrag> Eintraege = Array.Empty<KomponentenVergleichEintrag>();
        /// <summary>Die Komponenten unterscheiden sich von denen der Basisversion (erste Spalte).</summary>
        public bool WeichtAb;

        public bool Vorhanden { get { return Eintraege.Count > 0; } }
    }

    /// <summary>Ein Gewerkabschnitt — die Versionen in der Ansichtsreihenfolge.</summary>
    public sealed class KomponentenVergleichGewerk
    {
        public string Gewerk = "";
        public IReadOnlyList<KomponentenVergleichZelle> Zellen = Array.Empty<KomponentenVergleichZelle>();

        /// <summary>Der Abschnitt weicht in einer der Versionen ab.</summary>
        public bool WeichtAb
        {
            get
            {
                foreach (KomponentenVergleichZelle z in Zellen)
                    if (z.WeichtAb)
                        return true;
                return false;
            }
        }
    }

    /// <summary>Auswertung des Komponenten-Vergleichs zwischen allen geöffneten Versionen —
    /// eine Spalte je Version, Reihenfolge der Ansicht, erste Spalte ist die Basisversion.
    /// Das Lesen der Komponenten und ihrer Merkmale liegt im <see cref="AbweichungsErmittler"/>.</summary>
    public static class KomponentenVergleich
    {
        /// <summary>
        /// Fills a cell when a version has no component at this slot or the trade has no identifier
        /// feature.
        /// </summary>
        public const string OHNE_WERT = "—";
        public const string KURZTEXT_TRENNER = "\r\n";

        /// <summary>Je Gewerk eine Zeile mit der Anzahl Komponenten, dann je Platz eine Zeile mit dem
        /// Bezeichner der Komponente in jeder Version.</summary>
        public static List<KomponentenVergleichZeile> Gegenueberstellung(
            IReadOnlyList<ProjektDetails> versionen, string kurztextTrenner = KURZTEXT_TRENNER)
        {
            var zeilen = new List<KomponentenVergleichZeile>();
            if (versionen == null || versionen.Count == 0)
                return zeilen;
            foreach (var kv in ProjektDetails.GewerkTabellen)
            {
                string gewerk = kv.Key;
                // There is one slot row per component, up to the largest count of any version. For
                // example, counts 2 and 3 give three rows, and the first version shows OHNE_WERT
                // in the third.
                int maxAnzahl = 0;
                foreach (ProjektDetails d in versionen)
                    maxAnzahl = Math.Max(maxAnzahl, AbweichungsErmittler.Anzahl(d, gewerk));
                // Trades with no components in any version get no rows.
                if (maxAnzahl == 0)
                    continue;
                // The count row is the only row that carries the trade name; slot rows leave
                // Gewerk empty.
                var anzahlen = new List<string>(versionen.Count);
                foreach (ProjektDetails d in versionen)
                    anzahlen.Add(AbweichungsErmittler.AnzahlText(AbweichungsErmittler.Anzahl(d, gewerk)));
                zeilen.Add(new KomponentenVergleichZeile { Gewerk = gewerk,
                    Merkmal = AbweichungsErmittler.MerkmalAnzahl, Zellen = anzahlen });
                var merkmal = AbweichungsErmittler.BezeichnerMerkmal(gewerk);
                for (int i = 0; i < maxAnzahl; i++)
                {
                    var zellen = new List<string>(versionen.Count);
                    var kurztexte = new List<string>(versionen.Count);
                    foreach (ProjektDetails d in versionen)
                    {
                        DataRow zeile = AbweichungsErmittler.KomponenteZeile(d, gewerk, i);
                        zellen.Add(zeile == null || merkmal == null ? OHNE_WERT
                            : AbweichungsErmittler.Formatiere(zeile, merkmal));
                        kurztexte.Add(zeile == null ? ""
                            : AbweichungsErmittler.MerkmaleText(zeile, gewerk, kurztextTrenner));
                    }
                    // A single slot is labelled without a number; otherwise slots are numbered
                    // from 1.
                    zeilen.Add(new KomponentenVergleichZeile {
                        Merkmal = maxAnzahl == 1 ? MyResource.Resource.BK_SP_KOMPONENTE
                            : string.Format(MyResource.Resource.BK_SP_KOMPONENTE_N, i + 1),
                        Zellen = zellen, Kurztexte = kurztexte });
                }
            }
            return zeilen;
        }

        /// <summary>Je Gewerk, das in einer Version vorkommt, eine Zelle je Version mit den
        /// zusammengefassten Komponenten; Zellen, die von der ersten Version abweichen, sind markiert.</summary>
        public static List<KomponentenVergleichGewerk> JeGewerk(
            IReadOnlyList<ProjektDetails> versionen, string kurztextTrenner = KURZTEXT_TRENNER)
        {
            var gewerke = new List<KomponentenVergleichGewerk>();
            if (versionen == null || versionen.Count == 0)
                return gewerke;
            foreach (var kv in ProjektDetails.GewerkTabellen)
            {
                string gewerk = kv.Key;
                // A trade appears as soon as one version has a component in it.
                bool irgendwo = false;
                foreach (ProjektDetails d in versionen)
                    if (AbweichungsErmittler.Anzahl(d, gewerk) > 0)
                    {
                        irgendwo = true;
                        break;
                    }
                if (!irgendwo)
                    continue;
                var zellen = new List<KomponentenVergleichZelle>(versionen.Count);
                foreach (ProjektDetails d in versionen)
                    zellen.Add(new KomponentenVergleichZelle { Eintraege = Eintraege(d, gewerk, kurztextTrenner) });
                // The first cell is the basis and is never marked. Every other cell is compared
                // with it only, not with its neighbour.
                for (int i = 1; i < zellen.Count; i++)
                    zellen[i].WeichtAb = !GleicherInhalt(zellen[0], zellen[i]);
                gewerke.Add(new KomponentenVergleichGewerk { Gewerk = gewerk, Zellen = zellen });
            }
            return gewerke;
        }

        // Die Komponenten eines Gewerks in einer Version. Gleiche Einträge — Bezeichner und Kennwerte —
        // werden zusammengefasst und zählen ihre Stückzahl zusammen.
        private static List<KomponentenVergleichEintrag> Eintraege(ProjektDetails d, string gewerk, string trenner)
        {
            // Entries keep the order of first occurrence, and a merged entry keeps the short text
            // of its first component.
            var eintraege = new List<KomponentenVergleichEintrag>();
            int anzahl = AbweichungsErmittler.Anzahl(d, gewerk);
            var merkmal = AbweichungsErmittler.BezeichnerMerkmal(gewerk);
            for (int i = 0; i < anzahl; i++)
            {
                DataRow zeile = AbweichungsErmittler.KomponenteZeile(d, gewerk, i);
                if (zeile == null)
                    continue;
                string bezeichner = merkmal == null ? OHNE_WERT
                    : AbweichungsErmittler.Formatiere(zeile, merkmal);
                string kennwerte = Kennwerte(d, gewerk, i);
                // Components are merged by identifier and key values alone, so ones differing only
                // in other features are counted together.
                KomponentenVergleichEintrag gleich = null;
                foreach (KomponentenVergleichEintrag e in eintraege)
                    if (e.Bezeichner == bezeichner && e.Kennwerte == kennwerte)
                    {
                        gleich = e;
                        break;
                    }
                // For merged entries the piece counts add up; two chillers with 2 and 3 units give
                // 5.
                int stueck = Stueckzahl(d, gewerk, i);
                if (gleich != null)
                    gleich.Anzahl += stueck;
                else
                    eintraege.Add(new KomponentenVergleichEintrag { Anzahl = stueck,
                        Bezeichner = bezeichner, Kennwerte = kennwerte,
                        Kurztext = AbweichungsErmittler.MerkmaleText(zeile, gewerk, trenner) });
            }
            return eintraege;
        }

        /// <summary>Die Stückzahl einer Komponente: nur die Kältemaschine trägt eine Anzahl in ihrer
        /// Anlagenzeile — alle anderen zählen einzeln.</summary>
        private static int Stueckzahl(ProjektDetails d, string gewerk, int index)
        {
            // Ordinal comparison: only this exact trade name reads a count from the plant row.
            if (!string.Equals(gewerk, "Kältemaschine", StringComparison.Ordinal))
                return 1;
            double? anzahl = ProjektDetails.D(AnlageZu(d, gewerk, index), "Kaeltemaschine_Anzahl");
            // A missing count or one below 1 counts as one unit. Other counts are rounded to even,
            // so 2.5 gives 2 and 2.6 gives 3.
            return anzahl.HasValue && anzahl.Value >= 1 ? (int)Math.Round(anzahl.Value) : 1;
        }

        private static bool GleicherInhalt(KomponentenVergleichZelle a, KomponentenVergleichZelle b)
        {
            // Comparison is by position, so the same entries in a different order count as a
            // deviation. Short texts are not compared.
            if (a.Eintraege.Count != b.Eintraege.Count)
                return false;
            for (int i = 0; i < a.Eintraege.Count; i++)
            {
                var ea = a.Eintraege[i];
                var eb = b.Eintraege[i];
                if (ea.Anzahl != eb.Anzahl
                    || !string.Equals(ea.Bezeichner, eb.Bezeichner, StringComparison.Ordinal)
                    || !string.Equals(ea.Kennwerte, eb.Kennwerte, StringComparison.Ordinal))
                    return false;
            }
            return true;
        }

        /// <summary>Die Kernkennwerte einer Komponente je Gewerk als Text.</summary>
        public static string Kennwerte(ProjektDetails d, string gewerk, int index)
        {
            DataRow zeile = AbweichungsErmittler.KomponenteZeile(d, gewerk, index);
            if (zeile == null)
                return "";
            DataRow anlage = AnlageZu(d, gewerk, index);
            // An unknown trade, or one without usable values, gives an empty string. Parts are
            // joined with " · ".
            var teile = new List<string>(2);
            switch (gewerk)
            {
                case "Wärmepumpe":
                    Kennwert(teile, ProjektDetails.D(zeile, "Nennleistung"), "kW");
                    // Only an explicit true adds the cooling output.
                    if (ProjektDetails.B(zeile, "Kuehlbetrieb") == true)
                        Kennwert(teile, ProjektDetails.D(zeile, "Kuehlleistung"), EinheitKwKaelte);
                    break;
                case "Kältemaschine":
                    Kennwert(teile, ProjektDetails.D(zeile, "Nennkaelteleistung_kW"), EinheitKwKaelte);
                    break;
                case "Spitzenkessel":
                    Kennwert(teile, ProjektDetails.D(zeile, "Ptherm"), "kW");
                    break;
                case "BHKW":
                    Kennwert(teile, ProjektDetails.D(zeile, "Pel"), "kW el");
                    Kennwert(teile, ProjektDetails.D(zeile, "Ptherm"), "kW th");
                    break;
                case "Pufferspeicher":
                    // The component's total volume comes first. The plant row's volume applies
                    // only when that is missing.
                    Kennwert(teile, ProjektDetails.D(zeile, "Gesamtvolumen") ?? ProjektDetails.D(anlage, "Volumen"), "l");
                    break;
                case "Stromspeicher":
                    Kennwert(teile, ProjektDetails.D(zeile, "Energie"), "kWh");
                    break;
                case "Photovoltaik":
                    // PV_Leistung counts the modules; with a module power (W) they give the kWp,
                    // e.g. 25 × 400 W = 10 kWp.
                    double? leistung = ProjektDetails.D(zeile, "Leistung");
                    Kennwert(teile, ProjektDetails.D(anlage, "PV_Leistung") * (leistung > 0 ? leistung / 1000d : 1d), "kWp");
                    break;
                case "Solarthermie":
                    double? flaeche = ProjektDetails.D(zeile, "Aperturflaeche");
                    double? module = ProjektDetails.D(anlage, "Kollektormodulanzahl");
                    // Total area is aperture area times module count, e.g. 2.5 m² × 8 = 20 m².
                    // Without a positive module count, the single area is shown.
                    Kennwert(teile, flaeche.HasValue && module.HasValue && module.Value > 0
                        ? flaeche.Value * module.Value : flaeche, "m²");
                    break;
            }
            return string.Join(" · ", teile);
        }

        /// <summary>Das Einheitswort der Kälteleistung.</summary>
        private static string EinheitKwKaelte
        {
            get { return AbweichungsErmittler.Text("BV_A1D_EINHEIT_KW_KAELTE", "kW Kälte"); }
        }

        /// <summary>Ein unbelegter, ungültiger oder nicht positiver Kennwert entfällt; sonst folgt das
        /// Einheitswort der Zahl.</summary>
        private static void Kennwert(List<string> teile, double? wert, string einheit)
        {
            // Zero, negative and NaN values are skipped. The format keeps at most one decimal,
            // e.g. 1234.56 becomes 1234.6 with the group separator of BerichtTexte.Kultur.
            if (wert.HasValue && !double.IsNaN(wert.Value) && wert.Value > 0)
                teile.Add(wert.Value.ToString("#,0.#", BerichtTexte.Kultur) + " " + einheit);
        }

        /// <summary>Die Anlagenzeile der Komponente — gesucht wird unter den Anlagentypen des Gewerks
        /// nach der Kennung der Komponente; ohne Kennung gibt es keine Anlagenzeile.</summary>
        private static DataRow AnlageZu(ProjektDetails d, string gewerk, int index)
        {
            var plan = KomponentenUebernahmeCtrl.Leseplan(gewerk);
            if (d == null || d.Anlagen == null || plan == null)
                return null;
            DataTable komponenten;
            if (!d.KomponentenAlle.TryGetValue(gewerk, out komponenten) || komponenten == null
                || index >= komponenten.Rows.Count || !komponenten.Columns.Contains("ID")
                || !d.Anlagen.Columns.Contains("ID_Type") || !d.Anlagen.Columns.Contains(plan.AnlagenFk))
                return null;
            object id = komponenten.Rows[index]["ID"];
            if (id == null || id == DBNull.Value)
                return null;
            // Components can share an ID. The n-th component with a given ID is matched to the
            // n-th plant row of the trade's types carrying that ID. For example, the third
            // component with ID 7 takes the third such plant row.
            int vorher = 0; // der wievielte Eintrag mit dieser Kennung
            for (int j = 0; j < index; j++)
                if (Equals(Convert.ToString(komponenten.Rows[j]["ID"]), Convert.ToString(id)))
                    vorher++;
            foreach (DataRow a in d.Anlagen.Rows)
            {
                // A missing type counts as 0, and the cast truncates a fractional type.
                int typ = (int)(ProjektDetails.D(a, "ID_Type") ?? 0);
                if (Array.IndexOf(plan.AnlagenTypen, typ) < 0
                    || !string.Equals(ProjektDetails.S(a, plan.AnlagenFk), Convert.ToString(id), StringComparison.Ordinal))
                    continue;
                // Post-decrement: the row is returned once no earlier matches remain to be
                // skipped.
                if (vorher-- == 0)
                    return a;
            }
            return null;
        }
    }
}
