using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Wirtschaftlichkeit;

/// <summary>Für welche Anlage die Tarifstruktur bearbeitet wird; die BHKW-Sicht zeigt auch Bezug und Reststrom.</summary>
public enum TarifSicht
{
    Photovoltaik,
    Bhkw,
}

/// <summary>Texte des Tarifstruktur-Dialogs (<see cref="TarifstrukturDialog"/>); Vorgabe sind die Ressourcentexte <c>TARIF_*</c>.</summary>
public sealed class TarifstrukturTexte
{
    public string TitelBhkw { get; set; } = Resource.TARIF_TITEL_BHKW ?? "";
    public string TitelPv { get; set; } = Resource.TARIF_TITEL_PV ?? "";
    public string Aktiv { get; set; } = Resource.TARIF_AKTIV ?? "";
    public string GueltigAb { get; set; } = Resource.TARIF_GUELTIG_AB ?? "";
    public string SichtHinweis { get; set; } = Resource.TARIF_SICHT_HINWEIS ?? "";
    public string GZeitzonen { get; set; } = Resource.TARIF_G_ZEITZONEN ?? "";
    public string WinterVon { get; set; } = Resource.TARIF_WINTER_VON ?? "";
    public string WinterBis { get; set; } = Resource.TARIF_WINTER_BIS ?? "";
    public string GRollen { get; set; } = Resource.TARIF_G_ROLLEN ?? "";
    public string RolleBezug { get; set; } = Resource.TARIF_ROLLE_BEZUG ?? "";
    public string RolleReststrom { get; set; } = Resource.TARIF_ROLLE_REST ?? "";
    public string StaffelHinweis { get; set; } = Resource.TARIF_STAFFEL_HINWEIS ?? "";
    public string GEinspeisung { get; set; } = Resource.TARIF_G_EINSPEISUNG ?? "";
    public string Einspeisepreis { get; set; } = Resource.TARIF_EINSPEISEPREIS ?? "";
    public string Arbeitspreis { get; set; } = Resource.TARIF_ARBEITSPREIS ?? "";
    public string Grundpreis { get; set; } = Resource.TARIF_GRUNDPREIS ?? "";
    public string Leistungsmodell { get; set; } = Resource.TARIF_LEISTUNGSMODELL ?? "";
    public string Monatspreis { get; set; } = Resource.TARIF_MONATSPREIS ?? "";
    public string LmJahr { get; set; } = Resource.TARIF_LM_JAHR ?? "";
    public string LmMonatlich { get; set; } = Resource.TARIF_LM_MONATLICH ?? "";
    public string LmStaffel { get; set; } = Resource.TARIF_LM_STAFFEL ?? "";
    public string SpObergrenze { get; set; } = Resource.TARIF_SP_OBERGRENZE ?? "";
    public string SpSommer { get; set; } = Resource.TARIF_SP_SOMMER ?? "";
    public string SpWinter { get; set; } = Resource.TARIF_SP_WINTER ?? "";
    /// <summary>„Stufe {0}“.</summary>
    public string Stufe { get; set; } = Resource.TARIF_STUFE ?? "";
    /// <summary>Die letzte Stufe, die Restmenge; <c>{0}</c> nimmt die Nummer.</summary>
    public string StufeRest { get; set; } = Resource.TARIF_STUFE_REST ?? "";
    public string MsgOhneArbeitspreis { get; set; } = Resource.TARIF_MSG_OHNE_ARBEIT ?? "";
    public string MsgSpeicherfehler { get; set; } = Resource.TARIF_MSG_SPEICHERFEHLER ?? "";
    public string BtnSpeichern { get; set; } = Resource.ALLG_BTN_OK ?? "";
    public string BtnAbbrechen { get; set; } = Resource.ALLG_BTN_ABBRECHEN ?? "";

    /// <summary>Der Titel je Sicht.</summary>
    public string Titel(TarifSicht sicht) => sicht == TarifSicht.Bhkw ? TitelBhkw : TitelPv;
}

/// <summary>Die Wahllisten des Tarifstruktur-Dialogs: die Leistungsmodelle einer Tarifrolle.</summary>
public static class TarifWahlen
{
    /// <summary>Die Leistungsmodelle, wie <see cref="WindowsFormsApplication1.TarifRolle.Leistungsmodell"/> sie führt.</summary>
    public static IReadOnlyList<EPOS.UI.Seiten.Simulation.Steuerwahl> Leistungsmodell(TarifstrukturTexte t) => new[]
    {
        new EPOS.UI.Seiten.Simulation.Steuerwahl("JAHR", t.LmJahr),
        new EPOS.UI.Seiten.Simulation.Steuerwahl("MONATLICH", t.LmMonatlich),
        new EPOS.UI.Seiten.Simulation.Steuerwahl("STAFFEL", t.LmStaffel),
    };

    /// <summary>Die Einträge eines Auswahlfelds: die Position als Kennung, der Text als Anzeige.</summary>
    public static IReadOnlyList<(int Id, string Name)> Eintraege(IReadOnlyList<EPOS.UI.Seiten.Simulation.Steuerwahl> wahlen)
        => wahlen.Select((w, i) => (i, w.Text)).ToList();

    /// <summary>Die Position eines Werts (Groß-/Kleinschreibung egal); <c>null</c> für einen unbekannten.</summary>
    public static int? NummerZu(IReadOnlyList<EPOS.UI.Seiten.Simulation.Steuerwahl> wahlen, string? wert)
    {
        for (int i = 0; i < wahlen.Count; i++)
            if (string.Equals(wahlen[i].Wert, (wert ?? "").Trim(), StringComparison.OrdinalIgnoreCase)) return i;
        return null;
    }

    /// <summary>Der Wert an einer Position; ohne gültige Position die Vorgabe „MONATLICH“ der Tarifrolle.</summary>
    public static string WertZu(IReadOnlyList<EPOS.UI.Seiten.Simulation.Steuerwahl> wahlen, int? nummer)
        => nummer is int n && n >= 0 && n < wahlen.Count ? wahlen[n].Wert : new WindowsFormsApplication1.TarifRolle().Leistungsmodell;
}
