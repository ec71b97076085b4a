using System;
using System.Collections.Generic;
using System.Globalization;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 463: die ausgelieferten Katalogparameter des Trinkwarmwassers (<c>Tab_TwwParameter_STAMM</c>)
/// in der Katalogversion <see cref="KATALOGVERSION"/>, damit eine neue Datenbank eine Katalogversion trägt
/// (<see cref="ZapfprofilCtrl.AktuelleKatalogversion"/>: Zapfregeln, Bedarfstag-Vorlagen) und die Prüfung nach
/// A100 (<see cref="A100Pruefung"/>) ihre Parameter in der schlichten Form findet: die starren Schlüssel für
/// Fühlerhöhe, Ladungsfaktor, Verzögerung und Übertemperatur, U-Werte der Übertrager und die Übertragerfläche je
/// Liter Speicher. Nur eine Tabelle ohne Katalogversion wird gefüllt.
/// Herkunft der Werte: die Übertemperatur von 40 K ist das Beispiel der Rechnung in
/// <see cref="A100Normwahl.Uebertemperatur"/> (Ladetemperatur 75 °C gegen 0,5 · (10 + 60) °C, die Rückfalltemperaturen
/// von <see cref="TrinkwasserspeicherFestwerte.Wirksam"/>). Für die übrigen Schlüssel nennen Code, Kommentare und Tests
/// keinen Wert; sie sind schlichte, frei gewählte Werte ohne Fundstelle in der A100. Eine später geladene
/// Katalogversion (etwa aus einem Lieferpaket) löst sie ab, denn die neueste Zeile entscheidet.
/// </summary>
public static class TwwParameterSaatSchema
{
    public const int SCHRITT = 463;

    /// <summary>Die Katalogversion der ausgelieferten Parameter.</summary>
    public const string KATALOGVERSION = "Grundwerte";

    /// <summary>Die Parameter: Schlüssel (<see cref="TwwParameterkatalog"/>) und Wert in dessen Einheit.</summary>
    public static readonly IReadOnlyList<(string Schluessel, double Wert)> PARAMETER = new[]
    {
        ("A100.Sensorhoehe", 0.3),
        ("A100.Ladungsfaktor", 0.9),
        ("A100.Verzoegerung", 10.0),
        ("A100.Uebertrager.Uebertemperatur", 40.0),
        ("A100.Uebertrager.U.Stahl", 300.0),
        ("A100.Uebertrager.U.Edelstahl", 500.0),
        ("A100.Uebertragerflaeche.Kessel.Steigung", 0.004),
        ("A100.Uebertragerflaeche.Kessel.Achsabschnitt", 0.2),
        ("A100.Uebertragerflaeche.Waermepumpe.Steigung", 0.01),
        ("A100.Uebertragerflaeche.Waermepumpe.Achsabschnitt", 0.3),
    };

    /// <summary>Ob die Tabelle oder ihre Spalte fehlt oder eine Zeile schon eine Katalogversion trägt.</summary>
    public static bool Vollstaendig() =>
        !DataRepository.SpalteVorhanden(ZapfprofilCtrl.TAB_PARAMETER, "Wert")
        || Convert.ToInt64(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"" + ZapfprofilCtrl.TAB_PARAMETER
            + "\" WHERE trim(\"Katalogversion\") <> ''"), CultureInfo.InvariantCulture) > 0;

    /// <summary>Legt die Parameter als ausgelieferte Zeilen (Herkunft Verfahren, schreibgeschützt) an, wenn die Tabelle keine Katalogversion trägt.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        if (Vollstaendig()) return;
        using var v = DataRepository.Vorgang();
        foreach (var (schluessel, wert) in PARAMETER)
            v.Ausfuehren("INSERT INTO \"" + ZapfprofilCtrl.TAB_PARAMETER + "\" (\"Bezeichner\", \"Katalogversion\", \"Herkunftsart\", \"ReadOnly\", \"Wert\") "
                + "VALUES (?, ?, 'VERFAHREN', 1, ?)", new DbParam("?", schluessel), new DbParam("?", KATALOGVERSION), new DbParam("?", wert));
        v.Commit();
        bericht?.Add(PARAMETER.Count.ToString(CultureInfo.InvariantCulture) + " Parameter der Katalogversion " + KATALOGVERSION + " angelegt");
    }
}
