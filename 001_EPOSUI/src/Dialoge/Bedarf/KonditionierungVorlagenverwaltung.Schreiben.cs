using System.Globalization;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Die Vorlagenverwaltung: die Schlossfrage einer Zeile und das Schreiben einer Kopie.</summary>
public partial class KonditionierungVorlagenverwaltung
{
    /// <summary>Stellt die Schlossfrage zur Vorlage; kann sie nicht gestellt werden, steht der Grund im Banner.</summary>
    private async Task SchlossFragen(KonditionierungVorlageDaten v)
    {
        var grund = _schloss.Fragen(Bearbeitung.Weg.VorlageSchloss, new[] { Schlosszeile(v) }, false);
        if (grund != null)
        {
            await Melden(grund, WarnStufe.Hinweis);
        }
    }

    /// <summary>
    /// Schreibt die Kopie der offenen Vorlage in die gewählte Größe. Ein Feld mit ungültiger
    /// Eingabe hält das Schreiben an; ein Fehler am Namen steht unter dem Namen, einer an den
    /// Sollwerten unter dem Komfortsollwert, alles andere in der Tafel.
    /// </summary>
    private async Task KopierenSchreiben()
    {
        if (_kopieren is not { } quelle || GewaehltesKopierziel is not { } ziel || _sollwertFehleingabe || _absenkFehleingabe)
        {
            return;
        }

        var ergebnis = Bearbeitung.VorlageKopieren(quelle, ziel.Ziel, _kopierName,
            ziel.Komfortsollwert.HasValue ? _kopierSollwert : null,
            ziel.Komfortsollwert.HasValue ? _kopierAbsenkwert : null);

        if (!ergebnis.Ok)
        {
            if (ergebnis.AmNamen)
            {
                _kopierNameFehler = ergebnis.Meldung;
            }
            else if (ziel.Komfortsollwert.HasValue)
            {
                _kopierSollwertFehler = ergebnis.Meldung;
            }
            else
            {
                _kopierFehler = ergebnis.Meldung;
            }
            return;
        }

        string zielname = Bearbeitung.Groessenname(ziel.Ziel);
        KopierenAbbrechen();
        _zeile = string.Format(CultureInfo.CurrentCulture, Texte.TextVorlageKopiert, ergebnis.Vorlage?.Name ?? "", zielname);
        await Geaendert.InvokeAsync();
    }
}
