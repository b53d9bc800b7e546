// The tests' way in: a fresh server replacement on a free loopback port with a fresh database, a fresh data
// folder, and the player started on a scene; then console commands, as a user does them.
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
        app.Do("type 帳號 user1");
        app.Do("type 密碼 1234");
        app.Do("press login_click");
        app.Do("wait 2.2");
        return app;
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
