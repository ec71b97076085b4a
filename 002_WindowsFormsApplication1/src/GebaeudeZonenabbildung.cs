namespace WindowsFormsApplication1;

/// <summary>
/// Die Abbildung der gespeicherten Bauteilzeilen (Tab_Bauteil) auf die Rechengrößen: die
/// Bauteilart und den Rand aus ihren Textwerten.
/// </summary>
internal static class GebaeudeZonenabbildung
{
    /// <summary>
    /// Die Bauteilart zum gespeicherten Wert (<see cref="DbWerte.BAUTEILARTEN"/>, Groß-/Kleinschreibung
    /// und Leerraum gleich); <c>null</c> für einen leeren oder unbekannten Wert.
    /// </summary>
    internal static Bauteilart? ArtAusZeile(string? bauteilart) => (bauteilart ?? "").Trim().ToUpperInvariant() switch
    {
        "AUSSENWAND" => Bauteilart.Aussenwand,
        "DACH" => Bauteilart.Dach,
        "BODENPLATTE" => Bauteilart.Bodenplatte,
        "FENSTER" => Bauteilart.Fenster,
        "TUER" => Bauteilart.Tuer,
        "INNENWAND" => Bauteilart.Innenwand,
        "DECKE" => Bauteilart.Decke,
        "VORHANGFASSADE" => Bauteilart.Vorhangfassade,
        "SONSTIGES" => Bauteilart.Sonstiges,
        _ => null,
    };

    /// <summary>
    /// Der Rand zur gespeicherten Randbedingung: leer heißt je Bauteilart Zone oder Außenluft
    /// (<see cref="GebaeudeZonenCtrl.LeerHeisstInnen"/>), jede UNBEHEIZT-Angabe heißt unbeheizt;
    /// <c>null</c> für einen unbekannten Wert.
    /// </summary>
    internal static Bauteilrand? RandAusZeile(string? bauteilart, string? randbedingung)
    {
        string rand = (randbedingung ?? "").Trim().ToUpperInvariant();
        if (rand.Length == 0) return GebaeudeZonenCtrl.LeerHeisstInnen(bauteilart) ? Bauteilrand.Zone : Bauteilrand.Aussenluft;
        if (rand.StartsWith("UNBEHEIZT", StringComparison.Ordinal)) return Bauteilrand.Unbeheizt;
        return rand switch
        {
            "AUSSENLUFT" => Bauteilrand.Aussenluft,
            "ERDREICH" => Bauteilrand.Erdreich,
            "ZONE" => Bauteilrand.Zone,
            "INNEN" => Bauteilrand.Innen,
            _ => null,
        };
    }

    /// <summary>
    /// Das gespeicherte Bauteil als Eingang der Rechnung: sein Rand (ein unbekannter gilt als
    /// Außenluft) und die Rechenschichten seines Aufbaus aus <paramref name="aufbauten"/>. Ohne
    /// zugeordneten oder bekannten Aufbau bleiben die Schichten leer; ein inhomogener Aufbau wird je
    /// Ebene zu einer Ersatzschicht zusammengefasst. Wirft <see cref="GebaeudeModellException"/> an
    /// einer Schicht, die sich nicht rechnen lässt.
    /// </summary>
    internal static BauteilEingang AlsBauteil(BauteilModel b, IReadOnlyDictionary<int, BauteilaufbauModel>? aufbauten, string wer)
    {
        Bauteilrand rand = RandAusZeile(b.Bauteilart, b.Randbedingung) ?? Bauteilrand.Aussenluft;
        if (b.ID_Aufbau is not { } id || aufbauten is null || !aufbauten.TryGetValue(id, out BauteilaufbauModel? aufbau) || aufbau is null)
            return new BauteilEingang { Rand = rand };
        var schichten = new List<Schicht>();
        List<BauteilschichtModel> zeilen = (aufbau.Schichten ?? new List<BauteilschichtModel>()).Where(s => s != null).ToList();
        for (int i = 0; i < zeilen.Count; i++)
        {
            if (!BauteilaufbauCtrl.SchichtAusModell(zeilen[i], i + 1, out Schicht schicht, out string grund))
                throw new GebaeudeModellException(GebaeudeModellFehler.SchichtUngueltig, string.IsNullOrWhiteSpace(wer) ? grund : wer.Trim() + ": " + grund);
            schichten.Add(schicht);
        }
        if (schichten.Count > 0 && InhomogeneSchichten.Inhomogen(aufbau))
        {
            // Die Ebenen brauchen die Übergänge der Richtung, in der das Bauteil liegt.
            double neigung = b.Neigung ?? GebaeudeZonenCtrl.NeigungVorgabe(b.Bauteilart);
            Waermestromrichtung richtung = Bauteilreduktion.RichtungAusNeigung(neigung);
            double rSi = Bauteilreduktion.InnererUebergang(richtung);
            return new BauteilEingang { Rand = rand, Schichten = InhomogeneSchichten.Rechnen(aufbau, schichten, richtung, rSi,
                Bauteilreduktion.AeussererUebergang(rand, rSi), wer).Ergebnis };
        }
        return new BauteilEingang { Rand = rand, Schichten = schichten };
    }
}
