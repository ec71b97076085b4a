using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    public partial class GebaeudeZonenCtrl
    {
        /// <summary>
        /// Ergebnis des Schreibens eines Bauteilvorschlags: ob es gelang, die Meldung, die erste
        /// geschriebene Zone, alle geschriebenen Zonen in der Reihenfolge des Vorschlags (null, wenn
        /// nur <see cref="Zone"/> geschrieben wurde) und die Zuordnungen der Dateielemente zu den
        /// neuen Sätzen.
        /// </summary>
        internal sealed record Vorschlagsergebnis(bool Ok, string Meldung, ZoneModel Zone,
            IReadOnlyList<ZoneModel> Zonen, IReadOnlyList<GebaeudeQuellzuordnung> Zuordnungen);

        /// <summary>
        /// Schreibt den Bauteilvorschlag eines Imports im Vorgang als Zonen und Bauteile des Gebäudes:
        /// die Aufbauten des Vorschlags (negative ID), die ein Bauteil nutzt, als Projektaufbauten, je
        /// Vorschlagszone eine neue Zone (Rang nach den vorhandenen) und ihre Bauteile in der
        /// Reihenfolge des Vorschlags. Verweise auf Vorschlagszonen und -aufbauten zeigen danach auf
        /// die neuen Sätze; ein Verweis auf einen Vorschlagsaufbau, den der Vorschlag nicht führt,
        /// entfällt. Ohne <paramref name="nebenBestand"/> werden die bisherigen Zonen und Bauteile des
        /// Gebäudes zuvor entfernt. Der Vorschlag selbst bleibt unverändert; das Ergebnis trägt
        /// Kopien mit den neuen IDs und die Zuordnungen der Dateikennungen zu den neuen Sätzen.
        /// </summary>
        internal Vorschlagsergebnis VorschlagSchreiben(int idGebaeude, GebaeudeBauteilvorschlag vorschlag, DbVorgang v,
            bool nebenBestand)
        {
            if (vorschlag == null || vorschlag.Zonen.Count == 0)
                return new Vorschlagsergebnis(false, Resource.GEBMZ_MSG_OHNE_ZONEN, null, null, Array.Empty<GebaeudeQuellzuordnung>());
            object projekt = v.Skalar("SELECT \"ID_Projekt\" FROM \"Tab_Gebaeude\" WHERE \"ID\" = ?", new DbParam("@g", idGebaeude));
            if (projekt == null || projekt is DBNull || Convert.ToInt32(projekt, CultureInfo.InvariantCulture) <= 0)
                return new Vorschlagsergebnis(false, Meldung(Resource.GEBMZ_MSG_KEINE_PROJEKTKOPIE,
                    idGebaeude.ToString(CultureInfo.InvariantCulture)), null, null, Array.Empty<GebaeudeQuellzuordnung>());
            int idProjekt = Convert.ToInt32(projekt, CultureInfo.InvariantCulture);

            if (!nebenBestand)
            {
                v.Ausfuehren("DELETE FROM \"Tab_Bauteil\" WHERE \"ID_Zone\" IN (SELECT \"ID\" FROM \"Tab_Zone\" WHERE \"ID_Gebaeude\" = ?)",
                    new DbParam("@g", idGebaeude));
                v.Ausfuehren("DELETE FROM \"Tab_Zone\" WHERE \"ID_Gebaeude\" = ?", new DbParam("@g", idGebaeude));
            }

            var zuordnungen = new List<GebaeudeQuellzuordnung>();
            var benutzt = new HashSet<int>(vorschlag.Zonen.SelectMany(z => z.Bauteile ?? new List<BauteilModel>())
                .Where(b => b?.ID_Aufbau is < 0).Select(b => b.ID_Aufbau.Value));
            var aufbauten = new Dictionary<int, int>();
            foreach (GebaeudeAufbauzeile a in vorschlag.Aufbauten)
            {
                if (a?.Aufbau == null || !benutzt.Contains(a.Aufbau.ID) || aufbauten.ContainsKey(a.Aufbau.ID)) continue;
                int id = BauteilaufbauCtrl.ProjektaufbauEinfuegen(v, idProjekt, a.Aufbau);
                aufbauten[a.Aufbau.ID] = id;
                if (!string.IsNullOrEmpty(a.Kennung))
                    zuordnungen.Add(new GebaeudeQuellzuordnung(a.Quelltyp, a.Kennung, ImportZiel.Aufbau, id));
            }

            int rang = Convert.ToInt32(v.Skalar("SELECT COALESCE(MAX(\"Rang\"), 0) FROM \"Tab_Zone\" WHERE \"ID_Gebaeude\" = ?",
                new DbParam("@g", idGebaeude)), CultureInfo.InvariantCulture);
            var zonen = new List<ZoneModel>();
            var zonenIds = new Dictionary<int, int>();
            foreach (ZoneModel vz in vorschlag.Zonen)
            {
                ZoneModel z = vz.Kopie();
                z.ID_Gebaeude = idGebaeude;
                z.ID = ZoneEinfuegen(v, z, ++rang);
                zonenIds.TryAdd(vz.ID, z.ID);
                zonen.Add(z);
                if (!string.IsNullOrEmpty(vz.Quellkennung))
                    zuordnungen.Add(new GebaeudeQuellzuordnung(QUELLTYP_ZONE, vz.Quellkennung, ImportZiel.Zone, z.ID));
            }

            // Räume ohne Ziel gehören zur ersten Zone; ein Ziel außerhalb des Vorschlags bleibt ohne Zuordnung.
            foreach (GebaeudeQuellzuordnung r in vorschlag.Raeume)
            {
                if (r == null || string.IsNullOrEmpty(r.Quellkennung)) continue;
                int? ziel = r.ZielId is int id ? (zonenIds.TryGetValue(id, out int neu) ? neu : null) : zonen[0].ID;
                if (ziel.HasValue)
                    zuordnungen.Add(r with { Ziel = ImportZiel.Zone, ZielId = ziel });
            }

            for (int i = 0; i < zonen.Count; i++)
            {
                var bauteile = new List<BauteilModel>();
                int j = 0;
                foreach (BauteilModel vb in vorschlag.Zonen[i].Bauteile ?? new List<BauteilModel>())
                {
                    BauteilModel b = vb.Kopie();
                    b.ID_Zone = zonen[i].ID;
                    if (b.ID_Nachbarzone is int n && zonenIds.TryGetValue(n, out int nachbar)) b.ID_Nachbarzone = nachbar;
                    if (b.ID_Aufbau is int a)
                        b.ID_Aufbau = aufbauten.TryGetValue(a, out int aufbau) ? aufbau : a < 0 ? null : a;
                    b.Rang = ++j;
                    BauteilEinfuegen(v, b);
                    // Alle Spalten, die das Modell trägt, mit der Herkunft des Vorschlags.
                    BauteilAktualisieren(v, b, false);
                    bauteile.Add(b);
                }
                zonen[i].Bauteile = bauteile;
            }

            // Die n-te Zeile einer Zone gehört zu ihrem n-ten Bauteil.
            var zaehler = new int[zonen.Count];
            foreach (GebaeudeBauteilzeile zeile in vorschlag.Zeilen)
            {
                if (zeile == null || zeile.Zone < 0 || zeile.Zone >= zonen.Count) continue;
                int k = zaehler[zeile.Zone]++;
                if (k < zonen[zeile.Zone].Bauteile.Count && zeile.Quelltyp != null && !string.IsNullOrEmpty(zeile.Kennung))
                    zuordnungen.Add(new GebaeudeQuellzuordnung(zeile.Quelltyp, zeile.Kennung, ImportZiel.Bauteil,
                        zonen[zeile.Zone].Bauteile[k].ID));
            }
            return new Vorschlagsergebnis(true, "", zonen[0], zonen, zuordnungen);
        }

        /// <summary>Der Quelltyp der Zuordnung einer Zone des Vorschlags.</summary>
        internal const string QUELLTYP_ZONE = "ZONE";

        /// <summary>
        /// Schreibt eine Zone im laufenden Vorgang in ihre Zeile von Tab_Zone zurück: jede Spalte der
        /// Tabelle, zu der das Modell eine gleichnamige Eigenschaft trägt (ohne ID).
        /// </summary>
        internal static void ZoneAktualisieren(DbVorgang v, ZoneModel z)
        {
            var werte = Zonenwerte(v, z);
            if (werte.Count == 0) return;
            v.Ausfuehren("UPDATE \"Tab_Zone\" SET " + string.Join(", ", werte.Select(w => "\"" + w.Spalte + "\" = ?"))
                + " WHERE \"ID\" = ?", werte.Select(w => new DbParam("@" + w.Spalte, w.Wert ?? DBNull.Value))
                .Append(new DbParam("@id", z.ID)).ToArray());
        }

        private static int ZoneEinfuegen(DbVorgang v, ZoneModel z, int rang)
        {
            var werte = Zonenwerte(v, z);
            if (werte.Any(w => w.Spalte == "Rang")) werte.RemoveAll(w => w.Spalte == "Rang");
            werte.Add(("Rang", rang));
            return v.EinfuegenUndId("INSERT INTO \"Tab_Zone\" (" + string.Join(", ", werte.Select(w => "\"" + w.Spalte + "\""))
                + ") VALUES (" + string.Join(", ", werte.Select(_ => "?")) + ")",
                werte.Select(w => new DbParam("@" + w.Spalte, w.Wert ?? DBNull.Value)).ToArray());
        }

        /// <summary>Die Spalten von Tab_Zone (ohne ID) mit dem Wert der gleichnamigen Eigenschaft der Zone.</summary>
        private static List<(string Spalte, object? Wert)> Zonenwerte(DbVorgang v, ZoneModel z)
        {
            var werte = new List<(string Spalte, object? Wert)>();
            foreach (System.Data.DataRow r in v.Lese("PRAGMA table_info(\"Tab_Zone\")").Rows)
            {
                string spalte = Convert.ToString(r["name"], CultureInfo.InvariantCulture) ?? "";
                var eig = typeof(ZoneModel).GetProperty(spalte, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
                if (eig == null || !eig.CanRead || spalte == "ID") continue;
                Type basis = Nullable.GetUnderlyingType(eig.PropertyType) ?? eig.PropertyType;
                if (basis != typeof(string) && !basis.IsPrimitive) continue;
                werte.Add((spalte, eig.GetValue(z)));
            }
            return werte;
        }
    }
}
