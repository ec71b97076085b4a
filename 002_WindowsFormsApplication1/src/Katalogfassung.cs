using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Katalogfassung: welche Stammtabellen als Katalog ausgeliefert werden, mit welchen
    /// Fachspalten, Kindtabellen und Verweisen, und wie ein Katalogsatz seinen Schlüssel
    /// (<c>Katalog_Schluessel</c>) und seine Prüfsumme (<c>Katalog_Pruefsumme</c>) bekommt.
    /// </summary>
    /// <remarks>
    /// Der Schlüssel ist das Kürzel der Tabelle, ein Doppelpunkt und der Bezeichner in
    /// Großbuchstaben mit Unterstrichen (<c>KB:BUERO_VERWALTUNG</c>).  Die Prüfsumme ist der
    /// SHA-256 über die Fachspalten, die Verweise als Schlüssel des Zielsatzes und die
    /// Kinderzeilen; eine geänderte Prüfsumme zeigt einen geänderten Katalogsatz.
    /// Die Stufen gruppieren die Tabellen so, wie ihre Schemaschritte sie nachziehen:
    /// 1 Bauteilkatalog, 2 Wärme- und Stromanlagen, 3 Kälteanlagen, 4 Kältebedarf,
    /// 5 Rückkühlwerke.
    /// </remarks>
    public static class Katalogfassung
    {
        /// <summary>Die Spalte des Katalogschlüssels.</summary>
        public const string SPALTE_SCHLUESSEL = "Katalog_Schluessel";

        /// <summary>Die Spalte der Prüfsumme.</summary>
        public const string SPALTE_PRUEFSUMME = "Katalog_Pruefsumme";

        private const string LEER = "\u2205";

        /// <summary>Stufe 1: der Bauteilkatalog.</summary>
        public static readonly IReadOnlyList<Katalogtabelle> Stufe1 = new[]
        {
            new Katalogtabelle("Tab_Baustoff_STAMM", "BS",
                new[] { "Bezeichner", "Gruppe", "Hersteller", "Lambda", "Rho", "cp", "Quelle", "Quellkennung",
                        "Gruppe_Code", "Klasse_Code", "Langtext", "Infotext", "Lambda_Bemessung", "Mue_Min", "Mue_Max",
                        "Baustoffart_Code", "Oberflaechenart_Code", "Dampfdicht", "Waermereflektierend", "Kapillaraktiv",
                        "Feuchtegehalt", "Temperatur_Max", "Rauheit", "Laengenausdehnung", "OI3_AP", "OI3_PEI", "OI3_GWP" },
                new Katalogkind("Tab_Baustoffsynonym_STAMM", "ID_Baustoff", "Materialname", "Sprache", "Quelle"))
            { Stufe = 1 },
            new Katalogtabelle("Tab_Bauteilaufbau_STAMM", "BA",
                new[] { "Bezeichner", "Bauteilart", "Typaufbau", "Beschreibung", "U_Wert", "Dicke", "Quelle", "Quellkennung",
                        "Gruppe_Code", "Klasse_Code", "Simulation_Ungeeignet", "Infotext", "Dicke_Quelle", "U_Quelle",
                        "R_Quelle", "Rsi", "Rse", "Hinterlueftet", "Rahmenanteil", "g_Wert", "Ug", "Uf", "Rahmenbreite",
                        "Verschattungsfaktor", "Psi_Gesamt", "Psi_System", "Psi_Geometrie", "Gueltigkeit",
                        "Randbedingung", "Bauweise", "Klasse_Von", "Klasse_Bis", "Baualter_Herkunft" },
                new Katalogkind("Tab_Bauteilschicht_STAMM", "ID_Aufbau", "Reihenfolge", "ID_Baustoff", "Dicke", "Lambda",
                    "Rho", "IstLuftschicht", "Anzahl"))
            { Stufe = 1 },
        };

        /// <summary>Stufe 2: Wärme- und Stromanlagen; die Kostenspalten gehören seit Schritt 228 nicht mehr dazu.</summary>
        public static readonly IReadOnlyList<Katalogtabelle> Stufe2 = new[]
        {
            new Katalogtabelle("Tab_WP_STAMM", "WP",
                new[] { "Bezeichner", "Firma", "Typ", "Bauart", "Aufstellung", "Regelung", "Nennleistung", "Kaeltemittel",
                        "Beschreibung", "Kuehlbetrieb", "Kuehl_Vorlauf", "Kuehl_Hilfsstromanteil", "Vorlauf_Max" },
                new Katalogkind("Tab_Kenndaten_STAMM", "ID_WP", "Vorlauf", "Ruecklauf", "Temperatur", "COP", "Ptherm",
                    "TMin", "TMax"))
            { Stufe = 2, Namensspalten = new[] { "Firma", "Bezeichner" } },
            new Katalogtabelle("Tab_Heizkessel_STAMM", "HK",
                new[] { "Bezeichner", "Firma", "Ptherm", "Brennstoff", "Brennwert", "Wirkungsgrad_Gas", "Wirkungsgrad_Öl" })
            { Stufe = 2, Namensspalten = new[] { "Firma", "Bezeichner" } },
            new Katalogtabelle("Tab_BHKW_STAMM", "BHKW",
                new[] { "Bezeichner", "Firma", "Pel", "Ptherm", "Brennstoff", "Wirkungsgrad" })
            { Stufe = 2, Namensspalten = new[] { "Firma", "Bezeichner" } },
            new Katalogtabelle("Tab_PV_STAMM", "PV",
                new[] { "Bezeichner", "Firma", "Leistung", "Flaeche", "Wirkungsgrad" })
            { Stufe = 2, Namensspalten = new[] { "Firma", "Bezeichner" } },
            new Katalogtabelle("Tab_Solarkollektoren_STAMM", "SK",
                new[] { "Bezeichner", "Firma", "Kollektortyp", "Aperturflaeche" })
            { Stufe = 2, Namensspalten = new[] { "Firma", "Bezeichner" } },
            new Katalogtabelle("Tab_Stromspeicher_STAMM", "SSP",
                new[] { "Bezeichner", "Firma", "Energie", "Leistung" })
            { Stufe = 2, Namensspalten = new[] { "Firma", "Bezeichner" } },
            new Katalogtabelle("Tab_Pufferspeicher_STAMM", "PS",
                new[] { "Bezeichner", "Hersteller", "Speichertyp", "Gesamtvolumen", "Vorlauf", "Ruecklauf",
                        "Waermetauscher_Leistung_kW", "Waermetauscher_Vorlauf_C", "Waermetauscher_Warmwasser_C" })
            { Stufe = 2, Namensspalten = new[] { "Hersteller", "Bezeichner" } },
            new Katalogtabelle("Tab_Wechselrichter_STAMM", "WR",
                new[] { "Bezeichner", "Firma", "P_AC_Nenn", "Wirkungsgrad" })
            { Stufe = 2, Namensspalten = new[] { "Firma", "Bezeichner" } },
            new Katalogtabelle("Tab_Brennstoff_Stamm", "BR",
                new[] { "ID_Kategorie", "Bezeichner", "Einheit", "PreisEinheit", "Hi", "Hs", "CO2", "SO2", "NOx", "Staub",
                        "PE_Faktor" })
            { Stufe = 2 },
            new Katalogtabelle("Tab_Stromverbraucher_STAMM", "SV",
                new[] { "Bezeichner", "Beschreibung", "Summe" },
                new Katalogkind("Tab_Stromverbraucher_Laden_STAMM", "ID_Stromverbraucher", "Anzahl", "Kapazitaet_kWh",
                    "Ladeleistung_Max_kW", "Ladeleistung_Min_kW", "Wirkungsgrad", "Verbrauch_kWh_100km",
                    "Leistungsgrenze_kW", "Ladestand_Reserve", "Ladestand_Sofort", "Ladestand_Ziel", "Ladestand_Max",
                    "Lademodus", "Prognose_Abschlag", "Sicherheitszeit_h", "Quelle_BHKW", "Quelle_PV", "Speicher_Erlaubt",
                    "Rang"))
            { Stufe = 2 },
        };

        /// <summary>Stufe 3: Kälteanlagen und Kältemittel.</summary>
        public static readonly IReadOnlyList<Katalogtabelle> Stufe3 = new[]
        {
            new Katalogtabelle("Tab_Kaeltemaschine_STAMM", "KM",
                new[] { "Bezeichner", "Firma", "Geraeteart", "Typ", "Nennkaelteleistung_kW", "Kaeltemittel", "Beschreibung",
                        "ID_Kaeltemittel" },
                new Katalogkind("Tab_Kenndaten_Kaeltemaschine_STAMM", "ID_Kaeltemaschine", "Temperatur", "Vorlauf", "EER",
                    "Pkaelte"),
                new Katalogkind("Tab_Kaeltemaschine_R744_STAMM", "ID_Kaeltemaschine", "Kreisprozess_Weg",
                    "Gaskuehler_Approach_K", "Verfluessiger_Graedigkeit_K", "Verfluessigung_Min_C", "Unterkuehlung_K",
                    "Umschalt_C", "Verdampfer_Graedigkeit_K", "Ueberhitzung_K", "Hochdruck_Max_bar", "EtaIs_a", "EtaIs_b",
                    "LambdaV_a", "LambdaV_b", "Variantenfaktor", "Systemvariante", "Kennlinie_Guete", "Anpassung_Herkunft"),
                new Katalogkind("Tab_Kaeltemaschine_Sorption_STAMM", "ID_Kaeltemaschine", "Sorption_Bauart", "Antriebsmedium",
                    "Nenn_Waermeverhaeltnis", "Nenn_Antrieb_C", "Nenn_Antrieb_Spreizung_K", "Nenn_Kuehlwasser_C",
                    "Nenn_Kuehlwasser_Spreizung_K", "Nenn_Kaltwasser_C", "Nenn_Kaltwasser_Spreizung_K", "Antrieb_Min_C",
                    "Antrieb_Max_C", "Kuehlwasser_Min_C", "Kuehlwasser_Max_C", "Hilfsstrom_kW", "Anfahrverlust_kWh",
                    "Mindestlaufzeit_min", "Kennlinie_a", "Kennlinie_e", "Kennlinie_sE_rel", "Kennlinie_rE_rel",
                    "Kennlinie_sG_rel", "Kennlinie_rG_rel", "Kennlinie_Herkunft", "Kennlinie_Guete", "Brenner_Wirkungsgrad"),
                new Katalogkind("Tab_Kenndaten_Sorption_STAMM", "ID_Kaeltemaschine", "Antrieb_C", "Kuehlwasser_C",
                    "Kaltwasser_C", "Kaelteleistung_kW", "Antriebswaerme_kW"))
            {
                Stufe = 3,
                Namensspalten = new[] { "Firma", "Bezeichner" },
                Verweise = new[] { new Katalogverweis("ID_Kaeltemittel", "Tab_Kaeltemittel_STAMM") },
            },
            new Katalogtabelle("Tab_Kaeltemittel_STAMM", "KMT",
                new[] { "Code", "Bezeichnung", "Gruppe", "GWP", "GWP_Quelle", "F_Gas", "Natuerlich", "Sicherheitsgruppe",
                        "PFAS_Status", "Status", "Quelle", "Sortierung" })
            { Stufe = 3, Namensspalten = new[] { "Code" } },
        };

        /// <summary>Stufe 4: die Vorlagen des Kältebedarfs, Kopf mit Monatswerten und Typ mit den 168 Wochenstunden.</summary>
        public static readonly IReadOnlyList<Katalogtabelle> Stufe4 = new[]
        {
            new Katalogtabelle("Tab_Kaeltebedarf_STAMM", "KB",
                new[] { "Bezeichner", "Typ", "Beschreibung" }
                    .Concat(Enumerable.Range(1, 12).Select(m => "Monat_" + m.ToString(CultureInfo.InvariantCulture)))
                    .Concat(new[] { "Vorlauf", "Ruecklauf", "Kaelte_Art", "Nutzungstage_Norm" }).ToArray())
            { Stufe = 4 },
            new Katalogtabelle("Tab_Kaeltetyp_STAMM", "KBT",
                new[] { "Bezeichner", "Beschreibung" }
                    .Concat(Enumerable.Range(1, 168).Select(h => h.ToString(CultureInfo.InvariantCulture))).ToArray())
            { Stufe = 4 },
        };

        /// <summary>Stufe 5: die Rückkühlwerke.</summary>
        public static readonly IReadOnlyList<Katalogtabelle> Stufe5 = new[]
        {
            new Katalogtabelle("Tab_Rueckkuehlwerk_STAMM", "RKW",
                new[] { "Bezeichner", "Firma", "Bauart", "Nennleistung_kW", "Beschreibung" })
            { Stufe = 5, Namensspalten = new[] { "Firma", "Bezeichner" } },
        };

        /// <summary>Alle Katalogtabellen aller Stufen.</summary>
        public static IEnumerable<Katalogtabelle> Alle =>
            Stufe1.Concat(Stufe2).Concat(Stufe3).Concat(Stufe4).Concat(Stufe5);

        /// <summary>Die Beschreibung der Katalogtabelle; <c>null</c>, wenn sie kein Katalog ist.</summary>
        public static Katalogtabelle Tabelle(string tabelle) =>
            Alle.FirstOrDefault(t => string.Equals(t.Tabelle, tabelle, StringComparison.OrdinalIgnoreCase));

        /// <summary>Hat die Tabelle die Spalten für Schlüssel und Prüfsumme?</summary>
        public static bool SpaltenVorhanden(string tabelle) =>
            DataRepository.SpalteVorhanden(tabelle, SPALTE_SCHLUESSEL)
            && DataRepository.SpalteVorhanden(tabelle, SPALTE_PRUEFSUMME);

        /// <summary>Die Fachspalten der Tabelle, die die Datenbank schon führt, in ihrer Reihenfolge.</summary>
        public static List<string> VorhandeneFachspalten(Katalogtabelle t) =>
            t.Fachspalten.Where(s => DataRepository.SpalteVorhanden(t.Tabelle, s)).ToList();

        /// <summary>Die Spalten für eine SELECT-Liste, jede in Anführungszeichen.</summary>
        public static string Spaltentext(IEnumerable<string> spalten) =>
            string.Join(", ", spalten.Select(s => "\"" + s.Replace("\"", "\"\"") + "\""));

        /// <summary>Liest außerhalb jedes Vorgangs.</summary>
        public static DataTable LeseOhneVorgang(string sql, params DbParam[] p) => DataRepository.GetDataTable(sql, p);

        /// <summary>Der Schlüssel eines Bezeichners ohne Rücksicht auf belegte Schlüssel.</summary>
        public static string Schluesselstamm(Katalogtabelle t, string bezeichner)
        {
            var text = new StringBuilder();
            foreach (char z in (bezeichner ?? "").Normalize(NormalizationForm.FormC).ToUpperInvariant())
            {
                switch (z)
                {
                    case 'Ä': text.Append("AE"); continue;
                    case 'Ö': text.Append("OE"); continue;
                    case 'Ü': text.Append("UE"); continue;
                    case 'ß': case 'ẞ': text.Append("SS"); continue;
                }
                string grund = z.ToString().Normalize(NormalizationForm.FormD);
                char buchstabe = grund[0];
                if (buchstabe < 128 && char.IsLetterOrDigit(buchstabe)) text.Append(buchstabe);
                else if (text.Length > 0 && text[text.Length - 1] != '_') text.Append('_');
            }
            string name = text.ToString().Trim('_');
            return t.Kuerzel + ":" + (name.Length == 0 ? "OHNE_BEZEICHNER" : name);
        }

        /// <summary>Der Schlüssel eines Bezeichners, der noch nicht belegt ist (angehängt _2, _3, ...).</summary>
        public static string Schluessel(Katalogtabelle t, string bezeichner, Func<string, bool> belegt)
        {
            string stamm = Schluesselstamm(t, bezeichner);
            string schluessel = stamm;
            for (int n = 2; belegt != null && belegt(schluessel); n++)
                schluessel = stamm + "_" + n.ToString(CultureInfo.InvariantCulture);
            return schluessel;
        }

        /// <summary>
        /// Der Name eines Satzes aus seinen Namensspalten; ohne Namen sein Anzeigeschlüssel.
        /// </summary>
        public static string Name(Katalogtabelle t, IReadOnlyDictionary<string, object> werte)
        {
            var teile = t.Namensspalten
                .Select(s => werte.TryGetValue(s, out object w) ? StilleDb.Text(w) : null)
                .Where(s => !string.IsNullOrWhiteSpace(s))
                .ToList();
            if (teile.Count > 0) return string.Join(" ", teile);
            return werte.TryGetValue(t.Anzeigeschluessel, out object k) ? StilleDb.Text(k) ?? "" : "";
        }

        /// <summary>
        /// Die Prüfsumme eines Satzes aus seinen Werten: die Fachspalten der Tabelle, die unter
        /// den Werten stehen, Verweise als Schlüssel des Zielsatzes, dazu die Kinderzeilen.
        /// </summary>
        public static string Pruefsumme(Katalogtabelle t, IReadOnlyDictionary<string, object> werte,
            IReadOnlyDictionary<string, IReadOnlyList<IReadOnlyDictionary<string, object>>> kinder)
        {
            var fach = t.Fachspalten.Where(werte.ContainsKey).ToList();
            return Summe(t, fach, werte, kinder);
        }

        /// <summary>
        /// Die Prüfsumme einer gelesenen Zeile über die gegebenen Fachspalten; die Zeile muss
        /// <c>ID</c> führen.  Verweise und Kinderzeilen liest <paramref name="lese"/>, damit ein
        /// offener Vorgang seine eigenen Änderungen sieht.
        /// </summary>
        public static string PruefsummeDerZeile(Katalogtabelle t, IList<string> fach, DataRow zeile,
            Func<string, DbParam[], DataTable> lese)
        {
            var werte = new Dictionary<string, object>(StringComparer.Ordinal);
            foreach (string s in fach)
            {
                object wert = zeile[s];
                var verweis = t.Verweise.FirstOrDefault(v => string.Equals(v.Spalte, s, StringComparison.OrdinalIgnoreCase));
                if (verweis != null && !(wert is DBNull))
                {
                    DataTable ziel = lese("SELECT \"" + SPALTE_SCHLUESSEL + "\" FROM \"" + verweis.Zieltabelle
                        + "\" WHERE \"ID\" = ?", new[] { new DbParam("@id", wert) });
                    if (ziel != null && ziel.Rows.Count > 0 && !(ziel.Rows[0][0] is DBNull)) wert = ziel.Rows[0][0];
                }
                werte[s] = wert;
            }
            var kinder = new Dictionary<string, IReadOnlyList<IReadOnlyDictionary<string, object>>>(StringComparer.Ordinal);
            object id = zeile["ID"];
            foreach (var kind in t.Kinder)
            {
                var spalten = Kindspalten(kind, lese);
                if (spalten == null) continue;
                var liste = new List<IReadOnlyDictionary<string, object>>();
                DataTable rows = lese("SELECT " + Spaltentext(spalten) + " FROM \"" + kind.Tabelle + "\" WHERE \""
                    + kind.Fremdschluessel + "\" = ?", new[] { new DbParam("@id", id) });
                if (rows != null)
                    foreach (DataRow r in rows.Rows)
                        liste.Add(spalten.ToDictionary(s => s, s => r[s], StringComparer.Ordinal));
                kinder[kind.Tabelle] = liste;
            }
            return Summe(t, fach, werte, kinder);
        }

        /// <summary>Die Fachspalten der Kindtabelle in der Datenbank; <c>null</c>, wenn es sie nicht gibt.</summary>
        private static List<string> Kindspalten(Katalogkind kind, Func<string, DbParam[], DataTable> lese)
        {
            DataTable info = lese("SELECT name FROM pragma_table_info(?)", new[] { new DbParam("@t", kind.Tabelle) });
            if (info == null || info.Rows.Count == 0) return null;
            var da = new HashSet<string>(info.Rows.Cast<DataRow>().Select(r => Convert.ToString(r[0], CultureInfo.InvariantCulture)),
                StringComparer.OrdinalIgnoreCase);
            if (!da.Contains(kind.Fremdschluessel)) return null;
            return kind.Fachspalten.Where(da.Contains).ToList();
        }

        private static string Summe(Katalogtabelle t, IEnumerable<string> fach, IReadOnlyDictionary<string, object> werte,
            IReadOnlyDictionary<string, IReadOnlyList<IReadOnlyDictionary<string, object>>> kinder)
        {
            var text = new StringBuilder();
            text.Append(t.Kuerzel).Append('\n');
            foreach (string s in fach)
                text.Append(s).Append('=').Append(Kanon(werte.TryGetValue(s, out object w) ? w : null)).Append('\n');
            foreach (var kind in t.Kinder)
            {
                if (kinder == null || !kinder.TryGetValue(kind.Tabelle, out var zeilen) || zeilen == null) continue;
                // Child rows carry no stable order of their own, so they are sorted by their text.
                var texte = zeilen
                    .Select(z => string.Join("\u001f", kind.Fachspalten.Where(z.ContainsKey)
                        .Select(s => s + "=" + Kanon(z[s]))))
                    .OrderBy(x => x, StringComparer.Ordinal);
                text.Append('[').Append(kind.Tabelle).Append("]\n");
                foreach (string z in texte) text.Append(z).Append('\n');
            }
            byte[] summe = SHA256.HashData(Encoding.UTF8.GetBytes(text.ToString()));
            return Convert.ToHexString(summe).ToLowerInvariant();
        }

        /// <summary>
        /// Ein Wert in fester Schreibweise: Zahlen ohne Unterschied von ganz und gebrochen, wo
        /// der Wert ganz ist, Texte wie sie sind, NULL als eigenes Zeichen.
        /// </summary>
        private static string Kanon(object wert)
        {
            switch (wert)
            {
                case null: case DBNull: return LEER;
                case string s: return s;
                case bool b: return b ? "1" : "0";
                case byte[] bytes: return Convert.ToBase64String(bytes);
                case double d: return Zahl(d);
                case float f: return Zahl(f);
                case decimal m: return Zahl((double)m);
                case IConvertible c when wert is long || wert is int || wert is short || wert is byte || wert is sbyte
                                        || wert is uint || wert is ulong || wert is ushort:
                    return c.ToString(CultureInfo.InvariantCulture);
                default: return Convert.ToString(wert, CultureInfo.InvariantCulture);
            }
        }

        private static string Zahl(double d) =>
            Math.Abs(d) < 1e15 && d == Math.Floor(d)
                ? ((long)d).ToString(CultureInfo.InvariantCulture)
                : d.ToString("R", CultureInfo.InvariantCulture);
    }

    /// <summary>Eine Katalogtabelle der Katalogfassung.</summary>
    public sealed class Katalogtabelle
    {
        public Katalogtabelle(string tabelle, string kuerzel, string[] fachspalten, params Katalogkind[] kinder)
        {
            Tabelle = tabelle;
            Kuerzel = kuerzel;
            Fachspalten = fachspalten ?? Array.Empty<string>();
            Kinder = kinder ?? Array.Empty<Katalogkind>();
        }

        /// <summary>Der Name der Stammtabelle.</summary>
        public string Tabelle { get; }

        /// <summary>Das Kürzel vor dem Doppelpunkt der Katalogschlüssel.</summary>
        public string Kuerzel { get; }

        /// <summary>Die Spalten, die in die Prüfsumme eingehen, in fester Reihenfolge.</summary>
        public IReadOnlyList<string> Fachspalten { get; }

        /// <summary>Die Kindtabellen, deren Zeilen zum Satz gehören.</summary>
        public IReadOnlyList<Katalogkind> Kinder { get; }

        /// <summary>Die Stufe der Katalogfassung, in der die Tabelle nachgezogen wird.</summary>
        public int Stufe { get; set; }

        /// <summary>Die Spalte, unter der ein Satz ohne Namen erscheint.</summary>
        public string Anzeigeschluessel { get; set; } = Katalogfassung.SPALTE_SCHLUESSEL;

        /// <summary>Verweisspalten, die in der Prüfsumme als Schlüssel des Zielsatzes stehen.</summary>
        public IReadOnlyList<Katalogverweis> Verweise { get; set; } = Array.Empty<Katalogverweis>();

        /// <summary>Die Spalten, aus denen der angezeigte Name eines Satzes besteht.</summary>
        public IReadOnlyList<string> Namensspalten { get; set; } = new[] { "Bezeichner" };
    }

    /// <summary>Eine Kindtabelle eines Katalogs: ihr Name, die Spalte zum Elternsatz und ihre Fachspalten.</summary>
    public sealed class Katalogkind
    {
        public Katalogkind(string tabelle, string fremdschluessel, params string[] fachspalten)
        {
            Tabelle = tabelle;
            Fremdschluessel = fremdschluessel;
            Fachspalten = fachspalten ?? Array.Empty<string>();
        }

        public string Tabelle { get; }

        public string Fremdschluessel { get; }

        public IReadOnlyList<string> Fachspalten { get; }
    }

    /// <summary>Eine Verweisspalte eines Katalogs auf einen anderen Katalog.</summary>
    public sealed class Katalogverweis
    {
        public Katalogverweis(string spalte, string zieltabelle)
        {
            Spalte = spalte;
            Zieltabelle = zieltabelle;
        }

        public string Spalte { get; }

        public string Zieltabelle { get; }
    }
}
