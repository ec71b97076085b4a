namespace WindowsFormsApplication1;

/// <summary>
/// Ergebnis von <see cref="MehrzonenuebernahmeCtrl.Zusammenfuehren(int, GebaeudeImportHerkunft, bool)"/>:
/// ob die Ersetzung geschrieben wurde, die Meldung (leer bei Erfolg) und die Zahl der übernommenen Zonen.
/// </summary>
internal sealed record Mehrzonenersetzung(bool Ok, string Meldung, int Zonen)
{
    /// <summary>Eine gescheiterte Ersetzung: nichts geschrieben, keine Zone übernommen.</summary>
    internal static Mehrzonenersetzung Fehler(string meldung) => new(false, meldung ?? "", 0);
}
