using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>
/// Ergebnis einer Pufferberechnung — eine reine Datenhülle für die Oberflächen, die alle dasselbe Ergebnis zeigen.
/// Jede Oberfläche hält diese Struktur; sie errechnet nichts selbst.
/// </summary>
public sealed record PufferAuslegungErgebnis
{
    private readonly IReadOnlyList<PufferZonenergebnis> zonen;
    private readonly double summeL;
    private readonly double empfehlungL;
    private readonly bool ueberListenende;
    private readonly bool anPraxisgrenze;
    private readonly string bemessend;
    private readonly PufferKatalogsatz katalogvorschlag;
    private readonly IReadOnlyList<PufferKatalogsatz> katalogkandidaten;
    private readonly PufferKennzahlen kennzahlen;
    private readonly IReadOnlyList<PufferWarnung> warnungen;

    /// <summary>Die Ergebnisse je Zone (<see cref="PufferZone"/>) — siehe <see cref="Zone"/>.</summary>
    public IReadOnlyList<PufferZonenergebnis> Zonen
    {
        get
        {
            return zonen;
        }

        init
        {
            zonen = value;
        }
    }

    /// <summary>Die Summe der Zonenvolumina in Litern.</summary>
    public double SummeL
    {
        get
        {
            return summeL;
        }

        init
        {
            summeL = value;
        }
    }

    /// <summary>Der Empfehlungswert in Litern.</summary>
    public double EmpfehlungL
    {
        get
        {
            return empfehlungL;
        }

        init
        {
            empfehlungL = value;
        }
    }

    public bool UeberListenende
    {
        get
        {
            return ueberListenende;
        }

        init
        {
            ueberListenende = value;
        }
    }

    public bool AnPraxisgrenze
    {
        get
        {
            return anPraxisgrenze;
        }

        init
        {
            anPraxisgrenze = value;
        }
    }

    /// <summary>Der bemessende Lader.</summary>
    public string Bemessend
    {
        get
        {
            return bemessend;
        }

        init
        {
            bemessend = value;
        }
    }

    /// <summary>Der Vorschlag des Puffer-Katalogs zur Empfehlung.</summary>
    public PufferKatalogsatz Katalogvorschlag
    {
        get
        {
            return katalogvorschlag;
        }

        init
        {
            katalogvorschlag = value;
        }
    }

    public IReadOnlyList<PufferKatalogsatz> Katalogkandidaten
    {
        get
        {
            return katalogkandidaten;
        }

        init
        {
            katalogkandidaten = value;
        }
    }

    /// <summary>Die Kennzahlen der physikalischen Prüfung.</summary>
    public PufferKennzahlen Kennzahlen
    {
        get
        {
            return kennzahlen;
        }

        init
        {
            kennzahlen = value;
        }
    }

    public IReadOnlyList<PufferWarnung> Warnungen
    {
        get
        {
            return warnungen;
        }

        init
        {
            warnungen = value;
        }
    }

    /// <summary>Das Ergebnis zur Zone <paramref name="zone"/>; <c>null</c>, wenn es fehlt.</summary>
    public PufferZonenergebnis Zone(PufferZone zone)
    {
        // Returns the first result whose zone matches, so a duplicate zone entry is never reached.
        // An empty list gives null, the same as a missing zone. Setting Zonen to null through its
        // init would make this loop throw.
        foreach (PufferZonenergebnis ergebnis in Zonen) {
            if (ergebnis.Zone == zone) {
                return ergebnis;
            }
        }

        return null;
    }

    /// <summary>Ob eine Warnung mit dem Code <paramref name="code"/> vorliegt.</summary>
    public bool HatWarnung(string code)
    {
        // Stops at the first matching code, so repeated warnings count once. An empty list gives
        // false.
        foreach (PufferWarnung warnung in Warnungen) {
            if (warnung.Code == code) {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// The lists and key figures start out empty rather than null, so Zone, HatWarnung and readers
    /// of Kennzahlen work on an object built without an initializer. Init values replace these
    /// defaults because they run after the constructor. Bemessend and Katalogvorschlag have no
    /// default and stay null unless they are set.
    /// </summary>
    public PufferAuslegungErgebnis() {
        zonen = System.Array.Empty<PufferZonenergebnis>();
        katalogkandidaten = System.Array.Empty<PufferKatalogsatz>();
        kennzahlen = new PufferKennzahlen();
        warnungen = System.Array.Empty<PufferWarnung>();
    }
}
