/*
 * Decides whether the closing step needs a prompt and, once marked, writes the changed
 * configuration, then copies holidays only if that write returned empty text; empty text means
 * success.
 */
using System;

namespace EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche
{
	/// <summary>Abschlussschritt der Schaltzeiten: schreibt eine geänderte Konfiguration zurück oder
	/// kopiert die Ferien, sobald das Schreiben vorgemerkt ist.</summary>
	public sealed class BrauchwasserSchreibweg
	{
		public bool Vorgemerkt { get; private set; }

		public static bool BrauchtRueckfrage
			( BrauchwasserArbeitsstand a, Func<BrauchwasserKonfigDaten, string> konfigSchreiben
			, Func<string> ferienKopieren )
		=> a.KonfigGeaendert && konfigSchreiben != null || a.FerienKopieren && ferienKopieren != null;

		public void Vormerken(bool ja) => Vorgemerkt = ja;

		public string Schreiben
			( BrauchwasserArbeitsstand a, Func<BrauchwasserKonfigDaten, string> konfigSchreiben
			, Func<string> ferienKopieren )
		{
			if (!Vorgemerkt) return "";
			// The mark is cleared before the callbacks run, so a failed write needs
			// Vormerken(true) again before retrying.
			Vorgemerkt = false;
			string f = a.KonfigGeaendert && konfigSchreiben != null
					 ? konfigSchreiben(a.Konfig) ?? "" : "";
			if (f.Length == 0 && a.FerienKopieren && ferienKopieren != null)
				f = ferienKopieren() ?? "";
			// Only when every step returned empty text is the work state marked as written.
			if (f.Length == 0) a.Geschrieben();
			return f;
		}
	}
}
