using Microsoft.AspNetCore.Components;

namespace EPOS.UI.Seiten;

/// <summary>
/// Die Ansichten der Menüziele aus Hilfe, Entwicklung, den Bedarfskatalogen, den Energieträgern, den Gebäudetypen und den PV- und Solarthermie-Ganglinien: je Ziel die Maske, die die Wurzel mit den
/// Gaben der Projektquelle (<see cref="Dienste.IProjektQuelle.MenueansichtGaben"/>) zeigt.
/// </summary>
public static class Menueansichten
{
    private static readonly IReadOnlyDictionary<string, Type> MASKEN = new Dictionary<string, Type>(StringComparer.Ordinal)
    {
        ["VERSION"] = typeof(Dialoge.Hilfe.UeberDialog),
        // Die Fernwartung zeigt derselbe Dialog: Kontakt und Diagnosetext stehen dort.
        ["FERNWARTUNG"] = typeof(Dialoge.Hilfe.UeberDialog),
        ["LIZENZ"] = typeof(Dialoge.Lizenz.LizenzDialog),
        // Die Lizenzverwaltung ist das Statusblatt des Lizenzdialogs.
        ["LIZENZ_VERWALTUNG"] = typeof(Dialoge.Lizenz.LizenzDialog),
        ["ENTWICKLER_DIAGNOSE"] = typeof(Dialoge.Hilfe.TextAnzeige),
        ["ENTWICKLER_AUSNAHMEN"] = typeof(Dialoge.Hilfe.TextAnzeige),
        ["AUSLIEFERUNGSSPERREN"] = typeof(Dialoge.Admin.AuslieferungssperrenDialog),
        ["KATALOGABGLEICH"] = typeof(Dialoge.Admin.KatalogabgleichDialog),
        // Die Bedarfskataloge: je Art derselbe Dialog über der Kopftabelle des Katalogs.
        ["Form_Brauchwasser_Admin"] = typeof(Dialoge.Bedarf.BedarfAdminDialog),
        ["Form_Prozesswaerme_Admin"] = typeof(Dialoge.Bedarf.BedarfAdminDialog),
        ["Form_Kaeltebedarf_Admin"] = typeof(Dialoge.Bedarf.BedarfAdminDialog),
        ["Form_Stromverbraucher_Admin"] = typeof(Dialoge.Bedarf.BedarfAdminDialog),
        // Die Energieträger des Katalogs mit ihren Preisen.
        ["ENERGIETRAEGER_VERWALTUNG"] = typeof(Dialoge.Kosten.EnergietraegerDialog),
        // Die Gebäudetypen mit ihren Tagesgängen.
        ["Form_EingGebTyp"] = typeof(Dialoge.Bedarf.GebaeudetypDialog),
        // Die Dubletten der Katalogtabellen und die Brennstoffe des offenen Projekts.
        ["KATALOG_DUBLETTEN"] = typeof(Dialoge.Admin.KatalogDublettenDialog),
        ["PROJEKT_BRENNSTOFFE"] = typeof(Dialoge.Kosten.ProjektBrennstoffeDialog),
        // Die PV- und Solarthermie-Ganglinien: Katalog und die Ganglinien des offenen Projekts.
        ["Form_PvGanglinie"] = typeof(Dialoge.Erzeuger.PvGanglinieDialog),
        ["Form_Solarganglinie"] = typeof(Dialoge.Solarthermie.SolarganglinieDialog),
    };

    /// <summary>Die Maske des Ziels; <c>null</c>, wenn das Ziel keine Menüansicht ist.</summary>
    public static Type? Maske(string ziel) => ziel != null && MASKEN.TryGetValue(ziel, out var typ) ? typ : null;

    /// <summary>
    /// Der Rückruf beim Schließen in der Form, die die Maske verlangt: die Textanzeige ruft ohne
    /// Wert, die übrigen mit einem Wahrheitswert.
    /// </summary>
    public static object Geschlossen(Type maske, object empfaenger, Action zurueck)
        => maske.GetProperty("Geschlossen")?.PropertyType == typeof(EventCallback)
            ? EventCallback.Factory.Create(empfaenger, zurueck)
            : EventCallback.Factory.Create<bool>(empfaenger, _ => zurueck());
}
