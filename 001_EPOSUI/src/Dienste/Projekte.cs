using System;
using System.Collections.Generic;
using WindowsFormsApplication1;
namespace EPOS.UI.Dienste;

/// <summary>Ein Projekt in der Liste der Verwaltungsmaske: Name, Klimazone, Ausstattung und bei einer Variante Stamm und Bezeichner.</summary>
public sealed record ProjektZeile(int Id, string Name, string Klimazone, string Ausstattung, int StammId = 0, string StammName = "", string Bezeichner = "");

/// <summary>Alle Auskunft eines BHKW-Projekts fuer den Berechnungsdialog: die Stammdaten,
/// die Anlagen, die Parameter und die Rueckrufe zum Laden und Speichern. Die Maske
/// rechnet nicht.</summary>
public sealed record BhkwDialogDaten(
    int IdStamm,
    string StammName,
    IList<KwkgAnlagenAngabe> Anlagen,
    WirtschaftlichkeitParameter Parameter,
    bool HatHeizkessel,
    IReadOnlyList<KohaerenzHinweis> Doppelpflege,
    Func<string, int, GesetzParameter> Katalog,
    Func<IReadOnlyList<int>, IReadOnlyList<WirtschaftlichkeitErgebnis>> ErgebnisseLaden,
    Func<KwkgAnlagenAngabe, bool> SpeichereAnlage,
    Func<WirtschaftlichkeitParameter, bool> SpeichereVorgaben,
    WindowsFormsApplication1.StromsteueranteilStand? Stromsteueranteil = null,
    Func<string>? Speicherfehler = null,
    Func<string>? Ladefehler = null,
    Func<IReadOnlyDictionary<string, object>>? TarifGaben = null);
