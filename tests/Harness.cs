// The tests' way in: a fresh server replacement on a free loopback port with a fresh database, a fresh data
// folder, and the player started on a scene; then console commands, as a user does them.
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using Microsoft.AspNetCore.Builder;
using Microsoft.Data.Sqlite;
using UnityPlayer;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public sealed class App : IDisposable
{
    readonly WebApplication server;
    readonly string db = Path.Combine(Path.GetTempPath(), $"erp-test-{Guid.NewGuid():N}.db");
    public readonly string Data;
    public readonly string Output;

    public App(string scene = "0", string screen = null, string camera = null, string data = null)
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        server = Server.ServerMain.Start($"http://127.0.0.1:{port}", db);
        Data = data ?? Directory.CreateTempSubdirectory("erp-data-").FullName;
        Environment.SetEnvironmentVariable("ERP_SERVER", $"http://127.0.0.1:{port}");
        Environment.SetEnvironmentVariable("ERP_DATA", Data);
        Environment.SetEnvironmentVariable("ERP_SCREEN", screen);
        Environment.SetEnvironmentVariable("ERP_CAMERA", camera);
        Output = Player.Start(scene);
    }

    // started from scene 0 and logged in as user1, on the main menu with its menu shown
    public static App LoggedIn()
    {
        var app = new App();
        app.LogIn("user1", "1234");
        return app;
    }

    // logs in on the login screen; answers what it printed and the scene then shown
    public string LogIn(string account, string password)
    {
        Do("type 帳號 " + account);
        Do("type 密碼 " + password);
        Do("press login_click");
        return Do("wait 2.2") + Show();
    }

    public string Do(string command) => Player.Do(command);
    public string Show() => Player.Do("show");

    // the first value of a query on the server's database
    public object Sql(string sql)
    {
        using var c = new SqliteConnection($"Data Source={db};Pooling=False");
        c.Open();
        using var cmd = c.CreateCommand();
        cmd.CommandText = sql;
        return cmd.ExecuteScalar();
    }

    public void Dispose()
    {
        Player.Do("quit");
        server.StopAsync().GetAwaiter().GetResult();
        ((IDisposable)server).Dispose();
    }
}

// a QR card: ZXing.Net's writer, saved as an 8-bit grey PNG in a temporary file
static class QrCard
{
    public static string Png(string text)
    {
        var px = new ZXing.BarcodeWriterPixelData
        {
            Format = ZXing.BarcodeFormat.QR_CODE,
            Options = new ZXing.Common.EncodingOptions { Width = 300, Height = 300, Margin = 4 },
        }.Write(text);
        var raw = new MemoryStream();
        for (int y = 0; y < px.Height; y++)
        {
            raw.WriteByte(0);
            for (int x = 0; x < px.Width; x++) raw.WriteByte(px.Pixels[(y * px.Width + x) * 4]);
        }
        var z = new MemoryStream();
        using (var zs = new ZLibStream(z, CompressionLevel.Fastest, true)) raw.WriteTo(zs);
        var png = new MemoryStream();
        png.Write([137, 80, 78, 71, 13, 10, 26, 10]);
        Chunk(png, "IHDR", [.. Be(px.Width), .. Be(px.Height), 8, 0, 0, 0, 0]);
        Chunk(png, "IDAT", z.ToArray());
        Chunk(png, "IEND", []);
        var path = Path.Combine(Path.GetTempPath(), $"card-{Guid.NewGuid():N}.png");
        File.WriteAllBytes(path, png.ToArray());
        return path;
    }

    static byte[] Be(int v) => [(byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v];

    static void Chunk(Stream s, string type, byte[] data)
    {
        byte[] body = [.. System.Text.Encoding.ASCII.GetBytes(type), .. data];
        uint crc = 0xFFFFFFFF;
        foreach (var b in body)
        {
            crc ^= b;
            for (int i = 0; i < 8; i++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
        }
        s.Write(Be(data.Length));
        s.Write(body);
        s.Write(Be((int)~crc));
    }
}
