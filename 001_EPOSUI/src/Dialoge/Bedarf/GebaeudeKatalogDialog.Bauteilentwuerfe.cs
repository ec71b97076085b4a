namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Die Bauteilentwürfe des Bauteilfensters: was der Wirt liest, wird mit den Vormerkungen der Sitzung überlagert.</summary>
public partial class GebaeudeKatalogDialog
{
    /// <summary>
    /// Die Daten des Bauteilfensters mit den Entwürfen der offenen Sitzung: die Aufbauwahl um die
    /// in der Sitzung neu angelegten Aufbauten ergänzt (die Wahl merkt sich die Sitzung) und der
    /// Aufbau über <see cref="EntwurfAuswahl"/>. Ohne Sitzung oder ohne Daten unverändert.
    /// </summary>
    private BauteileditorDaten? EntwurfEigener(BauteileditorDaten? daten)
    {
        if (daten is null || _blattDEntwurf is not { } s) return daten;
        var wahl = daten.Aufbauwahl.ToList();
        foreach (var a in s.NeueAufbauten.Values)
            if (!wahl.Any(w => w.Id == a.Id && !w.Katalog))
                wahl.Add(new AufbauWahl(a.Id, false, a.Bezeichner, a.Bauteilart, a.UQuelle, false, false, "", null));
        s.Aufbauwahl = wahl;
        return daten with { Aufbauwahl = wahl, Aufbau = EntwurfAuswahl(daten.Aufbau) };
    }

    /// <summary>
    /// Der Aufbau, wie ihn das Bauteilfenster sieht: ein in der Sitzung neu angelegter Aufbau
    /// derselben Nummer ersetzt den gelesenen; sonst merkt sich die Sitzung einen gelesenen
    /// Projektaufbau (für die Prüfung und den U-Wert bei der Übernahme). Ohne Sitzung unverändert.
    /// </summary>
    private AufbaureiterDaten EntwurfAuswahl(AufbaureiterDaten aufbau)
    {
        if (aufbau?.Aufbau is null || _blattDEntwurf is not { } s) return aufbau!;
        var id = aufbau.Aufbau.Id;
        if (s.NeueAufbauten.TryGetValue(id, out var neu))
            return aufbau with { Aufbau = neu.Kopie(), Katalog = false };
        if (!aufbau.Katalog) s.Aufbauten[id] = aufbau.Aufbau;
        return aufbau;
    }
}
