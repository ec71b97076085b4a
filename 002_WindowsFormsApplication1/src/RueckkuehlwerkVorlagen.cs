using System.Globalization;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1;

/// <summary>
/// Neutrale Vorlagen-Rückkühlwerke, br-übergreifend einspielbar
/// (RUECKKUEHLWERK_VISION.md §7, RW2/RW3/RW11): drei Bauweisen – offener
/// Nasskühlturm, Trockenkühler, Hybridkühler – mit runden, nicht produkt-
/// bezogenen Näherungswerten. Nichts hiervon ist ein Produktdatensatz oder ein
/// Herstellerwert; der Nutzer kopiert sie sich für die konkrete Anlage
/// (ADR-A1/C2 · ADR_KATALOG_VORLAGEN_VISION.md §10 N2). Keine UI- oder
/// I/O-Kenntnis (ADR-F1).
/// </summary>
public static class RueckkuehlwerkVorlagen
{
    public const string NAME_NASSKUEHLTURM = "Nasskühlturm (Vorlage)";
    public const string NAME_TROCKENKUEHLER = "Trockenkühler (Vorlage)";
    public const string NAME_HYBRIDKUEHLER = "Hybridkühler (Vorlage)";

    /// <summary>Die drei Vorlagen der Vision.</summary>
    public static IReadOnlyList<RueckkuehlwerkModel> Saetze() => new[]
    {
        new RueckkuehlwerkModel
        {
            Bezeichner = NAME_NASSKUEHLTURM,
            Beschreibung = "Neutrale Vorlage: offener Nasskühlturm mit runden Näherungswerten, kein Produkt.",
            Bauart = "KUEHLTURM_OFFEN", Nennleistung_kW = 500,
            Annaeherung_Nenn_K = 4, Annaeherung_Weg = "LASTABHAENGIG",
            Ventilator_Nenn_kW = 5, Ventilator_Regelung = "DREHZAHL",
            Ventilator_Drehzahl_Min = 0.20,
            Verdunstung_Faktor = 0.9,           // offener Turm: Verdunstung + Abschlämmung je Auslegung nachzutragen (RW-R2b)
            Eindickung = 3, Drift_Anteil = 0.0001,
            Freikuehlung_Schaltung = "PARALLEL",
        },
        new RueckkuehlwerkModel
        {
            Bezeichner = NAME_TROCKENKUEHLER,
            Beschreibung = "Neutrale Vorlage: Trockenkühler mit runden Näherungswerten, kein Produkt.",
            Bauart = "TROCKEN", Nennleistung_kW = 200,
            Annaeherung_Nenn_K = 10, Annaeherung_Weg = "FEST",
            Ventilator_Nenn_kW = 4, Ventilator_Regelung = "DREHZAHL",
            Ventilator_Drehzahl_Min = 0.20,
            Freikuehlung_Schaltung = "PARALLEL",
        },
        new RueckkuehlwerkModel
        {
            Bezeichner = NAME_HYBRIDKUEHLER,
            Beschreibung = "Neutrale Vorlage: Hybridkühler (trocken, ab 25 °C befeuchtet) mit "
                + "runden Näherungswerten, kein Produkt.",
            Bauart = "HYBRID", Nennleistung_kW = 300,
            Annaeherung_Nenn_K = 8, Annaeherung_Weg = "FEST",
            Ventilator_Nenn_kW = 4.5, Ventilator_Regelung = "DREHZAHL",
            Ventilator_Drehzahl_Min = 0.20,
            Befeuchtung_Wirkungsgrad = 0.80, Befeuchtung_Ab_C = 25,
            Verdunstung_Faktor = 1.0, Eindickung = 3, Drift_Anteil = 0.0,
            Freikuehlung_Schaltung = "PARALLEL",
        },
    };

    /// <summary>Katalog_Schluessel einer Vorlage (Fassung 37, stages/05 §2e).</summary>
    public static string Schluessel(string bezeichner) =>
        Katalogfassung.Schluesselstamm(
            Katalogfassung.Tabelle("Tab_Rueckkuehlwerk_STAMM"), bezeichner);

    /// <summary>Ist die Vorlage im Katalog schon vorhanden – am Stammsatz
    /// (Fassung 37, F140) oder gleichlautend bezeichnet.</summary>
    internal static bool ImKatalog(Func<string, DbParam[], object?> skalar,
                                    RueckkuehlwerkModel m)
    {
        var anz = skalar(
            "SELECT COUNT(*) FROM Tab_Rueckkuehlwerk_STAMM "
            + "WHERE Katalog_Schluessel = ? OR Bezeichner = ?",
            new[] { DataRepository.P("?", Schluessel(m.Bezeichner)),
                    DataRepository.P("?", m.Bezeichner) });
        // A null or DBNull result counts as absent; Int64 conversion covers providers that return
        // COUNT as a long.
        return anz != null && anz != DBNull.Value && Convert.ToInt64(anz, CultureInfo.InvariantCulture) > 0;
    }

    /// <summary>Wie viele der Vorlagen noch fehlen.</summary>
    public static int Fehlend()
    {
        if (!DataRepository.TabelleVorhanden("Tab_Rueckkuehlwerk_STAMM"))
            return Saetze().Count;
        var anz = 0;
        foreach (var m in Saetze())
        {
            // Each template is looked up on its own, so the result counts missing entries, not
            // entries added.
            if (!ImKatalog((sql, p) => DataRepository.ExecuteScalar(sql, p), m))
                anz++;
        }
        return anz;
    }

    /// <summary>
    /// Spielt fehlende Vorlagen in den Rückkühlwerk-Katalog ein, schreibgeschützt,
    /// in einer Transaktion (ADR-T2/T9): bestehende Katalogdaten werden nie
    /// überschrieben (ADR-A1); je Vorlage nur Stammsatz, komplett gegen den Rechner
    /// geprüft (ADR-U2) – eine nicht passende überspringt das Einspielen
    /// (ADR-T7 · ADR_KATALOG_VORLAGEN_VISION.md §4 N4a).
    /// </summary>
    public static Einspielergebnis Einspielen()
    {
        const string tabStamm = "Tab_Rueckkuehlwerk_STAMM";
        // The column check is needed because the UPDATE below writes Katalog_Schluessel and
        // ReadOnly.
        if (!DataRepository.TabelleVorhanden(tabStamm)
            || !Katalogfassung.SpaltenVorhanden(tabStamm))
            return new Einspielergebnis(false, 0, 0,
                MyResource.Resource.RKW_MSG_VORLAGEN_SCHEMA);

        var neu = 0;
        var schon = 0;
        try
        {
            using (var v = DataRepository.Vorgang())
            {
                try
                {
                    foreach (var m in Saetze())
                    {
                        // Templates that already exist or fail validation are counted together as
                        // skipped; existing rows are never changed.
                        if (ImKatalog(v.Skalar, m)
                            || RueckkuehlwerkStammCtrl.Pruefen(m) != null)
                        {
                            schon++;
                            continue;
                        }
                        // Only the head record is written; these templates have no map rows.
                        var id = RueckkuehlwerkStammCtrl.KopfSchreiben(v, tabStamm, m, true);
                        // Schreibgeschützt + Ersatzschlüssel (Fassung 37, N1f).
                        v.Ausfuehren($"UPDATE {tabStamm} SET ReadOnly = 1, "
                            + "Katalog_Schluessel = ? WHERE ID = ?",
                            DataRepository.P("?", Schluessel(m.Bezeichner)),
                            DataRepository.P("?", id));
                        neu++;
                    }
                    v.Commit();
                }
                catch
                {
                    v.Rollback();
                    throw;
                }
            }
            // Runs outside the transaction and only when something new was committed.
            if (neu > 0) KatalogSchluesselSaat.Ausfuehren(null, Katalogfassung.Stufe5);
            return new Einspielergebnis(true, neu, schon, "");
        }
        catch (Exception ex)
        {
            // The counts returned here are those reached before the error, but the rollback has
            // discarded those rows.
            return new Einspielergebnis(false, neu, schon,
                string.Format(CultureInfo.CurrentCulture, Resource.PSP_MELDUNG_FEHLER_AUFGETRETEN, ex.Message));
        }
    }

    /// <summary>Ergebnis des Einspielens – gezählt, nicht raten (stages/05 §2d).</summary>
    public sealed record Einspielergebnis(bool Ok, int Neu, int Uebersprungen, string Fehler);
}
