namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Der Arbeitsstand eines Bauteilaufbaus: der gespeicherte Satz und eine Arbeitskopie, an der die
/// Schichtenliste bearbeitet wird. Die Schichten stehen von innen (Index 0) nach außen.
/// Aufeinanderfolgende Schichten mit derselben Abschnittsnummer bilden eine inhomogene Ebene
/// (nebeneinanderliegende Abschnitte nach DIN EN ISO 6946 mit Flächenanteilen); eine Schicht ohne
/// Abschnittsnummer ist eine homogene Ebene für sich.
/// </summary>
public sealed class BauteilaufbauArbeitsstand
{
    /// <summary>Zulässige Abweichung der Summe der Flächenanteile einer Ebene von 1.</summary>
    public const double ANTEIL_TOLERANZ = 0.001;

    /// <summary>Legt den Stand zu einem Satz an; ohne Satz zu einem leeren.</summary>
    public BauteilaufbauArbeitsstand(BauteilaufbauDaten? satz)
    {
        Gespeichert = satz ?? new BauteilaufbauDaten();
        Arbeit = Gespeichert.Kopie();
    }

    /// <summary>Der gespeicherte Satz, gegen den Änderungen gezählt werden.</summary>
    public BauteilaufbauDaten Gespeichert { get; }

    /// <summary>Die Arbeitskopie, an der bearbeitet wird.</summary>
    public BauteilaufbauDaten Arbeit { get; private set; }

    /// <summary>Die Schichten der Arbeitskopie, von innen nach außen.</summary>
    public List<BauteilschichtDaten> Schichten => Arbeit.Schichten;

    /// <summary>Zählt jede Änderung; Ansichten erkennen daran einen neuen Stand.</summary>
    public int Fassung { get; private set; }

    /// <summary>Ob die Arbeitskopie vom gespeicherten Satz abweicht.</summary>
    public bool Geaendert => GeaenderteFelder > 0;

    /// <summary>
    /// Die Zahl der Felder, in denen die Arbeitskopie vom gespeicherten Satz abweicht; jede
    /// abweichende Schicht zählt einmal, ebenso jede hinzugekommene oder entfallene.
    /// </summary>
    public int GeaenderteFelder
    {
        get
        {
            var a = Arbeit;
            var g = Gespeichert;
            var n = 0;
            if (a.Bezeichner != g.Bezeichner) n++;
            if (a.Beschreibung != g.Beschreibung) n++;
            if (a.Bauteilart != g.Bauteilart) n++;
            if (a.Quelle != g.Quelle) n++;
            if (a.Quellkennung != g.Quellkennung) n++;
            if (a.GruppeCode != g.GruppeCode) n++;
            if (a.KlasseCode != g.KlasseCode) n++;
            if (a.Randbedingung != g.Randbedingung) n++;
            if (a.Bauweise != g.Bauweise) n++;
            if (a.KlasseVon != g.KlasseVon) n++;
            if (a.KlasseBis != g.KlasseBis) n++;
            n += a.StrahlungUnterschiede(g) + a.FensterUnterschiede(g);
            var gemeinsam = Math.Min(a.Schichten.Count, g.Schichten.Count);
            for (var i = 0; i < gemeinsam; i++)
                if (!a.Schichten[i].GleicheWerte(g.Schichten[i])) n++;
            return n + Math.Abs(a.Schichten.Count - g.Schichten.Count);
        }
    }

    /// <summary>Eine Eingabe wurde in die Arbeitskopie geschrieben.</summary>
    public void Eingabe() => Fassung++;

    /// <summary>Verwirft alle Änderungen: die Arbeitskopie wird wieder der gespeicherte Satz.</summary>
    public void Zuruecksetzen()
    {
        Arbeit = Gespeichert.Kopie();
        Fassung++;
    }

    /// <summary>Legt außen eine neue, leere Schicht an und gibt sie zurück.</summary>
    public BauteilschichtDaten SchichtAnlegen()
    {
        var neu = new BauteilschichtDaten();
        Schichten.Add(neu);
        Fassung++;
        return neu;
    }

    /// <summary>Entfernt eine Schicht; false außerhalb der Liste.</summary>
    public bool Entfernen(int index)
    {
        if (index < 0 || index >= Schichten.Count) return false;
        Schichten.RemoveAt(index);
        Fassung++;
        return true;
    }

    /// <summary>Tauscht eine Schicht mit ihrer Nachbarin nach innen (negativ) oder außen (positiv).</summary>
    public bool Verschieben(int index, int richtung)
    {
        var ziel = index + Math.Sign(richtung);
        if (richtung == 0 || index < 0 || index >= Schichten.Count || ziel < 0 || ziel >= Schichten.Count)
            return false;
        (Schichten[index], Schichten[ziel]) = (Schichten[ziel], Schichten[index]);
        Fassung++;
        return true;
    }

    /// <summary>
    /// Setzt den Baustoff einer Schicht und übernimmt seine Kennwerte λ, ρ und cp; ohne Baustoff
    /// (freie Eingabe) bleiben die Kennwerte zum Überschreiben stehen.
    /// </summary>
    public void StoffWaehlen(int index, int? idBaustoff, IReadOnlyList<BaustoffWahl> baustoffe)
    {
        if (index < 0 || index >= Schichten.Count) return;
        var s = Schichten[index];
        s.IdBaustoff = idBaustoff;
        if (idBaustoff is int id && baustoffe?.FirstOrDefault(b => b.Id == id) is { } stoff)
        {
            s.Lambda = stoff.Lambda;
            s.Rho = stoff.Rho;
            s.Cp = stoff.Cp;
        }
        Fassung++;
    }

    /// <summary>Setzt den Flächenanteil (als Bruch) eines Abschnitts.</summary>
    public void AnteilSetzen(int index, double? anteil)
    {
        if (index < 0 || index >= Schichten.Count) return;
        Schichten[index].Flaechenanteil = anteil;
        Fassung++;
    }

    /// <summary>Ordnet eine Schicht einem Abschnitt zu; null macht sie zur homogenen Ebene.</summary>
    public void AbschnittSetzen(int index, int? nummer)
    {
        if (index < 0 || index >= Schichten.Count) return;
        Schichten[index].Abschnitt = nummer;
        if (nummer is null) Schichten[index].Flaechenanteil = null;
        Fassung++;
    }

    /// <summary>
    /// Die Ebenen als Bereiche der Schichtenliste (erste und letzte Schicht, einschließlich):
    /// aufeinanderfolgende Schichten mit gleicher Abschnittsnummer bilden eine Ebene.
    /// </summary>
    public IReadOnlyList<(int Von, int Bis)> Ebenen()
    {
        var ebenen = new List<(int Von, int Bis)>();
        var i = 0;
        while (i < Schichten.Count)
        {
            var von = i;
            var nummer = Schichten[i].Abschnitt;
            i++;
            if (nummer is not null)
                while (i < Schichten.Count && Schichten[i].Abschnitt == nummer) i++;
            ebenen.Add((von, i - 1));
        }
        return ebenen;
    }

    /// <summary>
    /// Die Summe der Flächenanteile der inhomogenen Ebene, deren letzte Schicht
    /// <paramref name="index"/> ist, und ob sie 1 ergibt. Null für eine homogene Ebene und für
    /// Schichten, die nicht am Ende ihrer Ebene stehen.
    /// </summary>
    public (double Summe, bool Stimmt)? Ebenensumme(int index)
    {
        foreach (var (von, bis) in Ebenen())
        {
            if (bis != index) continue;
            if (bis == von) return null;
            var summe = 0.0;
            for (var i = von; i <= bis; i++) summe += Schichten[i].Flaechenanteil ?? 0;
            return (summe, Math.Abs(summe - 1) <= ANTEIL_TOLERANZ);
        }
        return null;
    }

    /// <summary>
    /// Fügt der Ebene der Schicht <paramref name="index"/> einen Abschnitt hinzu: eine neue Schicht
    /// gleicher Dicke hinter der letzten der Ebene. Eine homogene Ebene erhält dabei eine neue
    /// Abschnittsnummer und ihre Schicht den vollen Anteil. Null außerhalb der Liste.
    /// </summary>
    public BauteilschichtDaten? AbschnittAnlegen(int index)
    {
        if (index < 0 || index >= Schichten.Count) return null;
        var ebene = Ebenen().First(e => e.Von <= index && index <= e.Bis);
        return AbschnittAnfuegen(ebene.Von, ebene.Bis);
    }

    /// <summary>Fügt der Ebene mit der laufenden Nummer <paramref name="ebene"/> einen Abschnitt hinzu.</summary>
    public BauteilschichtDaten? AbschnittHinzu(int ebene)
    {
        var ebenen = Ebenen();
        if (ebene < 0 || ebene >= ebenen.Count) return null;
        return AbschnittAnfuegen(ebenen[ebene].Von, ebenen[ebene].Bis);
    }

    private BauteilschichtDaten AbschnittAnfuegen(int von, int bis)
    {
        var erste = Schichten[von];
        if (erste.Abschnitt is null)
        {
            erste.Abschnitt = NeueAbschnittsnummer();
            erste.Flaechenanteil ??= 1.0;
        }
        var neu = new BauteilschichtDaten
        {
            Abschnitt = erste.Abschnitt,
            DickeMm = erste.DickeMm,
            Flaechenanteil = 0.0,
        };
        Schichten.Insert(bis + 1, neu);
        Fassung++;
        return neu;
    }

    private int NeueAbschnittsnummer() =>
        Schichten.Select(s => s.Abschnitt ?? 0).DefaultIfEmpty(0).Max() + 1;

    /// <summary>
    /// Macht eine Ebene wieder homogen: die erste Schicht bleibt ohne Abschnitt und Anteil, die
    /// übrigen Abschnitte entfallen.
    /// </summary>
    public bool EbeneHomogen(int ebene)
    {
        var ebenen = Ebenen();
        if (ebene < 0 || ebene >= ebenen.Count) return false;
        var (von, bis) = ebenen[ebene];
        Schichten.RemoveRange(von + 1, bis - von);
        Schichten[von].Abschnitt = null;
        Schichten[von].Flaechenanteil = null;
        Fassung++;
        return true;
    }

    /// <summary>Ersetzt die Schichten einer Ebene; false außerhalb der Liste oder ohne Schichten.</summary>
    public bool EbeneErsetzen(int ebene, IReadOnlyList<BauteilschichtDaten> schichten)
    {
        var ebenen = Ebenen();
        if (ebene < 0 || ebene >= ebenen.Count || schichten is null || schichten.Count == 0) return false;
        var (von, bis) = ebenen[ebene];
        Schichten.RemoveRange(von, bis - von + 1);
        Schichten.InsertRange(von, schichten);
        Fassung++;
        return true;
    }

    /// <summary>Entfernt eine ganze Ebene; false außerhalb der Liste.</summary>
    public bool EbeneEntfernen(int ebene)
    {
        var ebenen = Ebenen();
        if (ebene < 0 || ebene >= ebenen.Count) return false;
        var (von, bis) = ebenen[ebene];
        Schichten.RemoveRange(von, bis - von + 1);
        Fassung++;
        return true;
    }

    /// <summary>
    /// Tauscht eine Ebene mit ihrer Nachbarebene nach innen (negativ) oder außen (positiv);
    /// false am Rand.
    /// </summary>
    public bool EbeneVerschieben(int ebene, int richtung)
    {
        var ebenen = Ebenen();
        var ziel = ebene + Math.Sign(richtung);
        if (richtung == 0 || ebene < 0 || ebene >= ebenen.Count || ziel < 0 || ziel >= ebenen.Count) return false;
        var (innen, aussen) = ziel < ebene ? (ebenen[ziel], ebenen[ebene]) : (ebenen[ebene], ebenen[ziel]);
        var innenSchichten = Schichten.GetRange(innen.Von, innen.Bis - innen.Von + 1);
        var aussenSchichten = Schichten.GetRange(aussen.Von, aussen.Bis - aussen.Von + 1);
        Schichten.RemoveRange(innen.Von, aussen.Bis - innen.Von + 1);
        Schichten.InsertRange(innen.Von, aussenSchichten.Concat(innenSchichten));
        Fassung++;
        return true;
    }
}
