using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using EPOS.UI.Dialoge.Admin;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;
using WindowsFormsApplication1.MyResource;
using WindowsFormsApplication1.Zeichnung;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Programmeinstellungen (EINSTELLUNGEN) in der Einstellungsdatei: jeder Wert des
    /// <see cref="Einstellungensatz"/> unter seinem Schlüssel, gelesen für den Dialog und dort, wo
    /// der Kern ihn liest (Datenbank ab dem nächsten Start, WikiUrl im Hilfedienst, Aufbauwahl im
    /// Gebäudeimport, Diagrammfarben in der geltenden Palette).
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die Textwerte des Satzes mit ihrem Schlüssel (dem Namen des Feldes).</summary>
        private static readonly (string Schluessel, Func<Einstellungensatz, string> Lesen, Action<Einstellungensatz, string> Setzen)[] EINSTELLUNGSTEXTE =
        {
            (nameof(Einstellungensatz.VdiPfad), s => s.VdiPfad, (s, w) => s.VdiPfad = w),
            (nameof(Einstellungensatz.DbExportPfad), s => s.DbExportPfad, (s, w) => s.DbExportPfad = w),
            (nameof(Einstellungensatz.DbImportPfad), s => s.DbImportPfad, (s, w) => s.DbImportPfad = w),
            (nameof(Einstellungensatz.PvgisUrl), s => s.PvgisUrl, (s, w) => s.PvgisUrl = w),
            (nameof(Einstellungensatz.GeokodierungUrl), s => s.GeokodierungUrl, (s, w) => s.GeokodierungUrl = w),
            (nameof(Einstellungensatz.TryPortalUrl), s => s.TryPortalUrl, (s, w) => s.TryPortalUrl = w),
            (nameof(Einstellungensatz.TryRegionalUrl), s => s.TryRegionalUrl, (s, w) => s.TryRegionalUrl = w),
            (nameof(Einstellungensatz.AllgemeinPfad), s => s.AllgemeinPfad, (s, w) => s.AllgemeinPfad = w),
            (EinstellungenCtrl.SCHLUESSEL_DIAGRAMMFARBEN, s => s.DiagrammFarben, (s, w) => s.DiagrammFarben = w),
            (nameof(Einstellungensatz.ZapfAnzeigetemperatur), s => s.ZapfAnzeigetemperatur, (s, w) => s.ZapfAnzeigetemperatur = w),
            (nameof(Einstellungensatz.ZapfStundenschwelle), s => s.ZapfStundenschwelle, (s, w) => s.ZapfStundenschwelle = w),
            (nameof(Einstellungensatz.ZapfNenninhalte), s => s.ZapfNenninhalte, (s, w) => s.ZapfNenninhalte = w),
            (nameof(Einstellungensatz.ZapfKatalogordner), s => s.ZapfKatalogordner, (s, w) => s.ZapfKatalogordner = w),
            (nameof(Einstellungensatz.ZapfImportordner), s => s.ZapfImportordner, (s, w) => s.ZapfImportordner = w),
        };

        /// <summary>
        /// Die Datenbank, die das Programm nach der Einstellung beim nächsten Start öffnet; ohne
        /// eigene Einstellung die geöffnete.
        /// </summary>
        private static string EingestellteDatenbank()
        {
            var e = Dienste.Einstellungen;
            string wert = e.Lies(Einstellungsdatei.SCHLUESSEL_DATENBANK, null);
            if (string.IsNullOrWhiteSpace(wert)) return DataRepository.GetDBPath();
            return e is Einstellungsdatei datei ? datei.Datenbankpfad() : Path.GetFullPath(wert);
        }

        /// <summary>Der Satz aus den Einstellungen; fehlt ein Wert, seine Vorgabe.</summary>
        private static Einstellungensatz EinstellungenLesen()
        {
            var e = Dienste.Einstellungen;
            string db = EingestellteDatenbank();
            var satz = new Einstellungensatz
            {
                DbPfad = Path.GetDirectoryName(db) ?? "",
                DbName = Path.GetFileName(db),
                WikiUrl = WikiHilfe.Wiki,
                AufbauwahlImmerNaechster = EinstellungenCtrl.AufbauwahlImmerNaechsterLesen(),
                NeueProjekteMitKuehlung = e.LiesZahl(nameof(Einstellungensatz.NeueProjekteMitKuehlung), 0) == 1,
                NeueProjekteVorheizToleranzArt = Enum.IsDefined(typeof(Vorheiztoleranzart), e.LiesZahl(nameof(Einstellungensatz.NeueProjekteVorheizToleranzArt), 0))
                    ? (Vorheiztoleranzart)e.LiesZahl(nameof(Einstellungensatz.NeueProjekteVorheizToleranzArt), 0) : Vorheiztoleranzart.Prozent,
                NeueProjekteVorheizToleranz = double.TryParse(e.Lies(nameof(Einstellungensatz.NeueProjekteVorheizToleranz), null),
                    NumberStyles.Float, CultureInfo.InvariantCulture, out double toleranz) ? toleranz : null,
            };
            foreach (var t in EINSTELLUNGSTEXTE) t.Setzen(satz, e.Lies(t.Schluessel, "") ?? "");
            return satz;
        }

        /// <summary>Die Standardwerte: die Vorgabedatenbank neben der Einstellungsdatei, das Wiki der Vorgabe, sonst leer.</summary>
        private static Einstellungensatz EinstellungenVorgabe()
        {
            string ordner = (Dienste.Einstellungen as Einstellungsdatei)?.Ordner ?? Directory.GetCurrentDirectory();
            string db = Path.GetFullPath(Path.Combine(ordner, Einstellungsdatei.VORGABE_DATENBANK));
            return new Einstellungensatz { DbPfad = Path.GetDirectoryName(db) ?? "", DbName = Path.GetFileName(db), WikiUrl = WikiHilfe.VORGABE };
        }

        /// <summary>
        /// Schreibt den Satz und den KI-Schalter in die Einstellungen; die Diagrammfarben gelten
        /// sofort, die Datenbank ab dem nächsten Start. Ein Zapfprofilwert, der keine Zahl in seinen
        /// Grenzen ist, wird mit der Meldung abgewiesen, und nichts wird geschrieben.
        /// </summary>
        private static SpeicherBefund EinstellungenSchreiben(Einstellungensatz satz, bool kiAus)
        {
            if (!ZapfwerteGueltig(satz)) return new SpeicherBefund(false, Resource.ADM_SET_MSG_ZAPF_FEHLER);
            var e = Dienste.Einstellungen;
            foreach (var t in EINSTELLUNGSTEXTE) TextSchreiben(e, t.Schluessel, t.Lesen(satz));
            TextSchreiben(e, WikiHilfe.EINSTELLUNG, satz.WikiUrl);
            e.SchreibZahl(EinstellungenCtrl.SCHLUESSEL_AUFBAUWAHL_IMMER_NAECHSTER, satz.AufbauwahlImmerNaechster ? 1 : 0);
            e.SchreibZahl(nameof(Einstellungensatz.NeueProjekteMitKuehlung), satz.NeueProjekteMitKuehlung ? 1 : 0);
            e.SchreibZahl(nameof(Einstellungensatz.NeueProjekteVorheizToleranzArt), (int)satz.NeueProjekteVorheizToleranzArt);
            TextSchreiben(e, nameof(Einstellungensatz.NeueProjekteVorheizToleranz),
                satz.NeueProjekteVorheizToleranz is double w && double.IsFinite(w) ? w.ToString("R", CultureInfo.InvariantCulture) : "");
            e.SchreibZahl(EinstellungenCtrl.SCHLUESSEL_KI_ABGESCHALTET, kiAus ? 1 : 0);
            DatenbankSchreiben(e, satz);
            EinstellungenCtrl.DiagrammfarbenAnwenden();
            return new SpeicherBefund(true, "");
        }

        /// <summary>Ein leerer Text entfernt den Schlüssel, sonst steht der Text darunter.</summary>
        private static void TextSchreiben(IEinstellungen e, string schluessel, string? wert)
        {
            if (string.IsNullOrWhiteSpace(wert)) e.Loesche(schluessel);
            else e.Schreib(schluessel, wert.Trim());
        }

        /// <summary>
        /// Ordner und Name der Datenbank gehen unter <see cref="Einstellungsdatei.SCHLUESSEL_DATENBANK"/>,
        /// wenn sie eine andere Datei nennen als die eingestellte (im Ordner der Einstellungsdatei
        /// relativ zu ihm); ohne Namen bleibt die eingestellte.
        /// </summary>
        private static void DatenbankSchreiben(IEinstellungen e, Einstellungensatz satz)
        {
            if (string.IsNullOrWhiteSpace(satz.DbName)) return;
            string ordner = (e as Einstellungsdatei)?.Ordner ?? Directory.GetCurrentDirectory();
            string neu = Path.GetFullPath(Path.Combine(ordner, satz.DbPfad?.Trim() ?? "", satz.DbName.Trim()));
            if (string.Equals(neu, Path.GetFullPath(EingestellteDatenbank()), StringComparison.Ordinal)) return;
            string relativ = Path.GetRelativePath(ordner, neu);
            e.Schreib(Einstellungsdatei.SCHLUESSEL_DATENBANK, relativ.StartsWith("..", StringComparison.Ordinal) || Path.IsPathRooted(relativ) ? neu : relativ.Replace('\\', '/'));
        }

        /// <summary>
        /// Ob die Zahlen des Zapfprofils leer oder Zahlen in den Grenzen ihres Parameters
        /// (<see cref="TwwParameterkatalog"/>) sind; die Nenninhalte als aufsteigende Liste positiver
        /// Liter (<see cref="Nenninhaltsliste"/>), getrennt durch Semikolon oder Leerraum.
        /// </summary>
        private static bool ZapfwerteGueltig(Einstellungensatz satz)
        {
            static bool Zahl(string? text, string parameter) =>
                string.IsNullOrWhiteSpace(text)
                || (Zahlen.ZahlParsen(text, out double w) && TwwParameterkatalog.Finden(parameter)?.ImBereich(w) != false);
            if (!Zahl(satz.ZapfAnzeigetemperatur, "Zapfprofil.Anzeigetemperatur")) return false;
            if (!Zahl(satz.ZapfStundenschwelle, "Zapfprofil.Stundenschwelle")) return false;
            if (string.IsNullOrWhiteSpace(satz.ZapfNenninhalte)) return true;
            var teile = satz.ZapfNenninhalte.Split(new[] { ';', ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            var werte = new List<double>();
            foreach (string teil in teile)
            {
                if (!Zahl(teil, "Speicherauslegung.Nenninhalt.Liste.1") || !Zahlen.ZahlParsen(teil, out double l)) return false;
                werte.Add(l);
            }
            try { Nenninhaltsliste.Aus(werte); return true; }
            catch (ZapfAuslegungException) { return false; }
        }

        /// <summary>Die Farbrollen der Diagramme mit ihrer eingebauten Farbe, in ihren Gruppen.</summary>
        private static IReadOnlyList<Farbrollengabe> Farbrollen() =>
            Diagrammfarben.Gruppen.SelectMany(g => g.Rollen.Select(r =>
                new Farbrollengabe(r.Name, Diagrammfarben.Anzeigename(r), g.Titel, Diagrammfarben.Hex(r.Vorgabe)))).ToList();
    }
}
