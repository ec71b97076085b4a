using System;
using System.Collections.Generic;
using System.Linq;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Bearbeitung der Konditionierung. Dieser Teil gibt die Nutzungsprofile des Wegs: einmal
/// gelesen, auf Wunsch neu, und als Ziele und Quellen einer Kalenderübertragung.
/// </summary>
public sealed partial class KonditionierungBearbeitung
{
    private IReadOnlyList<KonditionierungProfilwahl>? _profile;

    /// <summary>Ob der Weg Nutzungsprofile gibt.</summary>
    public bool MitProfilen => MitWeg && Weg.Profile != null;

    /// <summary>Die Nutzungsprofile, einmal aus dem Weg gelesen; ohne Weg keine.</summary>
    public IReadOnlyList<KonditionierungProfilwahl> Profile() =>
        _profile ??= MitWeg && Weg.Profile is { } lesen
            ? lesen() ?? Array.Empty<KonditionierungProfilwahl>()
            : Array.Empty<KonditionierungProfilwahl>();

    /// <summary>Verwirft die gelesenen Profile; die nächste Frage liest sie neu.</summary>
    public void ProfileNeuLaden() => _profile = null;

    /// <summary>Die Profile als Ziele einer Übertragung; ein ausgeliefertes bleibt als solches kenntlich.</summary>
    public IReadOnlyList<KalenderProfilziel> Uebertragungsprofile() =>
        Profile().Select(p => new KalenderProfilziel(p.Id, p.Name, p.Ausgeliefert)).ToList();

    /// <summary>Die Profile, die Quelle einer Übertragung sein können: die mit Werten.</summary>
    public IReadOnlyList<KalenderProfilziel> Quellprofile() =>
        Profile().Where(p => !p.OhneWerte).Select(p => new KalenderProfilziel(p.Id, p.Name, p.Ausgeliefert)).ToList();
}
