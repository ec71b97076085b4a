using System;
using EPOS.UI.Standards;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Bearbeitung der Konditionierung. Dieser Teil legt den Kalender einer Größe an, gibt ihn an
/// das Gebäude zurück und schlägt für ein ungültiges Feld einen Wert vor.
/// </summary>
public sealed partial class KonditionierungBearbeitung
{
    /// <summary>
    /// Legt den Kalender einer Größe an: eine Zone beginnt mit einer Kopie des Gebäudekalenders,
    /// sonst mit dem bisherigen Kalender. Ein schon angelegter Kalender bleibt.
    /// </summary>
    public void Anlegen(KonditionierungGroesse g)
    {
        if (Angelegt(g))
            return;
        Merken();
        var spalte = SpalteAngelegt(g);
        if (IstZone && Gebaeudespalte(g) is { } gs)
            spalte.Kalender = gs.Kalender.Kopie();
        spalte.Kalender.Zustand = KonditionierungZustand.Angelegt;
        Geaendert();
    }

    /// <summary>
    /// Gibt den Kalender einer Größe der Zone an das Gebäude zurück: der eigene Kalender entfällt,
    /// die Zellen bleiben. Beim Gebäude und ohne eigene Spalte ändert sich nichts.
    /// </summary>
    public void VomGebaeudeUebernehmen(KonditionierungGroesse g)
    {
        if (!IstZone || Spalte(g) is not { } s || s.Kalender.Zustand == KonditionierungZustand.VomGebaeude)
            return;
        Merken();
        s.Kalender = new KonditionierungKalender();
        Geaendert();
    }

    /// <summary>
    /// Der Vorschlag zur Behebung eines ungültigen Zellfeldes: der Wert der gewählten Vorlage,
    /// sonst in einer Zone der des Gebäudes, wenn er im Bereich der Größe liegt (nach
    /// <see cref="Konditionierungsgroessen"/>, Anteile 0 bis 100 %). Null ohne solchen Wert oder für Felder außerhalb der Zellen.
    /// </summary>
    public Behebung? Behebungsvorschlag(string feld, KonditionierungTexte t)
    {
        foreach (var g in KonditionierungDaten.Alle)
        {
            foreach (var z in Zeilen)
            {
                if (!Gibt(g, z) || !string.Equals(Feldname(t, g, z), feld, StringComparison.Ordinal))
                    continue;
                double? wert = Vorlagenwert(g, z) ?? (IstZone ? Gebaeudespalte(g)?.Zelle(z).Wert : null);
                if (wert is not double w || !ImBereich(g, z, w))
                    return null;
                string text = Zahlen.Anzeigetext(w) + (IstAnteil(g, z) ? " %" : "");
                return new Behebung(text, () =>
                {
                    WertSetzen(g, z, w);
                    return true;
                });
            }
        }
        return null;
    }

    /// <summary>Der Wert einer Zelle in der gewählten Vorlage; null ohne.</summary>
    private double? Vorlagenwert(KonditionierungGroesse g, KonditionierungZeile z) =>
        GewaehlteVorlage(g) is { } v && Weg.VorlageLesen?.Invoke(v) is { } s ? s.Zelle(z).Wert : null;

    /// <summary>Ob ein Wert im Bereich der Größe liegt; Anteile in Prozent von 0 bis 100.</summary>
    private static bool ImBereich(KonditionierungGroesse g, KonditionierungZeile z, double w)
    {
        if (IstAnteil(g, z))
            return double.IsFinite(w) && w >= 0 && w <= 100;
        if (Kerngroesse(g) is not Konditionierungsgroesse k)
            return false;
        // Der Nennwert einer Größe mit Nennwert hat nur die Untergrenze; die Spanne gilt ihren Anteilen.
        return z == KonditionierungZeile.Nennwert
            ? double.IsFinite(w) && w >= Konditionierungsgroessen.Min(k)
            : Konditionierungsgroessen.ImBereich(k, w);
    }
}
