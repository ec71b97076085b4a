using System.Threading.Tasks;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Die Einwilligung in die Übertragung der Feldwerte an den Hilfe-Assistenten.</summary>
// In der Sammlung der Datenbank: die Einwilligung ist statisch, und jede Wurzel legt ihre Rückfrage ein.
[Collection("Datenbank")]
public class KiEinwilligungTests
{
    [Fact]
    public async Task Nur_ein_Ja_der_Rueckfrage_erteilt_die_Einwilligung()
    {
        try
        {
            // Ohne Oberfläche, die fragt, lässt sich nichts übertragen.
            KiEinwilligung.Rueckfrage = null;
            Assert.False(KiEinwilligung.DialogdatenMoeglich);
            Assert.False(await KiEinwilligung.SicherstellenDialogdatenAsync());

            // Eine scheiternde Frage ist keine Einwilligung.
            KiEinwilligung.Rueckfrage = () => throw new System.InvalidOperationException("kein Fenster");
            Assert.False(await KiEinwilligung.SicherstellenDialogdatenAsync());

            var fragen = 0;
            var antwort = false;
            KiEinwilligung.Rueckfrage = () => { fragen++; return Task.FromResult(antwort); };
            Assert.True(KiEinwilligung.DialogdatenMoeglich);
            Assert.False(await KiEinwilligung.SicherstellenDialogdatenAsync());

            antwort = true;
            Assert.True(await KiEinwilligung.SicherstellenDialogdatenAsync());
            // Erteilt: kein weiteres Fragen, auch ohne Rückfrage möglich.
            KiEinwilligung.Rueckfrage = null;
            Assert.True(await KiEinwilligung.SicherstellenDialogdatenAsync());
            Assert.True(KiEinwilligung.DialogdatenMoeglich);
            Assert.Equal(2, fragen);
        }
        finally
        {
            KiEinwilligung.Rueckfrage = null;
        }
    }
}
