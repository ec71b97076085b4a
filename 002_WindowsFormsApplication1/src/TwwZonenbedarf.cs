using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using WindowsFormsApplication1.Classes.Simulation;

namespace WindowsFormsApplication1;

/// <summary>
/// Der Wärmebedarf der Trinkwarmwasser-Zonen (<c>Tab_TwwZone</c>): je Zone der Bedarf ihrer
/// Nutzungsart im Niveau der Zone (<c>Bedarf_1…3</c> in kWh je Einheit und Tag, ohne Niveau mittel)
/// mal Bezugsmenge an jedem Tag des Jahres, je Monat mal dessen Monatsfaktor (ohne Wert 1). Auf die
/// Stunden verteilt wie die Profile der Simulation (<see cref="SimulationControl.Profilverteilen"/>):
/// Monate nach Faktor mal Tagen, in der Woche nach den Wochenfaktoren (Montag zuerst, ohne sie
/// gleich; der 1. Januar im Raster des Projekts, <see cref="Konditionierungdatenweg.Raster"/>) und im Tag nach dem Tagesgang der Nutzungsart (Werktag Montag–Freitag, Samstag, Sonntag;
/// ohne Anteile gleich). Die Simulation zählt die Zonen eines Projekts, dessen Weg das Zapfprofil
/// ist (<c>Tab_TwwProjekt.Weg</c> GENERATOR). Hat die Zone den Weg „Typtage“ gewählt (Schritt 400),
/// verteilt <see cref="Typtagreihe"/> die Jahressumme der Reihe auf die Typtage.
/// </summary>
internal static class TwwZonenbedarf
{
    private const int STUNDEN = 8760;

    /// <summary>Die Stundenreihe [kWh] einer Zone, der 1. Januar der Wochentag <paramref name="wochentag0"/> (0 = Montag); null ohne Nutzungsart, Bedarf oder Menge.</summary>
    internal static double[]? Zonenreihe(int idNutzungsart, double bezugsmenge, int niveau, int wochentag0)
    {
        if (idNutzungsart <= 0 || !(bezugsmenge > 0) || !DataRepository.TabelleVorhanden("Tab_TwwNutzungsart_STAMM")) return null;
        DataTable t = DataRepository.GetDataTable("SELECT * FROM \"Tab_TwwNutzungsart_STAMM\" WHERE \"ID\" = ?", new DbParam("?", idNutzungsart));
        if (t.Rows.Count == 0) return null;
        DataRow r = t.Rows[0];
        double? Wert(string spalte) => r.Table.Columns.Contains(spalte) && r[spalte] is not DBNull
            ? Convert.ToDouble(r[spalte], CultureInfo.InvariantCulture) : null;
        string N(int i) => i.ToString(CultureInfo.InvariantCulture);
        double tag = (Wert("Bedarf_" + N(niveau is >= 1 and <= 3 ? niveau : 2)) ?? 0) * bezugsmenge;
        if (!(tag > 0)) return null;

        int[] anfang = new int[12], ende = new int[12];
        new Monatsgrenzen().Monatswerte_berechnen(anfang, ende);
        double[] monate = Enumerable.Range(0, 12).Select(m => (Wert("Monatsfaktor_" + N(m + 1)) ?? 1.0) * (ende[m] - anfang[m] + 1) / 24.0).ToArray();
        double?[] wochenfaktoren = Enumerable.Range(1, 7).Select(d => Wert("Wochenfaktor_" + N(d))).ToArray();
        double[][]? anteile = r["ID_Tagesgang"] is DBNull ? null
            : ProjektDatenquelle.Tagesgangsatz(Convert.ToInt32(r["ID_Tagesgang"], CultureInfo.InvariantCulture))?.Anteile;
        var woche = new double[168];
        for (int d = 0; d < 7; d++)
        {
            double[]? gang = anteile?.ElementAtOrDefault(d < 5 ? 0 : d - 4);
            double summe = gang?.Sum() ?? 0;
            double faktor = wochenfaktoren.All(w => w is null) ? 1.0 : wochenfaktoren[d] ?? 0;
            for (int h = 0; h < 24; h++) woche[d * 24 + h] = faktor * (summe > 0 ? gang![h] / summe : 1.0 / 24);
        }
        var reihe = new double[STUNDEN];
        SimulationControl.Profilverteilen(tag * monate.Sum(), monate, woche, reihe, wochentag0);
        return reihe;
    }

    /// <summary>Das Projekt steht auf dem Weg des Zapfprofils (<c>Tab_TwwProjekt.Weg</c> GENERATOR).</summary>
    internal static bool Zapfprofilweg(int idProjekt)
        => DataRepository.TabelleVorhanden("Tab_TwwProjekt") && string.Equals(Convert.ToString(DataRepository.ExecuteScalar(
            "SELECT \"Weg\" FROM \"Tab_TwwProjekt\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\" LIMIT 1", new DbParam("?", idProjekt)), CultureInfo.InvariantCulture),
            "GENERATOR", StringComparison.OrdinalIgnoreCase);

    /// <summary>
    /// Addiert die Zonen des Projekts in <paramref name="reihe"/>, wenn sein Weg das Zapfprofil ist; eine Zone
    /// mit dem Weg „Typtage“ mit ihrer Typtagreihe, deren Meldungen (je Text einmal) in <paramref name="meldungen"/>.
    /// </summary>
    internal static void Addieren(int idProjekt, double[] reihe, IList<string>? meldungen = null)
    {
        if (!DataRepository.TabelleVorhanden(DataRepository.TAB_TWW_ZONE) || !Zapfprofilweg(idProjekt)) return;
        bool typtage = TwwZoneTyptageSchema.Vollstaendig();
        Typtagklima? klima = null;
        var saetze = new List<ZapfSatz>();
        bool zirkGezaehlt = false;
        foreach (DataRow z in DataRepository.GetDataTable("SELECT \"ID_Nutzungsart\", \"Bezugsmenge\", \"Niveau\", \"ID\" FROM \"" + DataRepository.TAB_TWW_ZONE
                     + "\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\"", new DbParam("?", idProjekt)).Rows)
        {
            if (z[0] is DBNull || z[1] is DBNull) continue;
            double[]? werte = Zonenreihe(Convert.ToInt32(z[0], CultureInfo.InvariantCulture), Convert.ToDouble(z[1], CultureInfo.InvariantCulture),
                z[2] is DBNull ? 2 : Convert.ToInt32(z[2], CultureInfo.InvariantCulture), Konditionierungdatenweg.Raster(idProjekt).W0);
            if (werte == null) continue;
            DataRow? wahl = typtage ? DataRepository.GetDataTable("SELECT \"TyptageAktiv\", \"TyptageKlimazone\", \"TyptageGebaeudeart\" FROM \""
                + DataRepository.TAB_TWW_ZONE + "\" WHERE \"ID\" = ?", new DbParam("?", z[3])).Rows[0] : null;
            if (wahl != null && wahl[0] is not DBNull && Convert.ToInt32(wahl[0], CultureInfo.InvariantCulture) == 1)
                werte = Typtagreihe(werte, wahl[1] is DBNull ? null : Convert.ToInt32(wahl[1], CultureInfo.InvariantCulture),
                    wahl[2] is DBNull ? null : Convert.ToString(wahl[2], CultureInfo.InvariantCulture), klima ??= TyptagklimaLesen(idProjekt), saetze, Konditionierungdatenweg.Raster(idProjekt).W0);
            Verlusteaddieren(idProjekt, Convert.ToInt32(z[3], CultureInfo.InvariantCulture), werte, ref zirkGezaehlt);
            for (int h = 0; h < reihe.Length && h < werte.Length; h++) reihe[h] += werte[h];
        }
        foreach (string text in saetze.Select(s => s.Klartext).Distinct()) meldungen?.Add(text);
    }

    /// <summary>
    /// Die Verluste der Zone (Schritt 503): ihr Speicherverlust [kWh/a] gleich auf die Stunden, die Zirkulation des
    /// Gebäudes (<see cref="EPOS.UI.Dialoge.Bedarf.ZapfprofilGebaeudeDaten.ZirkulationKw"/>) in der ersten Zone mit Bedarf (wie die Vorschau)
    /// für die Laufzeit des Brauchwasserblatts (ohne sie 24 h) wie dessen Zirkulation. Ein Jahresmesswert in kWh/a setzt die
    /// Summe innerhalb seiner Bilanzgrenze (Zapfstelle; mit Verteilung die Zirkulation; mit Speicher alles).
    /// </summary>
    private static void Verlusteaddieren(int idProjekt, int idZone, double[] werte, ref bool zirkGezaehlt)
    {
        if (!TwwZonenangabenSchema.Vollstaendig()) return;
        DataRow a = DataRepository.GetDataTable("SELECT * FROM \"" + DataRepository.TAB_TWW_ZONE + "\" WHERE \"ID\" = ?", new DbParam("?", idZone)).Rows[0];
        double Zahl(object o) => o is DBNull ? 0 : Convert.ToDouble(o, CultureInfo.InvariantCulture);
        var zirk = new double[STUNDEN];
        if (!zirkGezaehlt)
        {
            zirkGezaehlt = true;
            DataTable p = DataRepository.GetDataTable("SELECT \"Zirkulation_manuell_kW\", \"Zirkulation_Laenge_m\", \"Zirkulation_Verlust_W_m\" FROM \"Tab_TwwProjekt\" "
                + "WHERE \"ID_Projekt\" = ? ORDER BY \"ID\" LIMIT 1", new DbParam("?", idProjekt));
            var g = p.Rows.Count == 0 ? new EPOS.UI.Dialoge.Bedarf.ZapfprofilGebaeudeDaten() : new EPOS.UI.Dialoge.Bedarf.ZapfprofilGebaeudeDaten
            {
                ZirkAuto = p.Rows[0][0] is DBNull, ZirkManuellKw = Zahl(p.Rows[0][0]), ZirkLaengeM = Zahl(p.Rows[0][1]), ZirkVerlustWJeM = Zahl(p.Rows[0][2]),
            };
            var k = ProjektDatenquelle.BrauchwasserKonfig(idProjekt);
            SimulationControl.ZirkulationAddieren(k with { ZirkulationLeistungKw = g.ZirkulationKw, ZirkulationLaufzeitHd = k.ZirkulationLaufzeitHd ?? 24.0 }, zirk);
        }
        double speicher = Zahl(a["Speicherverlust_kWh_a"]) / STUNDEN, messwert = Zahl(a["Jahresmesswert"]);
        int grenze = (int)Zahl(a["Jahresmesswert_Bilanzgrenze"]);
        double innen = werte.Sum() + (grenze >= 2 ? zirk.Sum() : 0) + (grenze == 3 ? speicher * STUNDEN : 0);
        double f = messwert > 0 && Zahl(a["Jahresmesswert_Einheit"]) != 2 && innen > 0 ? messwert / innen : 1;
        for (int h = 0; h < werte.Length; h++)
            werte[h] = werte[h] * f + zirk[h] * (grenze >= 2 ? f : 1) + speicher * (grenze == 3 ? f : 1);
    }

    /// <summary>Unter dieser Tagesmitteltemperatur [°C] ist der Tag ein Wintertag (W).</summary>
    internal const double TYPTAG_WINTER_UNTER_C = 5.0;

    /// <summary>Über dieser Tagesmitteltemperatur [°C] ist der Tag ein Sommertag (S); dazwischen Übergang (U).</summary>
    internal const double TYPTAG_SOMMER_UEBER_C = 15.0;

    /// <summary>Ab diesem mittleren Bedeckungsgrad des Tages [Achtel, wie <c>Tab_Solar.Bedeckungsgrad</c>] ist er bewölkt (B), darunter heiter (H); Sommertage unterscheiden keine Bewölkung (X).</summary>
    internal const double TYPTAG_BEWOELKT_AB_ACHTEL = 5.0;

    /// <summary>Die Stunden des Klimas der Typtage: Temperatur [°C] und Bedeckungsgrad [Achtel], leere Werte null; ohne Spalte keine Bedeckung.</summary>
    internal sealed record Typtagklima(double?[] Temperatur, double?[]? Bedeckung);

    /// <summary>Das Klima der Klimaregion des Projekts (<c>Tab_Solar</c> in gespeicherter Reihenfolge); null ohne Region oder Stunden.</summary>
    internal static Typtagklima? TyptagklimaLesen(int idProjekt)
    {
        if (!DataRepository.TabelleVorhanden("Tab_Solar")) return null;
        object region = DataRepository.ExecuteScalar("SELECT \"ID_Klimaregion\" FROM \"Tab_Projekt\" WHERE \"ID\" = ?", new DbParam("?", idProjekt));
        if (region == null || region is DBNull) return null;
        bool bedeckung = DataRepository.SpalteVorhanden("Tab_Solar", "Bedeckungsgrad");
        DataTable t = DataRepository.GetDataTable("SELECT \"Temperatur\"" + (bedeckung ? ", \"Bedeckungsgrad\"" : "")
            + " FROM \"Tab_Solar\" WHERE \"ID_Klimaregion\" = ? ORDER BY \"ID\"", new DbParam("?", region));
        if (t.Rows.Count == 0) return null;
        double? Wert(object o) => o is DBNull ? null : Convert.ToDouble(o, CultureInfo.InvariantCulture);
        var rows = t.Rows.Cast<DataRow>().Take(STUNDEN).ToList();
        return new Typtagklima(rows.Select(r => Wert(r[0])).ToArray(), bedeckung ? rows.Select(r => Wert(r[1])).ToArray() : null);
    }

    /// <summary>
    /// Die Reihe einer Zone auf dem Weg „Typtage“: jeder Tag bekommt seinen Typtag aus Jahreszeit (Tagesmittel
    /// der Temperatur), Tagart (Sonntag S, sonst Werktag W; der 1. Januar ist wie in <see cref="Zonenreihe"/> der
    /// Wochentag <paramref name="wochentag0"/>) und Bewölkung (mittlerer Bedeckungsgrad), z. B. WWH, UWB, SSX, und dessen Tagesgang aus
    /// <c>Tab_TwwTyptag_STAMM</c> (Klimazone, Gebäudeart). Die Summe der Tage mit Tagesgang bleibt die der
    /// <paramref name="norm"/>; sie wird nach der Summe ihrer Tagesgänge auf diese Tage verteilt und im Tag nach
    /// der Form des Tagesgangs auf die Stunden. Tage ohne Typtag, Tagesgang oder Klima behalten die Norm, mit
    /// Meldung in <paramref name="meldungen"/>.
    /// </summary>
    internal static double[] Typtagreihe(double[] norm, int? klimazone, string? gebaeudeart, Typtagklima? klima, IList<ZapfSatz> meldungen, int wochentag0)
    {
        if (klimazone is not int zone) { meldungen.Add(ZapfSatz.Neu("EINGABE_TYPTAGE_ZONE_FEHLT")); return norm; }
        if (string.IsNullOrEmpty(gebaeudeart)) { meldungen.Add(ZapfSatz.Neu("EINGABE_TYPTAGE_GEBAEUDEART_FEHLT")); return norm; }
        if (klima == null || klima.Temperatur.All(w => w == null)) { meldungen.Add(ZapfSatz.Neu("EINGABE_TYPTAGE_TEMPERATUR")); return norm; }
        var gaenge = new Dictionary<string, double[]?>(StringComparer.Ordinal);
        foreach (TwwTyptagzeile t in ProjektDatenquelle.TwwTyptageLesen())
            if (t.Klimazone == zone && t.Gebaeudeart == gebaeudeart)
                gaenge[t.Typtag] = t.Werte == null || t.AufloesungMin is not int min ? null : Stundengang(min, t.Werte);
        bool ohneBedeckung = klima.Bedeckung == null || klima.Bedeckung.All(w => w == null);
        if (ohneBedeckung) meldungen.Add(ZapfSatz.Neu("EINGABE_TYPTAGE_BEDECKUNG_FEHLT"));
        var tage = new double[]?[STUNDEN / 24];
        int ohneTemperatur = 0, ersterOhneTemperatur = 0, ohneBedeckungTage = 0, ersterOhneBedeckung = 0;
        var fehlend = new SortedSet<string>(StringComparer.Ordinal);
        var leer = new SortedSet<string>(StringComparer.Ordinal);
        for (int d = 0; d < tage.Length; d++)
        {
            double? temperatur = Tagesmittel(klima.Temperatur, d);
            if (temperatur == null) { if (ohneTemperatur++ == 0) ersterOhneTemperatur = d + 1; continue; }
            char jahreszeit = temperatur < TYPTAG_WINTER_UNTER_C ? 'W' : temperatur > TYPTAG_SOMMER_UEBER_C ? 'S' : 'U';
            char tagart = (wochentag0 + d) % 7 == 6 ? 'S' : 'W';
            char bewoelkung = 'X';
            if (jahreszeit != 'S')
            {
                if (ohneBedeckung) continue;
                double? bedeckung = Tagesmittel(klima.Bedeckung!, d);
                if (bedeckung == null) { if (ohneBedeckungTage++ == 0) ersterOhneBedeckung = d + 1; continue; }
                bewoelkung = bedeckung < TYPTAG_BEWOELKT_AB_ACHTEL ? 'H' : 'B';
            }
            string code = new string(new[] { jahreszeit, tagart, bewoelkung });
            if (!gaenge.TryGetValue(code, out double[]? gang)) { fehlend.Add(code); continue; }
            if (gang == null || !(gang.Sum() > 0)) { leer.Add(code); continue; }
            tage[d] = gang;
        }
        if (ohneTemperatur > 0) meldungen.Add(ZapfSatz.Neu("EINGABE_TYPTAGE_TEMPERATUR_TAG", ersterOhneTemperatur, ohneTemperatur));
        if (ohneBedeckungTage > 0) meldungen.Add(ZapfSatz.Neu("EINGABE_TYPTAGE_BEDECKUNG_TAG", ersterOhneBedeckung, ohneBedeckungTage));
        if (fehlend.Count > 0) meldungen.Add(ZapfSatz.Neu("EINGABE_TYPTAGE_UNVOLLSTAENDIG", zone, gebaeudeart, string.Join(", ", fehlend)));
        if (leer.Count > 0) meldungen.Add(ZapfSatz.Neu("EINGABE_TYPTAGE_FAKTOR_FEHLT", string.Join(", ", leer)));

        double summe = 0, gewichte = 0;
        for (int d = 0; d < tage.Length; d++)
            if (tage[d] is { } gang)
            {
                for (int h = 0; h < 24; h++) summe += norm[d * 24 + h];
                gewichte += gang.Sum();
            }
        if (!(gewichte > 0) || !(summe > 0)) { meldungen.Add(ZapfSatz.Neu("EINGABE_TYPTAGE_KEINE_VERTEILUNG")); return norm; }
        var reihe = (double[])norm.Clone();
        for (int d = 0; d < tage.Length; d++)
            if (tage[d] is { } gang)
                for (int h = 0; h < 24; h++) reihe[d * 24 + h] = summe * gang[h] / gewichte;
        return reihe;
    }

    /// <summary>Das Mittel der vorhandenen Stundenwerte des Tages; null ohne.</summary>
    private static double? Tagesmittel(double?[] stunden, int tag)
    {
        var werte = stunden.Skip(tag * 24).Take(24).Where(w => w != null).Select(w => w!.Value).ToList();
        return werte.Count > 0 ? werte.Average() : null;
    }

    /// <summary>Der Tagesgang je Stunde: jeder Zeitschritt zu seinem Anteil auf die Stunden, in die er fällt.</summary>
    private static double[] Stundengang(int minuten, double[] werte)
    {
        var gang = new double[24];
        for (int i = 0; i < werte.Length; i++)
        {
            int von = i * minuten, bis = von + minuten;
            for (int h = von / 60; h < 24 && h * 60 < bis; h++)
                gang[h] += werte[i] * (Math.Min(bis, (h + 1) * 60) - Math.Max(von, h * 60)) / minuten;
        }
        return gang;
    }
}
