using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using EPOS.UI.Dialoge.Bedarf;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    public static partial class Konditionierungdatenweg
    {
        /// <summary>
        /// Die Zellen der Konditionierung, die ein Raumnutzungsprofil in seinen Kennwerten trägt:
        /// Größe, Zeile, Spalte von <c>Tab_Raumnutzungsprofil</c> und der Faktor von der Spalte zur
        /// Zelle (Anteile stehen als Bruch, die Zellen in %). Nacht ist die Zeit außerhalb des Betriebs.
        /// </summary>
        private static readonly (KonditionierungGroesse Groesse, KonditionierungZeile Zeile, string Spalte, double Faktor)[] PROFILZELLEN =
        {
            (KonditionierungGroesse.Heizen, KonditionierungZeile.Tag, "Heiz_Soll", 1),
            (KonditionierungGroesse.Heizen, KonditionierungZeile.Nacht, "Heiz_Soll_Ausserhalb", 1),
            (KonditionierungGroesse.Kuehlen, KonditionierungZeile.Tag, "Kuehl_Soll", 1),
            (KonditionierungGroesse.Kuehlen, KonditionierungZeile.Nacht, "Kuehl_Soll_Ausserhalb", 1),
            (KonditionierungGroesse.Lueftung, KonditionierungZeile.Nennwert, "Aussenluft", 1),
            (KonditionierungGroesse.Lueftung, KonditionierungZeile.Nacht, "Aussenluft_Ausserhalb", 1),
            (KonditionierungGroesse.Personen, KonditionierungZeile.Nennwert, "Personen_Waerme", 1),
            (KonditionierungGroesse.Personen, KonditionierungZeile.Tag, "Personen_Anteil", 100),
            (KonditionierungGroesse.Personen, KonditionierungZeile.Nacht, "Personen_Anteil_Ausserhalb", 100),
            (KonditionierungGroesse.Geraete, KonditionierungZeile.Nennwert, "Geraete_Leistung", 1),
            (KonditionierungGroesse.Geraete, KonditionierungZeile.Tag, "Geraete_Anteil", 100),
            (KonditionierungGroesse.Geraete, KonditionierungZeile.Nacht, "Geraete_Anteil_Ausserhalb", 100),
        };

        /// <summary>Die Spalten „außerhalb aus“ der Nachtzellen von Heizen und Kühlen.</summary>
        private static readonly (KonditionierungGroesse Groesse, string Spalte)[] PROFILAUS =
        {
            (KonditionierungGroesse.Heizen, "Heiz_Aus_Ausserhalb"),
            (KonditionierungGroesse.Kuehlen, "Kuehl_Aus_Ausserhalb"),
        };

        /// <summary>Die einzige Einheit der Außenluft, die die Lüftung der Konditionierung (1/h) trägt.</summary>
        private const string LUFTWECHSEL = "1/h";

        /// <summary>
        /// Die wählbaren Nutzungsprofile aus <c>Tab_Raumnutzungsprofil</c> mit dem Namen ihres Katalogs
        /// als Kategorie, nach Kategorie, Nummer und Bezeichner. Ein Profil ohne Wert für eine Größe
        /// (<see cref="Raumnutzungsgenerator"/>) ist ohne Werte; ein gesperrtes ist ausgeliefert.
        /// </summary>
        public static IReadOnlyList<KonditionierungProfilwahl> Profile()
        {
            var liste = new List<KonditionierungProfilwahl>();
            if (!DataRepository.TabelleVorhanden(RaumnutzungCtrl.TAB_PROFIL)) return liste;
            string katalog = DataRepository.TabelleVorhanden(RaumnutzungNormkategorienSchema.TAB_KATALOG)
                ? "(SELECT k.\"Bezeichner\" FROM \"Tab_Raumnutzungskatalog\" k WHERE k.\"ID\" = p.\"ID_Katalog\")" : "NULL";
            DataTable t = DataRepository.GetDataTable("SELECT p.*, " + katalog + " AS \"Kategorie\" FROM \"Tab_Raumnutzungsprofil\" p");
            foreach (DataRow r in t.Rows)
            {
                Raumnutzungsprofil p = Profilsatz(r);
                bool ohneWerte = Raumnutzungsgenerator.Erzeugen(p).All(g => g.Weg == Raumnutzungsweg.Keiner);
                liste.Add(new KonditionierungProfilwahl(p.Id, StilleDb.Text(r["Kategorie"]) ?? "", p.Nummer ?? "",
                    p.Bezeichner ?? "", p.Nummer ?? "", ohneWerte, p.Ausgeliefert));
            }
            return liste.OrderBy(p => p.Kategorie, StringComparer.CurrentCulture)
                .ThenBy(p => p.Nummer, StringComparer.Ordinal).ThenBy(p => p.Name, StringComparer.CurrentCulture).ToList();
        }

        /// <summary>
        /// Die Kennwerte des Profils <paramref name="id"/> als Konditionierung: je Größe eine Spalte mit
        /// den Zellen aus <see cref="PROFILZELLEN"/>, die Nacht mit dem Zeitfenster außerhalb des Betriebs
        /// (ohne Betriebszeit der Nutzungszeit), die Wochenendtage aus den Nutzungstagen der Woche.
        /// Eine Außenluft in einer anderen Einheit als 1/h bleibt aus. <c>null</c> ohne Profil.
        /// </summary>
        public static KonditionierungDaten? ProfilLesen(long id)
        {
            if (!DataRepository.TabelleVorhanden(RaumnutzungCtrl.TAB_PROFIL)) return null;
            DataTable t = DataRepository.GetDataTable("SELECT * FROM \"Tab_Raumnutzungsprofil\" WHERE \"ID\" = ?", new DbParam("?", id));
            if (t.Rows.Count == 0) return null;
            DataRow r = t.Rows[0];
            bool luftFremd = StilleDb.Text(StilleDb.Feld(r, "Aussenluft_Einheit")) is { Length: > 0 } einheit
                && !string.Equals(einheit.Trim(), LUFTWECHSEL, StringComparison.Ordinal);
            var spalten = new Dictionary<KonditionierungGroesse, KonditionierungSpalte>();
            KonditionierungSpalte Spalte(KonditionierungGroesse g) =>
                spalten.TryGetValue(g, out var s) ? s : spalten[g] = new KonditionierungSpalte();
            foreach (var (groesse, zeile, spalte, faktor) in PROFILZELLEN)
            {
                if (groesse == KonditionierungGroesse.Lueftung && luftFremd) continue;
                if (Kommazahl(StilleDb.Feld(r, spalte)) is double w) Spalte(groesse).Zelle(zeile).Wert = w * faktor;
            }
            foreach (var (groesse, spalte) in PROFILAUS)
                if (StilleDb.Zahl(StilleDb.Feld(r, spalte)) != 0)
                {
                    Spalte(groesse).Nacht.Aus = true;
                    Spalte(groesse).Nacht.Wert = null;
                }
            int? nachtVon = Ganzzahl(StilleDb.Feld(r, "Betrieb_Bis")) ?? Ganzzahl(StilleDb.Feld(r, "Nutzung_Bis"));
            int? nachtBis = Ganzzahl(StilleDb.Feld(r, "Betrieb_Von")) ?? Ganzzahl(StilleDb.Feld(r, "Nutzung_Von"));
            foreach (KonditionierungSpalte s in spalten.Values.Where(s => !s.Nacht.Leer))
            {
                s.Nacht.Von = nachtVon;
                s.Nacht.Bis = nachtBis;
            }
            string? woche = StilleDb.Text(StilleDb.Feld(r, "Nutzungstage_Woche"))?.Trim();
            return new KonditionierungDaten(spalten)
            {
                Wochenendtage = woche is { Length: 7 } && woche.All(c => c == '0' || c == '1')
                    ? Enumerable.Range(0, 7).Where(d => woche[d] == '0').ToList()
                    : null,
            };
        }

        /// <summary>
        /// Speichert die Konditionierung als neues, eigenes Nutzungsprofil (ohne Katalog) unter dem
        /// Namen: die Zellen von <see cref="PROFILZELLEN"/> als Kennwerte, ein Nacht-Zeitfenster als
        /// Betriebszeit, die Wochenendtage als Nutzungstage der Woche. Abgewiesen mit Meldung: ohne
        /// Tabelle, ein leerer oder schon vergebener Name (ohne Rücksicht auf Groß- und Kleinschreibung).
        /// </summary>
        public static (long? Id, string? Meldung) ProfilSpeichern(string name, KonditionierungDaten daten)
        {
            string bezeichner = (name ?? "").Trim();
            if (!DataRepository.TabelleVorhanden(RaumnutzungCtrl.TAB_PROFIL)) return (null, Resource.RAUMNUTZUNG_MSG_SCHEMA_FEHLT);
            if (bezeichner.Length == 0 || daten == null) return (null, Resource.KOND_MSG_VORLAGE_NAME_UNGUELTIG);
            var spalten = new List<string> { "Bezeichner", "ReadOnly" };
            var werte = new List<DbParam> { new DbParam("?", bezeichner), new DbParam("?", 0) };
            void Setzen(string spalte, object? wert)
            {
                spalten.Add(spalte);
                werte.Add(new DbParam("?", wert ?? DBNull.Value));
            }
            foreach (var (groesse, zeile, spalte, faktor) in PROFILZELLEN)
                if (daten.Spalte(groesse)?.Zelle(zeile) is { Aus: false, Wert: double w }) Setzen(spalte, w / faktor);
            foreach (var (groesse, spalte) in PROFILAUS)
                if (daten.Spalte(groesse)?.Nacht.Aus == true) Setzen(spalte, 1);
            if (daten.Spalte(KonditionierungGroesse.Lueftung)?.Nennwert is { Aus: false, Wert: double }) Setzen("Aussenluft_Einheit", LUFTWECHSEL);
            KonditionierungZelle? nacht = daten.Spalte(KonditionierungGroesse.Heizen)?.Nacht;
            if (nacht?.Von is int von) Setzen("Betrieb_Bis", von);
            if (nacht?.Bis is int bis) Setzen("Betrieb_Von", bis);
            if (daten.Wochenendtage is { } frei)
                Setzen("Nutzungstage_Woche", new string(Enumerable.Range(0, 7).Select(d => frei.Contains(d) ? '0' : '1').ToArray()));
            using (DbVorgang v = DataRepository.Vorgang())
            {
                if (StilleDb.Zahl(v.Skalar("SELECT COUNT(*) FROM \"Tab_Raumnutzungsprofil\" WHERE \"Bezeichner\" = ? COLLATE NOCASE",
                        new DbParam("?", bezeichner))) > 0)
                    return (null, Resource.KOND_MSG_VORLAGE_NAME_DOPPELT);
                long id = v.EinfuegenUndId("INSERT INTO \"Tab_Raumnutzungsprofil\" (" + string.Join(", ", spalten.Select(s => "\"" + s + "\""))
                    + ") VALUES (" + string.Join(", ", spalten.Select(_ => "?")) + ")", werte.ToArray());
                v.Commit();
                return (id, null);
            }
        }

        /// <summary>Ein Profil aus einer Zeile von <c>Tab_Raumnutzungsprofil</c>: Nummer, Bezeichner und die Kennwerte.</summary>
        private static Raumnutzungsprofil Profilsatz(DataRow r)
        {
            var p = new Raumnutzungsprofil
            {
                Id = StilleDb.Zahl(StilleDb.Feld(r, "ID")),
                Nummer = StilleDb.Text(StilleDb.Feld(r, "Nummer")),
                Bezeichner = StilleDb.Text(StilleDb.Feld(r, "Bezeichner")),
                Ausgeliefert = StilleDb.Zahl(StilleDb.Feld(r, "ReadOnly")) != 0,
            };
            foreach (var (spalte, _) in RaumnutzungSchema.SPALTEN_KENNWERTE)
            {
                object w = StilleDb.Feld(r, spalte);
                var eig = typeof(Raumnutzungsprofil).GetProperty(spalte);
                if (w == null || w is DBNull || eig == null) continue;
                Type typ = Nullable.GetUnderlyingType(eig.PropertyType) ?? eig.PropertyType;
                eig.SetValue(p, typ == typeof(bool) ? StilleDb.Zahl(w) != 0 : Convert.ChangeType(w, typ, CultureInfo.InvariantCulture));
            }
            return p;
        }

        private static double? Kommazahl(object? w) =>
            w == null || w is DBNull ? null : Convert.ToDouble(w, CultureInfo.InvariantCulture);

        private static int? Ganzzahl(object? w) =>
            w == null || w is DBNull ? null : Convert.ToInt32(w, CultureInfo.InvariantCulture);
    }
}
