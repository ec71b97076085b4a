using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>
/// Die Stufe, in der ein Bauteil einer Zone beschrieben ist: transparent, mit vollständigem Aufbau
/// (A), mit Aufbau ohne Schichten (B), nur mit U-Wert (C) oder ganz ohne (InnereK, InnereE).
/// </summary>
internal static class Bauteilzuordnung
{
    /// <summary>Ob die Bauteilart transparent ist (Fenster, Vorhangfassade).</summary>
    internal static bool IstTransparent(string? bauteilart)
        => Fensterkennwerte.IstFensterart((bauteilart ?? "").Trim());

    /// <summary>
    /// Die Stufe des Bauteils. <paramref name="aufbauten"/> sind die Aufbauten des Projekts nach Id;
    /// <c>null</c> heißt, sie ließen sich nicht lesen: ein zugeordneter Aufbau zählt dann als
    /// vorhanden (B), weil sein Fehlen nicht feststeht.
    /// </summary>
    internal static Bauteilzuordnungsstufe Stufe(BauteilModel b, IReadOnlyDictionary<int, BauteilaufbauModel>? aufbauten)
    {
        if (IstTransparent(b.Bauteilart)) return Bauteilzuordnungsstufe.Transparent;
        if (b.ID_Aufbau is { } id)
        {
            if (aufbauten is null) return Bauteilzuordnungsstufe.B;
            if (aufbauten.TryGetValue(id, out var aufbau) && aufbau is not null)
                return aufbau.Schichten is { Count: > 0 } ? Bauteilzuordnungsstufe.A : Bauteilzuordnungsstufe.B;
        }
        // Without a usable construction, a U-value of its own still describes the component.
        if (b.U_Wert is > 0) return Bauteilzuordnungsstufe.C;
        return b.ID_Aufbau is null ? Bauteilzuordnungsstufe.InnereK : Bauteilzuordnungsstufe.InnereE;
    }

    /// <summary>
    /// Was den Schichten eines Aufbaus zur Rechnung fehlt: ohne Schicht <see cref="Aufbauluecke.KeineSchichten"/>,
    /// sonst je Schicht fehlende Dicke und Leitfähigkeit (eine Luftschicht braucht keine); mit
    /// <paramref name="speicherwirksam"/> (das Bauteil zählt in ein Summenfeld) auch Rohdichte und
    /// Wärmekapazität der Schichten, die keine Luftschicht sind.
    /// </summary>
    internal static Aufbauluecke Luecken(IReadOnlyList<Schichtwerte> schichten, bool speicherwirksam)
    {
        if (schichten is null || schichten.Count == 0) return Aufbauluecke.KeineSchichten;
        var luecke = Aufbauluecke.Keine;
        foreach (Schichtwerte s in schichten)
        {
            if (s is null) continue;
            if (!(s.Dicke > 0)) luecke |= Aufbauluecke.Dicke;
            if (s.IstLuftschicht) continue;
            if (!(s.Lambda > 0)) luecke |= Aufbauluecke.Lambda;
            if (speicherwirksam && !(s.Rho > 0)) luecke |= Aufbauluecke.Rohdichte;
            if (speicherwirksam && !(s.Cp > 0)) luecke |= Aufbauluecke.Waermekapazitaet;
        }
        return luecke;
    }
}
