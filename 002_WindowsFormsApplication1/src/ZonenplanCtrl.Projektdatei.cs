using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1;

public static partial class ZonenplanCtrl
{
    /// <summary>
    /// Übernimmt, was eine Projektdatei über die Nutzung sagt: das Profil <paramref name="profil"/>
    /// (wie <see cref="NutzungUebernehmen"/>) und die Kalender von <paramref name="konditionierung"/>.
    /// Mit <paramref name="idZone"/> gilt beides der Zone (das Profil ersetzt ihre Kalender); ohne
    /// gilt es dem Gebäude: das Profil jeder Zone des Gebäudes, die noch keines trägt (vorhandene
    /// Kalender bleiben), die Kalender dem Gebäude selbst. Ein Kalender der Datei ersetzt den
    /// bisherigen derselben Größe. Fläche und Höhe ohne Angabe nimmt es von der Zone.
    /// </summary>
    /// <returns><c>null</c>, wenn übernommen; sonst der Hinweis, warum nicht.</returns>
    internal static string? ProjektdateiUebernehmen(int idGebaeude, int? idZone, Zonenkonditionierung? konditionierung,
        Planprofil? profil, double? nutzflaeche, double? raumhoehe, ICollection<string>? ungesetzt, bool imVorgang)
    {
        DataTable zonen = DataRepository.GetDataTable("SELECT * FROM \"Tab_Zone\" WHERE \"ID_Gebaeude\" = ?"
            + (idZone.HasValue ? " AND \"ID\" = ?" : "") + " ORDER BY \"ID\"",
            idZone.HasValue ? new[] { new DbParam("@g", idGebaeude), new DbParam("@z", idZone.Value) } : new[] { new DbParam("@g", idGebaeude) });
        if (idZone.HasValue && zonen.Rows.Count == 0)
            return WindowsFormsApplication1.MyResource.Resource.ZPG_MSG_KEINE_ZONE;

        if (profil != null)
        {
            foreach (DataRow r in zonen.Rows)
            {
                if (!idZone.HasValue && !string.IsNullOrWhiteSpace(Text(r, "Nutzungsprofil")))
                    continue;
                string? hinweis = NutzungUebernehmen(idGebaeude, Convert.ToInt32(r["ID"], Inv), profil,
                    nutzflaeche ?? Zahl(r, "Nutzflaeche"), raumhoehe ?? Zahl(r, "Raumhoehe"), idZone.HasValue, ungesetzt, imVorgang);
                if (hinweis != null)
                    return hinweis;
            }
        }

        var kalender = (konditionierung?.Groessen ?? []).Where(g => g?.Kalender != null).ToList();
        if (kalender.Count == 0)
            return null;
        DbVorgang? laufend = imVorgang ? Vorgangsklammer.Aktueller : null;
        DbVorgang v = laufend ?? DataRepository.Vorgang();
        try
        {
            string eigner = idZone.HasValue ? "\"ID_Zone\" = ?" : "\"ID_Gebaeude\" = ? AND \"ID_Zone\" IS NULL";
            DbParam Eigner() => idZone.HasValue ? new DbParam("@z", idZone.Value) : new DbParam("@g", idGebaeude);
            foreach (Groessenkonditionierung g in kalender)
            {
                Konditionierungskalender k = g.Kalender!;
                string kennwort = Konditionierungsgroessen.Kennwort(k.Groesse);
                v.Ausfuehren("DELETE FROM \"Tab_Konditionierungsperiode\" WHERE \"ID_Kalender\" IN "
                    + "(SELECT \"ID\" FROM \"Tab_Konditionierungskalender\" WHERE " + eigner + " AND \"Groesse\" = ?)",
                    Eigner(), new DbParam("@k", kennwort));
                v.Ausfuehren("DELETE FROM \"Tab_Konditionierungskalender\" WHERE " + eigner + " AND \"Groesse\" = ?",
                    Eigner(), new DbParam("@k", kennwort));
                IReadOnlyList<double> standard = k.Standardwoche;
                (object wert, object woche) = Angabe(k.Grundangabe, standard);
                int idKalender = v.EinfuegenUndId("INSERT INTO \"Tab_Konditionierungskalender\" (\"ID_Gebaeude\", \"ID_Zone\", "
                    + "\"Groesse\", \"Nutzung\", \"Wert\", \"Woche\", \"Nennwert\") VALUES (?, ?, ?, ?, ?, ?, ?)",
                    new DbParam("@g", idGebaeude), new DbParam("@z", (object?)idZone ?? DBNull.Value),
                    new DbParam("@k", kennwort), new DbParam("@n", konditionierung!.Zone ?? ""), new DbParam("@w", wert),
                    new DbParam("@wo", woche), new DbParam("@nw", (object?)(k.Nennwert ?? g.NennwertDatei) ?? DBNull.Value));
                foreach (Kalenderregel p in k.Perioden)
                {
                    (object pWert, object pWoche) = Angabe(p.Angabe, standard);
                    v.Ausfuehren("INSERT INTO \"Tab_Konditionierungsperiode\" (\"ID_Kalender\", \"Beginn\", \"Ende\", \"Rang\", "
                        + "\"Art\", \"Bezeichner\", \"Feiertagsregel\", \"Wert\", \"Woche\") VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?)",
                        new DbParam("@k", idKalender),
                        new DbParam("@b", p.IstFeiertag ? DBNull.Value : p.Beginn), new DbParam("@e", p.IstFeiertag ? DBNull.Value : p.Ende),
                        new DbParam("@r", p.Rang), new DbParam("@a", (object?)p.Art ?? DBNull.Value),
                        new DbParam("@n", (object?)p.Bezeichner ?? DBNull.Value),
                        new DbParam("@f", (object?)p.Feiertagsregel ?? DBNull.Value), new DbParam("@w", pWert), new DbParam("@wo", pWoche));
                }
            }
            if (laufend == null) v.Commit();
        }
        catch
        {
            if (laufend == null) v.Rollback();
            throw;
        }
        finally
        {
            if (laufend == null) v.Dispose();
        }
        return null;
    }

    /// <summary>
    /// Wert und Woche einer Angabe, wie der Kalender sie speichert: ein fester Wert als Wert, eine
    /// Woche (auch „wie Wochentag“, über die Standardwoche aufgelöst) als 168 Stundenwerte mit
    /// Semikolon, leer wo kein Wert; abgeschaltet ohne beides.
    /// </summary>
    private static (object Wert, object Woche) Angabe(Kalenderangabe? a, IReadOnlyList<double> standard)
    {
        if (a == null || a.Art == Angabeart.Aus)
            return (DBNull.Value, DBNull.Value);
        if (a.Art == Angabeart.Wert)
            return (a.Wert, DBNull.Value);
        var teile = new string[Kalenderwoche.LAENGE];
        for (int t = 0; t < Kalenderwoche.TAGE; t++)
            for (int h = 0; h < Kalenderwoche.STUNDEN; h++)
            {
                double x = a.Stundenwert(t, h, standard);
                teile[Kalenderwoche.Stelle(t, h)] = double.IsFinite(x) ? x.ToString("R", Inv) : "";
            }
        return (DBNull.Value, string.Join(";", teile));
    }
}
