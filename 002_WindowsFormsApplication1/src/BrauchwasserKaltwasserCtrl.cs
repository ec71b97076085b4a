using System;

namespace WindowsFormsApplication1;

/// <summary>
/// Fachkern des globalen Kaltwasserparameters „Brauchwasser_Kaltwasser_C"; Standard sind 10 °C.
/// </summary>
public static class BrauchwasserKaltwasserCtrl
{
    public const double VORGABE_C = 10.0;
    public const double MIN_C = 0.0;
    public const double MAX_C = 30.0;

    /// <summary>Liefert den im Einstellungssatz gespeicherten Wert; null bei Altbestand ohne Spalte, Lesefehler oder nicht eingegebenem Wert.</summary>
    public static double? Lesen(int idProjekt)
    {
        // Non-positive ids and databases without the column give null, so Wirksam falls back to 10
        // °C.
        if (idProjekt <= 0 || !BrauchwasserKaltwasserSchema.SpalteVorhanden()) return null;
        try
        {
            // If a project has several settings rows, the one with the lowest ID is used.
            var t = StilleDb.Tabelle("SELECT \"Brauchwasser_Kaltwasser_C\" FROM \"Tab_Einstellungen\" WHERE ID_Projekt = ? ORDER BY ID",
                StilleDb.Par("@proj", DbParamTyp.Integer, idProjekt));
            if (t == null || t.Rows.Count == 0) return null;
            var v = t.Rows[0][0];
            return v == null || v == DBNull.Value ? null : Convert.ToDouble(v, System.Globalization.CultureInfo.InvariantCulture);
        }
        catch (Exception) { return null; }
    }

    /// <summary>Wert zur Rechnung: fehlende Werte gelten mit dem Standard 10 °C.</summary>
    public static double Wirksam(int idProjekt)
        => Lesen(idProjekt) is { } v ? v : VORGABE_C;

    /// <summary>EPOS-Regel eines optionalen Wertes: null/leer oder 0–30 °C.</summary>
    public static string Pruefung(double? wert)
    {
        if (wert == null) return "";
        double v = wert.Value;
        // NaN fails every comparison, so it is checked explicitly; 30.0 passes, 30.1 does not.
        return double.IsNaN(v) || double.IsInfinity(v) || v < MIN_C || v > MAX_C
            ? string.Format(System.Globalization.CultureInfo.CurrentCulture,
                MyResource.Resource.BWK_MSG_BEREICH,
                MIN_C.ToString("0", System.Globalization.CultureInfo.CurrentCulture),
                MAX_C.ToString("0", System.Globalization.CultureInfo.CurrentCulture))
            : "";
    }

    public static bool SatzSichern(int idProjekt) => KonfigurationCtrl.EinstellungssatzSichern(idProjekt);

    /// <param name="vorgang">Optionaler Vorgang, in dem die Parameterzeile geschrieben wird.</param>
    /// <returns>Leer bei Erfolg, sonst die Fehlermeldung.</returns>
    public static string Schreiben(int idProjekt, double? wert, DbVorgang? vorgang = null)
    {
        // Range is checked before project and column, so an invalid value reports the range
        // message first.
        string meldung = Pruefung(wert);
        if (meldung.Length > 0) return meldung;
        if (idProjekt <= 0) return MyResource.Resource.BWK_MSG_OHNE_PROJEKT;
        if (!BrauchwasserKaltwasserSchema.SpalteVorhanden()) return MyResource.Resource.BWK_MSG_OHNE_SPALTE;
        // Outside a caller's transaction, storing a value requires SatzSichern to succeed first;
        // clearing skips it.
        if (vorgang == null && wert != null && !SatzSichern(idProjekt))
            return MyResource.Resource.BWK_MSG_OHNE_PROJEKT;
        string sql = "UPDATE \"Tab_Einstellungen\" SET \"Brauchwasser_Kaltwasser_C\" = ? WHERE ID_Projekt = ?";
        var par = new[] { new DbParam("@kalt", wert is { } v ? v : (object)DBNull.Value), new DbParam("@proj", idProjekt) };
        int treffer = vorgang is { } v2 ? v2.Ausfuehren(sql, par) : DataRepository.ExecuteNonQuery(sql, par);
        // Clearing counts as done even when no row matched.
        return treffer > 0 || wert == null ? "" : MyResource.Resource.BWK_MSG_OHNE_PROJEKT;
    }
}
