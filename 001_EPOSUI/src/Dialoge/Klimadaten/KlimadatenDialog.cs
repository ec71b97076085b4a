/*
 * Keeps the selection _jahrWahl in line with the visible rows marked Gefuehrt and rebuilds the
 * preview model _modellReihen from it. JahrWahlPruefen and JahrUmschalten both change _jahrWahl
 * and then call ReihenbildBauen.
 */
using Microsoft.AspNetCore.Components;
using System;
using System.Linq;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Klimadaten;

public partial class KlimadatenDialog : ComponentBase, IDisposable
{
    private void JahrWahlPruefen()
    {
        var gefuehrteSchluessel = SichtbarerBestand
            .Where(w => w.Gefuehrt)
            .Select(w => w.Reihe.Schluessel)
            .ToList();

        // Fallback order: keep the still-valid picks, else the catalog default limited to Gefuehrt
        // keys, else the first Gefuehrt key.
        var bestehend = _jahrWahl.Where(gefuehrteSchluessel.Contains).ToList();
        if (bestehend.Count == 0)
        {
            bestehend = KlimaReihenkatalog.VORGABE_JAHRESVERLAUF
                .Where(gefuehrteSchluessel.Contains)
                .ToList();
        }
        if (bestehend.Count == 0 && gefuehrteSchluessel.Count > 0)
        {
            bestehend.Add(gefuehrteSchluessel[0]);
        }

        // With no Gefuehrt row, the unfiltered default stays, and ReihenbildBauen then sets
        // _modellReihen to null.
        _jahrWahl = bestehend.Count > 0 ? bestehend : KlimaReihenkatalog.VORGABE_JAHRESVERLAUF;
        ReihenbildBauen();
    }

    private void ReihenbildBauen()
    {
        // Order follows _jahrWahl, and keys without a visible Gefuehrt row are dropped.
        var werte = _jahrWahl
            .Select(k => SichtbarerBestand.FirstOrDefault(w => w.Reihe.Schluessel == k && w.Gefuehrt))
            .Where(w => w is not null)
            .Select(w => w!)
            .ToList();

        _modellReihen = werte.Count > 0
            ? KlimaVorschaubild.Jahresverlauf(werte)
            : null;
    }

    private void JahrUmschalten(string schluessel)
    {
        var zeile = SichtbarerBestand.FirstOrDefault(x => x.Reihe.Schluessel == schluessel);
        if (zeile is null || !zeile.Gefuehrt)
        {
            return;
        }

        // Any nonempty fehlertext leaves the selection and preview unchanged.
        var neueWahl = KlimaReihenkatalog.JahresverlaufKlick(_jahrWahl, schluessel, out var fehlertext);
        if (fehlertext.Length > 0)
        {
            return;
        }

        _jahrWahl = neueWahl;
        ReihenbildBauen();
    }
}
