using System;
using System.Collections.Generic;
using System.Linq;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Woher der Wert einer Zelle der Matrix stammt.</summary>
public enum Wertherkunft
{
    /// <summary>Ohne Wert oder ohne bekannte Herkunft.</summary>
    Keine,
    /// <summary>Aus der gewählten Vorlage bzw. den übernommenen Vorgaben.</summary>
    Vorlage,
    /// <summary>Von Hand gesetzt (von der Vorlage abgewichen).</summary>
    Hand,
    /// <summary>Vom Gebäude geerbt (nur in einer Zone).</summary>
    Gebaeude,
}

/// <summary>
/// Die Bearbeitung der Konditionierung. Dieser Teil führt die Vorlagen je Größe: die Liste aus
/// dem Weg, die Wahl einer Vorlage (ihre Spalte wird übernommen), die Wahl einer Vorlage für alle
/// Größen zugleich, und die Herkunft der Werte einer Zelle.
/// </summary>
public sealed partial class KonditionierungBearbeitung
{
    private readonly Dictionary<KonditionierungGroesse, IReadOnlyList<KonditionierungVorlageDaten>> _vorlagen = new();
    private readonly Dictionary<KonditionierungGroesse, long> _gewaehlt = new();

    /// <summary>Ob der Weg Vorlagen gibt.</summary>
    public bool MitVorlagen => MitWeg && Weg.Vorlagen != null;

    /// <summary>Ob eine Vorlage für alle Größen zugleich gewählt werden kann.</summary>
    public bool MitVorlageAlle => MitVorlagen && Bietet(KonditionierungHandlung.VorlageUebernehmen);

    /// <summary>Ob die Werte eine Herkunft aus Vorlagen oder Vorgaben haben, nach der sie abweichen können.</summary>
    public bool MitVorlagenherkunft => Herkunftsstand != null || _gewaehlt.Count > 0;

    /// <summary>Die Vorlagen zu einer Größe, einmal je Größe aus dem Weg gelesen.</summary>
    public IReadOnlyList<KonditionierungVorlageDaten> Vorlagen(KonditionierungGroesse g)
    {
        if (_vorlagen.TryGetValue(g, out var liste))
            return liste;
        liste = MitWeg && Weg.Vorlagen is { } lesen ? lesen(g) : Array.Empty<KonditionierungVorlageDaten>();
        _vorlagen[g] = liste;
        return liste;
    }

    /// <summary>Verwirft die gelesenen Vorlagen; die nächste Frage liest sie neu.</summary>
    public void VorlagenNeuLaden() => _vorlagen.Clear();

    /// <summary>Die gewählte Vorlage einer Größe; null ohne Wahl oder wenn sie nicht mehr besteht.</summary>
    public KonditionierungVorlageDaten? GewaehlteVorlage(KonditionierungGroesse g) =>
        _gewaehlt.TryGetValue(g, out long id) ? Vorlagen(g).FirstOrDefault(v => v.Id == id) : null;

    /// <summary>Der Name der Vorlage, aus der eine Größe stammt; null ohne.</summary>
    public string? HerkunftText(KonditionierungGroesse g) => GewaehlteVorlage(g)?.Name;

    /// <summary>
    /// Wählt die Vorlage einer Größe (ohne Kennung: keine) und übernimmt ihre Spalte. Die Zellen
    /// der Vorlage gelten danach als aus der Vorlage, nicht mehr als von Hand gesetzt. Eine
    /// unbekannte Kennung oder eine unlesbare Vorlage ändert nichts.
    /// </summary>
    public void VorlageWaehlen(KonditionierungGroesse g, long? id)
    {
        if (id is not long i)
        {
            _gewaehlt.Remove(g);
            return;
        }
        var vorlage = Vorlagen(g).FirstOrDefault(v => v.Id == i);
        if (vorlage == null || Weg.VorlageLesen?.Invoke(vorlage) is not { } spalte)
            return;
        Merken();
        var kopie = spalte.Kopie();
        kopie.Kalender.Zustand = KonditionierungZustand.Angelegt;
        SpalteSetzen(g, kopie);
        _gewaehlt[g] = i;
        foreach (var z in Zeilen)
        {
            if (!Gibt(g, z))
                continue;
            string anker = Anker(Pruefanker(g, z));
            _vonHand.Remove(anker);
            if (!kopie.Zelle(z).Leer)
                _ausVorlage.Add(anker);
            else
                _ausVorlage.Remove(anker);
        }
        string fenster = Anker(FensterPruefanker(g));
        _vonHand.Remove(fenster);
        if (kopie.Nacht.Von != null || kopie.Nacht.Bis != null)
            _ausVorlage.Add(fenster);
        Geaendert();
    }

    /// <summary>
    /// Die Namen der Vorlagen aller Größen in ihrer Reihenfolge, jeder einmal; ausgeliefert, wenn
    /// jede Vorlage dieses Namens ausgeliefert ist.
    /// </summary>
    public IReadOnlyList<VorlagennameAlle> VorlagenAlle()
    {
        var namen = new List<string>();
        var ausgeliefert = new Dictionary<string, bool>(StringComparer.Ordinal);
        foreach (var g in KonditionierungDaten.Alle)
        {
            foreach (var v in Vorlagen(g))
            {
                if (ausgeliefert.TryGetValue(v.Name, out bool bisher))
                {
                    ausgeliefert[v.Name] = bisher && v.Ausgeliefert;
                    continue;
                }
                namen.Add(v.Name);
                ausgeliefert[v.Name] = v.Ausgeliefert;
            }
        }
        return namen.Select(n => new VorlagennameAlle(n, ausgeliefert[n])).ToList();
    }

    /// <summary>
    /// Der Name der für alle Größen gewählten Vorlage: der eine Name, den die gewählten Vorlagen
    /// tragen; null ohne Wahl oder bei verschiedenen Namen.
    /// </summary>
    public string? GewaehlteVorlageAlle
    {
        get
        {
            var namen = KonditionierungDaten.Alle
                .Select(GewaehlteVorlage)
                .Where(v => v != null)
                .Select(v => v!.Name)
                .Distinct(StringComparer.Ordinal)
                .ToList();
            return namen.Count == 1 ? namen[0] : null;
        }
    }

    /// <summary>Wählt für jede Größe, die eine Vorlage dieses Namens hat, diese Vorlage.</summary>
    public void VorlageAlleWaehlen(string name)
    {
        foreach (var g in KonditionierungDaten.Alle)
        {
            if (Vorlagen(g).FirstOrDefault(v => string.Equals(v.Name, name, StringComparison.Ordinal)) is { } v)
                VorlageWaehlen(g, v.Id);
        }
    }

    /// <summary>
    /// Die Herkunft des Werts einer Zelle: mit eigenem Wert von Hand oder aus der Vorlage, ohne
    /// eigenen Wert in einer Zone vom Gebäude, wenn das Gebäude einen trägt.
    /// </summary>
    public Wertherkunft HerkunftZelle(KonditionierungGroesse g, KonditionierungZeile z)
    {
        if (!Gibt(g, z))
            return Wertherkunft.Keine;
        string anker = Anker(Pruefanker(g, z));
        if (Spalte(g) is { } s && !s.Zelle(z).Leer)
            return Herkunft(anker);
        return IstZone && Gebaeudespalte(g) is { } gs && !gs.Zelle(z).Leer
            ? Wertherkunft.Gebaeude
            : Wertherkunft.Keine;
    }

    /// <summary>Die Herkunft des Nachtfensters einer Größe, nach denselben Regeln wie eine Zelle.</summary>
    public Wertherkunft HerkunftFenster(KonditionierungGroesse g)
    {
        string anker = Anker(FensterPruefanker(g));
        if (Spalte(g) is { } s && (s.Nacht.Von != null || s.Nacht.Bis != null))
            return Herkunft(anker);
        return IstZone && Gebaeudespalte(g) is { } gs && (gs.Nacht.Von != null || gs.Nacht.Bis != null)
            ? Wertherkunft.Gebaeude
            : Wertherkunft.Keine;
    }

    private Wertherkunft Herkunft(string anker) =>
        VonHand(anker) ? Wertherkunft.Hand
        : AusVorlage(anker) ? Wertherkunft.Vorlage
        : Wertherkunft.Keine;

    /// <summary>Ob eine Größe von ihrer Vorlage abweicht: eine ihrer Zellen oder ihr Nachtfenster ist von Hand gesetzt.</summary>
    public bool WeichtAb(KonditionierungGroesse g) =>
        Zeilen.Any(z => Gibt(g, z) && HerkunftZelle(g, z) == Wertherkunft.Hand)
        || HerkunftFenster(g) == Wertherkunft.Hand;
}
