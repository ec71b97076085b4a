using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace WindowsFormsApplication1;

/// <summary>
/// Datenbankseite des Zonenplans: legt einer Zone ein Raumnutzungsprofil auf.
/// </summary>
public static partial class ZonenplanCtrl
{
    private static readonly IFormatProvider Inv = CultureInfo.InvariantCulture;

    /// <summary>Wärmeabgabe je Person in W, wenn das Profil keine trägt.</summary>
    internal const double PERSONEN_WAERME_VORGABE_W = 70.0;

    /// <summary>
    /// Übernimmt das Profil <paramref name="profil"/> für die Zone <paramref name="idZone"/>: die
    /// Zone trägt danach den Profilschlüssel in <c>Nutzungsprofil</c>, und je Größe, für die das
    /// Profil einen Kennwert führt, entsteht ein Kalender der Zone mit der Nutzung des Profils.
    /// Heiz- und Kühlsoll tragen die Temperatur als Wert; Lüftung, Personen und Geräte den
    /// Nennwert (Luftwechsel in 1/h, Wärme in W über <paramref name="nutzflaeche"/>) und als Wert
    /// ihren Anteil. Eine Größe, deren Wert sich nicht bilden lässt, bleibt ungesetzt und wird in
    /// <paramref name="ungesetzt"/> genannt.
    /// </summary>
    /// <param name="raumhoehe">Die lichte Höhe in m, für den Luftwechsel aus der Außenluft.</param>
    /// <param name="ersetzen">Gesetzt, werden vorhandene Kalender der Zone für die Größen des
    /// Profils entfernt; sonst behält eine Größe mit Kalender diesen.</param>
    /// <param name="ungesetzt">Nimmt die Kennwörter der ungesetzten Größen auf; darf fehlen.</param>
    /// <param name="imVorgang">Gesetzt, schreibt es im laufenden Vorgang (<see cref="Vorgangsklammer"/>),
    /// sonst in einem eigenen.</param>
    /// <returns><c>null</c>, wenn übernommen; sonst der Hinweis, warum nicht.</returns>
    internal static string? NutzungUebernehmen(int idGebaeude, int idZone, Planprofil profil,
        double? nutzflaeche, double? raumhoehe, bool ersetzen, ICollection<string>? ungesetzt, bool imVorgang)
    {
        // A profile the catalogue does not hold has no values to take over.
        if (profil?.Id is not long idProfil || profil.NichtImKatalog)
            return WindowsFormsApplication1.MyResource.Resource.ZPG_HINW_NUTZUNGSART_KATALOG;
        DataTable t = DataRepository.GetDataTable("SELECT * FROM \"Tab_Raumnutzungsprofil\" WHERE \"ID\" = ?",
            new DbParam("@p", idProfil));
        if (t.Rows.Count == 0)
            return WindowsFormsApplication1.MyResource.Resource.ZPG_HINW_NUTZUNGSART_KATALOG;
        if (DataRepository.GetDataTable("SELECT \"ID\" FROM \"Tab_Zone\" WHERE \"ID\" = ? AND \"ID_Gebaeude\" = ?",
                new DbParam("@z", idZone), new DbParam("@g", idGebaeude)).Rows.Count == 0)
            return WindowsFormsApplication1.MyResource.Resource.ZPG_MSG_KEINE_ZONE;

        List<(Konditionierungsgroesse Groesse, double Wert, double? Nennwert)> kalender = new();
        foreach (Konditionierungsgroesse g in Konditionierungsgroessen.Alle)
        {
            switch (Kalenderwerte(t.Rows[0], g, nutzflaeche, raumhoehe))
            {
                case null: break;                                        // das Profil führt die Größe nicht
                case { Wert: double w } k when Konditionierungsgroessen.ImBereich(g, w):
                    kalender.Add((g, w, k.Nennwert));
                    break;
                default:
                    ungesetzt?.Add(Konditionierungsgroessen.Kennwort(g));
                    break;
            }
        }

        DbVorgang? laufend = imVorgang ? Vorgangsklammer.Aktueller : null;
        DbVorgang v = laufend ?? DataRepository.Vorgang();
        try
        {
            if (RaumnutzungSchema.ZonenspalteVorhanden())
                v.Ausfuehren("UPDATE \"Tab_Zone\" SET \"Nutzungsprofil\" = ? WHERE \"ID\" = ?",
                    new DbParam("@n", profil.Schluessel), new DbParam("@z", idZone));
            foreach ((Konditionierungsgroesse g, double wert, double? nennwert) in kalender)
            {
                string kennwort = Konditionierungsgroessen.Kennwort(g);
                if (ersetzen)
                {
                    v.Ausfuehren("DELETE FROM \"Tab_Konditionierungsperiode\" WHERE \"ID_Kalender\" IN "
                        + "(SELECT \"ID\" FROM \"Tab_Konditionierungskalender\" WHERE \"ID_Zone\" = ? AND \"Groesse\" = ?)",
                        new DbParam("@z", idZone), new DbParam("@k", kennwort));
                    v.Ausfuehren("DELETE FROM \"Tab_Konditionierungskalender\" WHERE \"ID_Zone\" = ? AND \"Groesse\" = ?",
                        new DbParam("@z", idZone), new DbParam("@k", kennwort));
                }
                else if (Convert.ToInt64(v.Skalar("SELECT COUNT(*) FROM \"Tab_Konditionierungskalender\" "
                             + "WHERE \"ID_Zone\" = ? AND \"Groesse\" = ?",
                             new DbParam("@z", idZone), new DbParam("@k", kennwort)), Inv) > 0)
                    continue;
                v.Ausfuehren("INSERT INTO \"Tab_Konditionierungskalender\" (\"ID_Gebaeude\", \"ID_Zone\", \"Groesse\", "
                    + "\"Nutzung\", \"Wert\", \"Nennwert\") VALUES (?, ?, ?, ?, ?, ?)",
                    new DbParam("@g", idGebaeude), new DbParam("@z", idZone), new DbParam("@k", kennwort),
                    new DbParam("@n", profil.Name ?? ""), new DbParam("@w", wert),
                    new DbParam("@nw", nennwert ?? (object)DBNull.Value));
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
    /// Wert und Nennwert des Kalenders einer Größe aus der Profilzeile: <c>null</c>, wenn das
    /// Profil die Größe nicht führt; ein Wert NaN, wenn es sie führt, der Wert sich aber nicht
    /// bilden lässt (etwa die Außenluft je Person ohne Fläche je Person).
    /// </summary>
    internal static (double Wert, double? Nennwert)? Kalenderwerte(DataRow r, Konditionierungsgroesse g,
        double? nutzflaeche, double? raumhoehe)
    {
        switch (g)
        {
            case Konditionierungsgroesse.Heizsoll:
                return Zahl(r, "Heiz_Soll") is double heiz ? (heiz, null) : null;
            case Konditionierungsgroesse.Kuehlsoll:
                return Zahl(r, "Kuehl_Soll") is double kuehl ? (kuehl, null) : null;
            case Konditionierungsgroesse.Lueftung:
            {
                double? flaechig = Zahl(r, "Aussenluft");
                double? jePerson = Zahl(r, "Aussenluft_Person");
                if (flaechig == null && jePerson == null) return null;
                double? luftwechsel = null;
                if (flaechig is double a)
                {
                    // 1/h steht, wie es ist; m³/(h·m²) wird über die lichte Höhe zum Luftwechsel.
                    if (string.Equals(Text(r, "Aussenluft_Einheit")?.Trim(), "1/h", StringComparison.OrdinalIgnoreCase))
                        luftwechsel = a;
                    else if (raumhoehe > 0)
                        luftwechsel = a / raumhoehe.Value;
                }
                else if (jePerson is double p && Zahl(r, "Personen_Flaeche") is double fp and > 0 && raumhoehe > 0)
                    luftwechsel = p / fp / raumhoehe.Value;
                return (luftwechsel.HasValue ? 1.0 : double.NaN, luftwechsel);
            }
            case Konditionierungsgroesse.Personen:
            {
                double? flaecheJePerson = Zahl(r, "Personen_Flaeche");
                if (flaecheJePerson == null) return null;
                // Fläche durch Fläche je Person mal Wärme je Person (ohne Angabe 70 W).
                if (!(flaecheJePerson > 0) || !(nutzflaeche > 0)) return (double.NaN, null);
                double waerme = nutzflaeche.Value / flaecheJePerson.Value
                                * (Zahl(r, "Personen_Waerme") ?? PERSONEN_WAERME_VORGABE_W);
                return (Zahl(r, "Personen_Anteil") ?? 1.0, waerme);
            }
            case Konditionierungsgroesse.Geraete:
            {
                double? leistung = Zahl(r, "Geraete_Leistung");
                if (leistung == null) return null;
                if (!(nutzflaeche > 0)) return (double.NaN, null);
                return (Zahl(r, "Geraete_Anteil") ?? 1.0, leistung.Value * nutzflaeche.Value);
            }
            default:
                return null;
        }
    }

    private static double? Zahl(DataRow r, string spalte) =>
        r.Table.Columns.Contains(spalte) && r[spalte] is not DBNull ? Convert.ToDouble(r[spalte], Inv) : null;

    private static string? Text(DataRow r, string spalte) =>
        r.Table.Columns.Contains(spalte) && r[spalte] is not DBNull ? Convert.ToString(r[spalte], Inv) : null;
}
