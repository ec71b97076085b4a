using WindowsFormsApplication1;
using static WindowsFormsApplication1.GebaeudeZonenCtrl;
using System.Globalization;
using MyResource = WindowsFormsApplication1.MyResource;
namespace EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;

/// <summary>Wandelt den Sachstand in die Zeilen, die der Gebäudebereich zeigt.</summary>
public static class GebaeudebereichDaten
{
    /// <summary>Die Namen der Bereiche, wie sie die Bereichsleiste und die Meldungen führen.</summary>
    public const string HUELLE = "huelle", NUTZUNG = "nutzung", ANLAGE = "anlage", PRUEFEN = "pruefen";

    /// <summary>Die Gruppe der Ablaufregel auf einen Namen der Bereichsleiste.</summary>
    public static string BereichDerGruppe(Pruefgruppe gruppe)
    {
        return gruppe switch
        {
            Pruefgruppe.GeometrieBauteile or Pruefgruppe.AufbautenStoffwerte => "huelle",
            Pruefgruppe.NutzungKonditionierung => "nutzung",
            _ => "pruefen",
        };
    }

    /// <summary>Die Flaeche, die ans Programm weitergegeben wird: mit Zonen die
    /// wirksame Nutzfläche, ohne Zonen die gemeldete Fläche des Gebäudes.</summary>
    public static double? Nutzflaeche(GebaeudeArbeitsstand s)
        => s.Zonen.Count > 0 ? s.NutzflaecheWirksam : s.Stand.WohnflaecheGesamt;

    /// <summary>Das Volumen in m³. Mit Zonen die Summe der Zonenvolumen; fehlt eines,
    /// gibt es keines. Ohne jede Zone zählt das Gebäude: Fläche × Höhe.</summary>
    public static double? Volumen(GebaeudeArbeitsstand s)
    {
        if (s.Zonen.Count == 0)
            return s.Stand.WohnflaecheGesamt is { } f && s.Stand.Raumhoehe is { } h ? f * h : null;
        // Without zones, the volume is known only when both floor area and room height are known.
        var summe = 0d;
        // The sum runs over Kennwerte, not Zonen. A single missing value voids the whole volume.
        // An empty Kennwerte list yields 0, not null.
        foreach (var z in s.Kennwerte)
        {
            if (z.Volumen is not { } wert)
                return null;
            summe += wert;
        }
        return summe;
    }

    /// <summary>Die Hüllzeilen, die tatsächlich gelten: in Zonen deren Summen, ohne
    /// Zonen das, was von Hand eingetragen wurde.</summary>
    private static IReadOnlyList<Huellzeile> Huellzeilen(GebaeudeArbeitsstand s)
        => s.Zonen.Count == 0 ? s.Huellzeilen : Zonensummen.Zeilen(s.Zonen);

    /// <summary>Die Hüllfläche: die Summe der Größen der Hüllzeilen, die zur Hülle zählen.</summary>
    public static double Huellflaeche(GebaeudeArbeitsstand s)
        => Huellzeilen(s).Where(z => (int)z.Bauteil <= 4).Sum(z => z.Groesse ?? 0);

    /// <summary>Der angezeigte HT'.</summary>
    public static double HT(GebaeudeArbeitsstand s) => s.HTAnzeige;

    /// <summary>Das mittlere U-Wert-Mittel U_m = H_T' / A. Nur mit einer Hülle und
    /// einem gemeldeten H_T' sinnvoll; sonst <c>null</c> statt einer Null, die wie ein
    /// gerechneter Wert aussähe.</summary>
    public static double? MittleresU(GebaeudeArbeitsstand s)
    {
        var flaeche = Huellflaeche(s);
        var ht = HT(s);
        // Example: H_T' 150 W/K over 300 m² of envelope gives U_m 0.5 W/(m²K).
        return flaeche > 0 && ht > 0 ? ht / flaeche : null;
    }

    /// <summary>Die Anteile der Aufbaustufen an der opaken Hüllfläche der Zonen;
    /// ohne eine solche Fläche <c>null</c>.</summary>
    public static GebaeudeStufenanteile? Stufenanteile(GebaeudeArbeitsstand s)
    {
        var aufbau = 0d;
        var pauschal = 0d;
        var ohne = 0d;
        foreach (BauteilDaten b in s.Zonen.SelectMany(z => z.Bauteile))
        {
            // Windows, zone boundaries, and parts with missing, zero or negative area are left
            // out. Inner parts whose boundary condition is empty count as not belonging to the
            // envelope.
            if (Transparent(b.Bauteilart) || !ZurHuelle(b) || b.Flaeche is not { } f || f <= 0)
                continue;
            switch (Stufe(b))
            {
                case Aufbaustufe.A: aufbau += f; break;
                case Aufbaustufe.B: pauschal += f; break;
                default: ohne += f; break;
            }
        }
        var gesamt = aufbau + pauschal + ohne;
        // Example: 60 m² A, 30 m² B and 10 m² C give shares of 0.6, 0.3 and 0.1. The three shares
        // always sum to 1.
        return gesamt > 0 ? new GebaeudeStufenanteile(aufbau / gesamt, pauschal / gesamt, ohne / gesamt) : null;
    }

    /// <summary>Ob das Bauteil zur Hülle zählt: Zonenränder nicht; ohne Randbedingung
    /// bestimmt die Bauteilart das Gegenüber.</summary>
    private static bool ZurHuelle(BauteilDaten b) => b.Randbedingung switch
    {
        "ZONE" => false,
        null => !LeerHeisstInnen(b.Bauteilart),
        _ => true,
    };

    /// <summary>Transparente Bauteile und Fenster werden unabhängig vom Aufbau nach
    /// Vorgabe gerechnet.</summary>
    private static bool Transparent(string? art) => art is "FENSTER" or "VORHANGFASSADE";

    /// <summary>Die Aufbaustufe eines Bauteils: A mit Aufbau, B nur ein U-Wert, sonst C.</summary>
    public static Aufbaustufe Stufe(BauteilDaten b)
    {
        // Transparency is checked first, so a window never becomes A or B even if it carries
        // layers or a U-value.
        if (Transparent(b.Bauteilart))
            return Aufbaustufe.Transparent;
        // The MitAufbau flag alone is not enough; a layer U-value must also exist.
        if (b.MitAufbau && b.UAufbau is not null)
            return Aufbaustufe.A;
        return b.UWert is not null ? Aufbaustufe.B : Aufbaustufe.C;
    }

    /// <summary>Die Markenkennung «Zonenzahl:Bauteilzahl» einer Arbeitsfläche.</summary>
    public static string Kennung(int zone, int bauteil)
        => zone.ToString(CultureInfo.InvariantCulture) + ":" + bauteil.ToString(CultureInfo.InvariantCulture);

    /// <summary>Löst eine Kennung «Zonenzahl:Bauteilzahl» auf: die Zone, ihre Nummer ab 1
    /// und das Bauteil; <c>null</c>, wenn die Kennung nicht passt.</summary>
    public static (ZoneDaten Zone, int Nummer, BauteilDaten Bauteil)? Aufloesen(GebaeudeArbeitsstand s, string? kennung)
    {
        if (s is null || kennung is null)
            return null;
        // Anything other than exactly one colon fails. NumberStyles.Integer allows surrounding
        // spaces and a sign, so "-1:0" parses and is only rejected by the bounds check below.
        var teile = kennung.Split(':');
        if (teile.Length != 2
            || !int.TryParse(teile[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out var zi)
            || !int.TryParse(teile[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out var bi))
            return null;
        // Example: "1:0" returns the second zone, its number 2, and that zone's first part.
        if (zi < 0 || zi >= s.Zonen.Count || bi < 0 || bi >= s.Zonen[zi].Bauteile.Count)
            return null;
        return (s.Zonen[zi], zi + 1, s.Zonen[zi].Bauteile[bi]);
    }

    /// <summary>Der Schlüssel eines Aufbaus: der Projektaufbau positiv, ein Stammaufbau negativ.</summary>
    private static int? Aufbauschluessel(BauteilDaten b)
        => b.IdAufbau ?? -b.IdAufbauStamm;

    /// <summary>Die Tabelle der Arbeitsfläche: die Bauteile nach Art und Aufbau gruppiert,
    /// mit den Zahlen je Aufbaustufe. Mit <paramref name="idZone"/> nur die Bauteile
    /// dieser Zone.</summary>
    public static ArbeitsflaecheBauteileDaten? Tabelle(GebaeudeArbeitsstand s, int? idZone = null)
    {
        if (s is null)
            return null;
        var zeilen = new List<(BauteilDaten Bauteil, ArbeitsflaecheBauteilzeile Zeile)>();
        for (var zi = 0; zi < s.Zonen.Count; zi++)
        {
            // Filtering by zone Id still keeps the overall index zi in the key. Aufloesen can
            // therefore resolve rows of a filtered table against the full state.
            if (idZone is { } iz && s.Zonen[zi].Id != iz)
                continue;
            for (var bi = 0; bi < s.Zonen[zi].Bauteile.Count; bi++)
            {
                var b = s.Zonen[zi].Bauteile[bi];
                var stufe = Stufe(b);
                zeilen.Add((b, new ArbeitsflaecheBauteilzeile(
                    Kennung(zi, bi),
                    null,
                    b.Bezeichner,
                    b.Flaeche ?? 0,
                    b.MitAufbau ? b.UAufbau : null,
                    b.UWert,
                    stufe,
                    Array.Empty<string>())
                { Automatisch = s.Automatisch.Contains(b.Id) }));
            }
        }
        var gruppen = new List<ArbeitsflaecheArtgruppe>();
        // Art groups follow ARTFOLGE. Unlisted and empty arts all share the rank after the last
        // entry and are then ordered ordinally among themselves.
        foreach (var bart in zeilen.GroupBy(x => x.Bauteil.Bauteilart ?? "").OrderBy(g => Rang(g.Key)).ThenBy(g => g.Key, StringComparer.Ordinal))
        {
            var aufbauten = new List<ArbeitsflaecheAufbaugruppe>();
            foreach (var g in bart.GroupBy(x => Aufbauschluessel(x.Bauteil)))
            {
                var erste = g.First().Bauteil;
                var gruppenzeilen = g.Select(x => x.Zeile).ToList();
                // A file U-value is shown for the group only if all its rows agree on one value,
                // null included. Otherwise the group shows none.
                var udatei = gruppenzeilen.Select(x => x.UDatei).Distinct().ToList();
                var herkunft = erste.IdAufbau is not null ? "leer"
                             : erste.IdAufbauStamm is not null ? "katalog" : "leer";
                aufbauten.Add(new ArbeitsflaecheAufbaugruppe(
                    g.Key, erste.AufbauText, herkunft, gruppenzeilen.Count,
                    gruppenzeilen.Sum(x => x.FlaecheM2),
                    gruppenzeilen.Select(x => x.UAufbau).FirstOrDefault(),
                    udatei.Count == 1 ? udatei[0] : null,
                    Schlechteste(gruppenzeilen.Select(x => x.Stufe)),
                    gruppenzeilen) { Automatisch = gruppenzeilen.Count(x => x.Automatisch) });
            }
            // Groups with a construction come before those without one (false sorts before true),
            // then larger area first, then by name. This keeps the order stable when areas are
            // equal.
            aufbauten = aufbauten.OrderBy(g => g.OhneAufbau).ThenByDescending(g => g.FlaecheM2)
                                 .ThenBy(g => g.Name, StringComparer.Ordinal).ToList();
            gruppen.Add(new ArbeitsflaecheArtgruppe(
                bart.Key, BauteilaufbauCtrl.BauteilartText(bart.Key), aufbauten,
                aufbauten.Sum(g => g.Anzahl), aufbauten.Sum(g => g.FlaecheM2)));
        }
        var alleStufen = zeilen.Select(x => x.Zeile.Stufe).ToList();
        // The construction count ignores parts without a key. Transparent rows are counted in no
        // A/B/C total.
        return new ArbeitsflaecheBauteileDaten(
            gruppen, zeilen.Count,
            zeilen.Select(x => Aufbauschluessel(x.Bauteil)).Where(a => a is not null).Distinct().Count(),
            alleStufen.Count(x => x == Aufbaustufe.A), alleStufen.Count(x => x == Aufbaustufe.B), alleStufen.Count(x => x == Aufbaustufe.C));
    }

    /// <summary>Die Verwendungsliste zu einem Aufbau: wo er eingesetzt ist.</summary>
    public static AufbauVerwendungDaten Verwendung(GebaeudeArbeitsstand s, int idAufbau)
    {
        var z = new List<VerwendungZeileDaten>();
        if (s is not null)
            foreach (var zone in s.Zonen)
                foreach (var b in zone.Bauteile)
                    if (b.IdAufbau == idAufbau)
                        z.Add(new VerwendungZeileDaten(b.Id, zone.Bezeichner, b.Bezeichner, b.Flaeche ?? 0));
        return new AufbauVerwendungDaten(z, z.Sum(v => v.Flaeche), 0, 0, 0);
    }

    /// <summary>Die gespiegelten Gegenseiten je Zone: Bauteile der Nachbarzonen, die
    /// an diese Zone grenzen.</summary>
    public static IReadOnlyList<HuelleGegenseite> Gespiegelte(GebaeudeArbeitsstand s, int idZone)
    {
        var l = new List<HuelleGegenseite>();
        if (s is null)
            return l;
        for (var zi = 0; zi < s.Zonen.Count; zi++)
        {
            var z = s.Zonen[zi];
            if (z.Id == idZone)
                continue;
            for (var bi = 0; bi < z.Bauteile.Count; bi++)
            {
                var b = z.Bauteile[bi];
                // A neighbour's part is mirrored only if it points to this zone and is marked as a
                // zone boundary.
                if (b.IdNachbarzone == idZone && b.Randbedingung == "ZONE")
                    l.Add(new HuelleGegenseite(z.Id, z.Bezeichner, Kennung(zi, bi), b, Stufe(b)));
            }
        }
        return l;
    }

    /// <summary>Die Anzeigefolge der Bauteilarten (Aufbauliste: außen oben).</summary>
    private static readonly string[] ARTFOLGE = { "DACH", "AUSSENWAND", "FENSTER",
        "VORHANGFASSADE", "TUER", "BODENPLATTE", "DECKE", "INNENWAND", "SONSTIGES" };

    private static int Rang(string art)
    {
        var i = Array.IndexOf(ARTFOLGE, art);
        // Unknown arts get rank 9, one past the last index, and so sort after "SONSTIGES".
        return i < 0 ? ARTFOLGE.Length : i;
    }

    /// <summary>Die schlechteste Stufe einer Gruppe von Zeilen.</summary>
    private static Aufbaustufe Schlechteste(IEnumerable<Aufbaustufe> stufen)
    {
        var l = stufen.ToList();
        // C ranks worst, then B, then A. A group with only transparent rows stays Transparent and
        // produces no message.
        return l.Contains(Aufbaustufe.C) ? Aufbaustufe.C
             : l.Contains(Aufbaustufe.B) ? Aufbaustufe.B
             : l.Contains(Aufbaustufe.A) ? Aufbaustufe.A
             : Aufbaustufe.Transparent;
    }

    /// <summary>Die Daten der Tafel für die Auswahl der Arbeitsfläche: das erste gewählte
    /// Bauteil, die Fläche aller gewählten, der Aufbau, der U-Wert und seine Herkunft;
    /// ein Sperrgrund, wenn sich die Auswahl nicht gemeinsam bearbeiten lässt.</summary>
    public static ArbeitsflaecheInspektorDaten Inspektor(GebaeudeArbeitsstand s, IReadOnlyList<ArbeitsflaecheAuswahl> auswahl, BauteilDialogTexte texte, Func<BauteilDaten, AufbauAnsichtDaten?>? ansicht = null)
    {
        // Keys that no longer resolve are dropped without notice. If none is left, the panel gets
        // only the "keine" reason and all other fields stay at their defaults.
        var daten = (auswahl ?? Array.Empty<ArbeitsflaecheAuswahl>())
            .Select(i => Aufloesen(s, i.Kennung)).Where(x => x.HasValue).Select(x => x!.Value).ToList();
        if (daten.Count == 0)
            return new ArbeitsflaecheInspektorDaten() { Sperrgrund = "keine" };
        var b = daten[0].Item3;
        // Kennungen takes every key from the selection, including unresolved ones, so it can hold
        // more entries than the rows that were actually summed. Area is summed over all resolved
        // parts; the remaining fields come from the first one.
        var daten1 = new ArbeitsflaecheInspektorDaten
        {
            Kennungen = (auswahl ?? Array.Empty<ArbeitsflaecheAuswahl>()).Select(j => j.Kennung).ToList(),
            Name = b.Bezeichner, Art = b.Bauteilart, ArtText = BauteilaufbauCtrl.BauteilartText(b.Bauteilart),
            Randbedingung = Randtext(b, texte),
            FlaecheM2 = daten.Sum(t => t.Item3.Flaeche ?? 0), Neigung = b.Neigung, Azimut = b.Azimut,
            Zone = daten[0].Item2, Stufe = Stufe(b), Sonnenschutz =
            Transparent(b.Bauteilart) && b.Verschattung is { } verschattung ? string.Format(CultureInfo.CurrentCulture,
                MyResource.Resource.GEBG_HUE_VERSCHATTUNG,
                GebaeudeArbeitsstand.Zahl(verschattung, 2)) : "",
            Temperaturfaktor = b.Temperaturfaktor,
            TemperaturfaktorHerkunftSchluessel = b.Temperaturfaktor is null ? "leer" : Herkunftsschluessel(b.TemperaturfaktorHerkunft),
        };
        // Keys are compared as Aufbauschluessel values. A project construction and a catalogue
        // construction with the same number therefore differ by sign and count as different. Parts
        // with no key at all share the single null value.
        if (daten.Select(t => Aufbauschluessel(t.Item3)).Distinct().Count() > 1)
            return daten1 with { Sperrgrund = "verschieden" };
        if (Transparent(b.Bauteilart))
            return daten1 with { Sperrgrund = "transparent", IdAufbau = Aufbauschluessel(b), Aufbau = b.AufbauText,
                UWert = b.UWirksam, UHerkunftSchluessel = UHerkunft(b) };
        // Without layers, an entered U-value is editable with no lock. IdAufbau 0 marks that case;
        // it is null when no U-value exists either.
        if (!b.MitAufbau)
            return daten1 with { Sperrgrund = b.UWert is null ? "ohne_aufbau" : "",
                IdAufbau = b.UWert is null ? null : 0, Aufbau = "—",
                UWert = b.UWert, UHerkunftSchluessel = UHerkunft(b) };
        var schluessel = Aufbauschluessel(b);
        var ansichtDaten = ansicht?.Invoke(b);
        // The deviation is set only when GebaeudeMeldungen.TraegtDateiU holds. Example: file U
        // 0.33 against layer U 0.30 gives 100 × (0.33 / 0.30 − 1) = 10.0 %. The view is fetched
        // once and passed on as a constant function, so Schichten does not call the caller's
        // delegate again.
        var daten2 = daten1 with { IdAufbau = schluessel, Aufbau = b.AufbauText,
            AufbauHerkunftSchluessel = b.IdAufbau is not null ? "leer" : "katalog",
            ZahlMitAufbau = s.Zonen.SelectMany(z => z.Bauteile).Count(x => Aufbauschluessel(x) == schluessel),
            UWert = b.UWirksam, UHerkunftSchluessel = UHerkunft(b),
            UDatei = GebaeudeMeldungen.TraegtDateiU(b) ? b.UWert : null,
            UAbweichungProzent = GebaeudeMeldungen.TraegtDateiU(b) ? Math.Round(100d * (b.UWert!.Value / b.UAufbau!.Value - 1), 1) : null,
            Schichten = Schichten(b, ansichtDaten is null ? null : _ => ansichtDaten),
            Schichtbild = ansichtDaten?.Schichtbild ?? Array.Empty<SchichtbildDaten>(),
        };
        return daten2;
    }

    /// <summary>Die Schichtenfolge eines Bauteils für die Anzeige.</summary>
    public static IReadOnlyList<ArbeitsflaecheSchicht> Schichten(BauteilDaten b, Func<BauteilDaten, AufbauAnsichtDaten?>? ansicht)
    {
        // Layers are listed only for parts with a construction and only when the view returns
        // data; otherwise the list is empty.
        if (ansicht is null || !b.MitAufbau || ansicht(b) is not { } ansicht1)
            return Array.Empty<ArbeitsflaecheSchicht>();
        var auslieferung = b.IdAufbauStamm is not null ? "katalog" : "projekt";
        var l = new List<ArbeitsflaecheSchicht>(ansicht1.Aufbau.Schichten.Count);
        for (var i = 0; i < ansicht1.Aufbau.Schichten.Count; i++)
        {
            var z = ansicht1.Aufbau.Schichten[i];
            // The first material with a matching Id is used. Values set on the layer itself take
            // precedence over the material's values.
            var w = z.IdBaustoff is { } id ? ansicht1.Baustoffe.FirstOrDefault(bs => bs.Id == id) : null;
            l.Add(new ArbeitsflaecheSchicht(i, w?.Text
                    ?? (z.IstLuftschicht ? MyResource.Resource.GEBG_HUE_LUFTSCHICHT : "—"),
                auslieferung, z.DickeMm ?? 0, z.Lambda ?? w?.Lambda, z.Rho ?? w?.Rho, z.Cp ?? w?.Cp, auslieferung)
            { Abschnitt = z.Abschnitt, Anteil = z.Abschnitt is null ? null : z.Flaechenanteil, Luftschicht = z.IstLuftschicht });
        }
        return l;
    }

    /// <summary>Die Bezeichnung der Herkunft als gemeinsamer Wortschatz-Schlüssel.</summary>
    private static string Herkunftsschluessel(string? wert) => wert switch
    {
        "" or null => "leer",
        "VORGABE" => "vorgabe",
        "KATALOG" => "katalog",
        "IFC" or "GBXML" => "datei",
        _ => wert.Contains("PROJEKTDATEI", StringComparison.OrdinalIgnoreCase)
             || wert.Contains("SQPROJ", StringComparison.OrdinalIgnoreCase)
            ? "projektdatei" : "manuell",
    };

    /// <summary>Der U-Wert je Rechenweg in der gemeinsamen Anzeige.</summary>
    private static string UHerkunft(BauteilDaten b)
        => UHerkunftSchluessel(b.UHerkunft, b.UWert, b.MitAufbau, b.UAufbau is not null);

    /// <summary>Die Herkunft des U-Werts, entscheidbar aus Code, Wert und Aufbau.</summary>
    /// <remarks>Ohne Herkunft und mit Wert ist ein von Hand eingetragener Wert die
    /// einzige Erklärung; ohne Herkunft und ohne Wert kommt er aus den Schichten.</remarks>
    public static string UHerkunftSchluessel(string? code, double? uEingetragen, bool mitAufbau, bool uAufbau)
    {
        // The order of these checks matters. Having neither an entered value nor a layer U-value
        // is reported as "leer" before any code is considered.
        if (uEingetragen is null && !uAufbau)
            return "leer";
        if (string.IsNullOrEmpty(code))
            return uEingetragen is null ? "schichten" : "manuell";
        // A catalogue code on a part with layers means the U-value is computed from the layers.
        if (code == "KATALOG" && mitAufbau)
            return "schichten";
        return Herkunftsschluessel(code);
    }

    /// <summary>Der Name des Gegenübers. Ohne Randbedingung richtet er sich nach der
    /// Bauteilart; eine unbekannte Randbedingung wird so gezeigt, wie sie steht.</summary>
    public static string Randtext(BauteilDaten b, BauteilDialogTexte t) => b.Randbedingung switch
    {
        "AUSSENLUFT" => t.RandAussenluft,
        "ERDREICH" => t.RandErdreich,
        "UNBEHEIZT" => t.RandUnbeheizt,
        "ZONE" => t.RandZone,
        null => LeerHeisstInnen(b.Bauteilart) ? t.RandVorgabeInnen : t.RandVorgabeAussen,
        _ => b.Randbedingung,
    };

    /// <summary>Die Marke der Hüllzeile aus ihrem Befund: Hinweise nennen ihre Zahl,
    /// sonst nennt sie die Zahl der Bauteile.</summary>
    public static GebaeudebereichMarke HuellMarke(ArbeitsflaecheBauteileDaten? d)
    {
        // An empty or missing table still shows as complete, but with no text.
        if (d is null || d.Bauteile == 0)
            return new GebaeudebereichMarke(Markenart.Vollstaendig, "");
        // Zero or a negative count of incomplete parts is treated as complete.
        if (d.Unvollstaendig <= 0)
            return new GebaeudebereichMarke(Markenart.Vollstaendig,
                string.Format(CultureInfo.CurrentCulture, MyResource.Resource.GEBG_MARKE_BAUTEILE, d.Bauteile));
        return new GebaeudebereichMarke(Markenart.Hinweis,
            string.Format(CultureInfo.CurrentCulture, MyResource.Resource.GEBG_MARKE_HINWEISE, d.Unvollstaendig));
    }

    /// <summary>Der Anker einer Aufbaugruppe der Hülle: «huelle.art.aufbau».</summary>
    /// <remarks>Die Art steht vor der Aufbaukennung, weil die allein mehrdeutig waere.</remarks>
    public static string HuellAnker(string? bauteilart, int? idAufbau)
        => "huelle." + (string.IsNullOrEmpty(bauteilart) ? "-" : bauteilart.ToLowerInvariant()) + "."
           + (idAufbau is { } id ? id.ToString(CultureInfo.InvariantCulture) : "ohne");

    /// <summary>Die Meldungen der Hülle: je Aufbaugruppe der Stufe B ein Hinweis auf
    /// einen Ersatzwert, der Stufe C einer auf den fehlenden Aufbau; dazu der U-Abgleich.</summary>
    public static IReadOnlyList<GebaeudeMeldung> HuellMeldungen(GebaeudeArbeitsstand s, ArbeitsflaecheBauteileDaten? d)
    {
        var meldungen = new List<GebaeudeMeldung>();
        // Without a table, only the U comparison messages are returned.
        if (d is null)
            return GebaeudeMeldungen.UAbgleich(s);
        var kultur = CultureInfo.CurrentCulture;
        foreach (var art in d.Gruppen)
        {
            foreach (var g in art.Aufbauten)
            {
                if (g.Stufe is not (Aufbaustufe.B or Aufbaustufe.C))
                    continue;
                var fehlt = g.Stufe == Aufbaustufe.C;
                // Only rows at the group's worst stage are counted. In a group with both B and C
                // rows, the C message counts the C rows only.
                var anzahl = g.Bauteile.Count(z => z.Stufe == g.Stufe);
                // The message key combines art and construction key, for example "DACH:ohne". The
                // art is part of the key because construction keys repeat across arts.
                var schluessel = (art.Art.Length > 0 ? art.Art : "-") + ":"
                    + (g.IdAufbau is { } id ? id.ToString(CultureInfo.InvariantCulture) : "ohne");
                var titel = g.Name is { Length: > 0 } name ? art.ArtText + " – " + name : art.ArtText;
                meldungen.Add(new GebaeudeMeldung(
                    (fehlt ? "huelle:fehlt:" : "huelle:ersatz:") + schluessel, "huelle", Markenart.Hinweis,
                    string.Format(kultur, fehlt ? MyResource.Resource.GEBG_MELD_HUE_FEHLT : MyResource.Resource.GEBG_MELD_HUE_ERSATZ, anzahl),
                    titel, Quelle(s, g), MyResource.Resource.GEBG_MELD_HUE_ERWARTET, HuellAnker(art.Art, g.IdAufbau), true)
                { Sachstand = g.Stufe.ToString() + ":" + anzahl.ToString(CultureInfo.InvariantCulture) });
            }
        }
        meldungen.AddRange(GebaeudeMeldungen.UAbgleich(s));
        return meldungen;
    }

    /// <summary>Quelle einer Meldung zur Aufbaugruppe: aus einem Import, aus der
    /// Projektdatei oder aus der Eingabe.</summary>
    private static Meldungsquelle Quelle(GebaeudeArbeitsstand s, ArbeitsflaecheAufbaugruppe g)
    {
        var herkuenfte = g.Bauteile
            .Select(z => Aufloesen(s, z.Kennung))
            .Where(x => x is not null)
            .Select(x => Herkunftsschluessel(x!.Value.Item3.Herkunft))
            .ToList();
        // An import origin outranks the project file, even if only one row of the group comes from
        // an import.
        if (herkuenfte.Contains("datei"))
            return Meldungsquelle.ImportIfc;
        return herkuenfte.Contains("projektdatei")
            ? Meldungsquelle.Projektdatei : Meldungsquelle.Eingabe;
    }
}
