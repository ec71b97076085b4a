using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EPOS.UI.Dialoge.Bedarf;
using WindowsFormsApplication1.MyResource;
using WindowsFormsApplication1.Zeichnung;

namespace WindowsFormsApplication1
{
    public static partial class Konditionierungdatenweg
    {
        /// <summary>Die Stunden einer Woche.</summary>
        private const int WOCHENSTUNDEN = 168;

        /// <summary>
        /// Das Bild einer Woche aus ihren 168 Stundenwerten (Montag zuerst) als Stundenprofil mit
        /// einem Teilstrich je Tag; eine Stunde ohne Wert (NaN) bleibt eine Lücke.
        /// </summary>
        public static Zeichenmodell Wochenbild(double[] woche) =>
            ChartRenderer.StundenprofilModell(Resource.KOND_LBL_VORSCHAU_WOCHE, woche, 24, Resource.KOND_LBL_WOCHENTAG, "", "");

        /// <summary>
        /// Die Woche des Nutzungsprofils <paramref name="id"/> aus seinen Nutzungstagen
        /// (<c>Nutzungstage_Woche</c>, Montag zuerst, 1 = genutzt) und seiner Nutzungszeit
        /// (<c>Nutzung_Von</c> bis <c>Nutzung_Bis</c>, über Mitternacht, wo das Ende vor dem Beginn
        /// liegt; ohne Nutzungszeit der ganze Tag): 1 in einer genutzten Stunde, sonst 0.
        /// <c>null</c> ohne Profil oder ohne gültige Nutzungstage.
        /// </summary>
        public static double[]? Profilwoche(long id)
        {
            if (!DataRepository.TabelleVorhanden(RaumnutzungCtrl.TAB_PROFIL)) return null;
            DataTable t = DataRepository.GetDataTable("SELECT * FROM \"Tab_Raumnutzungsprofil\" WHERE \"ID\" = ?", new DbParam("?", id));
            if (t.Rows.Count == 0) return null;
            DataRow r = t.Rows[0];
            string? tage = StilleDb.Text(StilleDb.Feld(r, "Nutzungstage_Woche"))?.Trim();
            if (tage is not { Length: 7 } || !tage.All(c => c == '0' || c == '1')) return null;
            int von = Ganzzahl(StilleDb.Feld(r, "Nutzung_Von")) ?? 0, bis = Ganzzahl(StilleDb.Feld(r, "Nutzung_Bis")) ?? 24;
            var woche = new double[WOCHENSTUNDEN];
            for (int h = 0; h < WOCHENSTUNDEN; h++)
            {
                int stunde = h % 24;
                bool genutzt = von < bis ? stunde >= von && stunde < bis : stunde >= von || stunde < bis;
                woche[h] = tage[h / 24] == '1' && genutzt ? 1 : 0;
            }
            return woche;
        }

        /// <summary>
        /// Die Umkehrung von <see cref="Profilwoche"/>: schreibt die Woche (168 Stundenwerte, Montag zuerst) einer
        /// Größe in das Nutzungsprofil <paramref name="id"/>. Genutzt sind die Stunden mit dem Tageswert – dem
        /// größten Wert der Woche, beim Kühlen dem kleinsten –; ihre Tage werden die Nutzungstage, die früheste
        /// und späteste Stunde die Nutzungszeit. Der Tageswert geht in die Zelle Tag der Größe (ohne sie in den
        /// Nennwert), der übrige Wert in die Nacht, eine Stunde ohne Wert schaltet außerhalb aus
        /// (<see cref="PROFILZELLEN"/>, <see cref="PROFILAUS"/>). Überschreibend bleibt ein ausgeliefertes Profil
        /// stehen; sonst entsteht eine eigene Kopie unter dem Namen. Null bei Erfolg, sonst die Meldung.
        /// </summary>
        public static string? ProfilwocheSchreiben(long id, bool ueberschreiben, string? name, KonditionierungGroesse groesse, double[] woche)
        {
            if (!DataRepository.TabelleVorhanden(RaumnutzungCtrl.TAB_PROFIL)) return Resource.RAUMNUTZUNG_MSG_SCHEMA_FEHLT;
            List<double> werte = (woche ?? Array.Empty<double>()).Where(x => !double.IsNaN(x)).ToList();
            if (woche is not { Length: WOCHENSTUNDEN } || werte.Count == 0) return Resource.KOND_MSG_WOCHE_LAENGE;
            double tag = groesse == KonditionierungGroesse.Kuehlen ? werte.Min() : werte.Max();
            double? nacht = woche.Any(double.IsNaN) ? null : werte.Where(x => x != tag).Cast<double?>().FirstOrDefault();
            var genutzt = Enumerable.Range(0, WOCHENSTUNDEN).Where(h => woche[h] == tag).ToList();
            var spalten = new List<(string Spalte, object Wert)>
            {
                ("Nutzungstage_Woche", new string(Enumerable.Range(0, 7).Select(d => genutzt.Any(h => h / 24 == d) ? '1' : '0').ToArray())),
                ("Nutzung_Von", genutzt.Min(h => h % 24)),
                ("Nutzung_Bis", genutzt.Max(h => h % 24) + 1),
            };
            var zellen = PROFILZELLEN.Where(z => z.Groesse == groesse).ToList();
            var t = zellen.FirstOrDefault(z => z.Zeile == KonditionierungZeile.Tag);
            if (t.Spalte == null) t = zellen.FirstOrDefault(z => z.Zeile == KonditionierungZeile.Nennwert);
            if (t.Spalte != null) spalten.Add((t.Spalte, tag / t.Faktor));
            var n = zellen.FirstOrDefault(z => z.Zeile == KonditionierungZeile.Nacht);
            if (n.Spalte != null) spalten.Add((n.Spalte, nacht is double w ? w / n.Faktor : DBNull.Value));
            foreach (var (_, spalte) in PROFILAUS.Where(a => a.Groesse == groesse))
                spalten.Add((spalte, woche.Any(double.IsNaN) ? 1 : 0));
            if (groesse == KonditionierungGroesse.Lueftung) spalten.Add(("Aussenluft_Einheit", LUFTWECHSEL));
            using DbVorgang v = DataRepository.Vorgang();
            DataTable alt = v.Lese("SELECT * FROM \"Tab_Raumnutzungsprofil\" WHERE \"ID\" = ?", new DbParam("?", id));
            if (alt.Rows.Count == 0) return Resource.RAUMNUTZUNG_MSG_PROFIL_FEHLT;
            long ziel = id;
            if (ueberschreiben)
            {
                if (StilleDb.Zahl(StilleDb.Feld(alt.Rows[0], "ReadOnly")) != 0) return Resource.RAUMNUTZUNG_MSG_AUSGELIEFERT;
            }
            else
            {
                string bezeichner = (name ?? "").Trim();
                if (bezeichner.Length == 0) return Resource.KOND_MSG_VORLAGE_NAME_UNGUELTIG;
                if (StilleDb.Zahl(v.Skalar("SELECT COUNT(*) FROM \"Tab_Raumnutzungsprofil\" WHERE \"Bezeichner\" = ? COLLATE NOCASE",
                        new DbParam("?", bezeichner))) > 0)
                    return Resource.KOND_MSG_VORLAGE_NAME_DOPPELT;
                // Die Kopie trägt alle Kennwerte des Vorbilds, einen eigenen Namen und ist nicht ausgeliefert.
                var kopie = alt.Columns.Cast<DataColumn>().Select(c => c.ColumnName).Where(c => c != "ID").ToList();
                ziel = v.EinfuegenUndId("INSERT INTO \"Tab_Raumnutzungsprofil\" (" + string.Join(", ", kopie.Select(c => "\"" + c + "\""))
                    + ") VALUES (" + string.Join(", ", kopie.Select(_ => "?")) + ")",
                    kopie.Select(c => new DbParam("?", c == "Bezeichner" ? bezeichner : c == "ReadOnly" ? 0 : alt.Rows[0][c])).ToArray());
            }
            v.Ausfuehren("UPDATE \"Tab_Raumnutzungsprofil\" SET " + string.Join(", ", spalten.Select(s => "\"" + s.Spalte + "\" = ?"))
                + " WHERE \"ID\" = ?", spalten.Select(s => new DbParam("?", s.Wert)).Append(new DbParam("?", ziel)).ToArray());
            v.Commit();
            return null;
        }
    }
}
