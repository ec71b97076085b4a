/*
 * Starts the built program as a separate dotnet process on a free loopback port. It polls the root
 * page up to 300 times, 200 ms apart, and accepts the first answer. It then checks that the page
 * references blazor.web.js and that this script is served with status 200. The process tree is
 * killed in every case.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Der Start: das Programm dient die Wirtsseite auf 127.0.0.1 am eingestellten Port.</summary>
public class StartTests
{
    [Fact]
    public async Task Start_dient_Wirtsseite_auf_127_0_0_1()
    {
        int port = FreierPort();
        string programm = Path.Combine(AppContext.BaseDirectory, "WindowsFormsApplication1.dll");
        var start = new ProcessStartInfo("dotnet") { WorkingDirectory = AppContext.BaseDirectory,
            RedirectStandardOutput = true, RedirectStandardError = true };
        start.ArgumentList.Add(programm);
        start.ArgumentList.Add("--Port=" + port);
        using var prozess = Process.Start(start)!;
        try
        {
            using var client = new HttpClient();
            string? seite = null;
            // Only HttpRequestException is retried, which covers the phase before the server
            // listens; the loop stops at the first page received.
            for (int i = 0; i < 300 && seite == null; i++)
            {
                try { seite = await client.GetStringAsync($"http://127.0.0.1:{port}/"); }
                catch (HttpRequestException) { await Task.Delay(200); }
            }
            Assert.NotNull(seite);
            Assert.Contains("_framework/blazor.web.js", seite);
            var skript = await client.GetAsync($"http://127.0.0.1:{port}/_framework/blazor.web.js");
            Assert.Equal(HttpStatusCode.OK, skript.StatusCode);
        }
        finally
        {
            // Kill(true) ends the whole process tree, not just the dotnet host.
            prozess.Kill(true);
        }
    }

    /// <summary>
    /// Binding to port 0 lets the operating system pick a free port; the listener is stopped so the
    /// started program can bind that port.
    /// </summary>
    private static int FreierPort()
    {
        var lauscher = new TcpListener(IPAddress.Loopback, 0);
        lauscher.Start();
        int port = ((IPEndPoint)lauscher.LocalEndpoint).Port;
        lauscher.Stop();
        return port;
    }
}
