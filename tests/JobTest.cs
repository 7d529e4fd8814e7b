// Base of the job tests: each test gets a folder of its own that stands for c:\ (visiondb.ini, the
// main database made from db/schema.sql, the property system's database from
// db/propsys_schema.sql), and runs operations through the start's own path (Host.Program.Run:
// session, application, web service object, operation), as a user of the start would.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class JobTest : IDisposable
{
    protected readonly string drive = Path.Combine(Path.GetTempPath(), "traveller-" + Guid.NewGuid().ToString("N"));

    protected JobTest()
    {
        Directory.CreateDirectory(drive);
        File.Copy(Repo("visiondb.ini"), Path.Combine(drive, "visiondb.ini"));
        Db("traveller.db", File.ReadAllText(Repo("db/schema.sql")), new object[0]);
        Db("propsys.db", File.ReadAllText(Repo("db/propsys_schema.sql")), new object[0]);
        Environment.SetEnvironmentVariable("PB_DATAWINDOWS", Repo("db/datawindows"));
        Environment.SetEnvironmentVariable("PB_PROCEDURES", Repo("db/procedures"));
    }

    public void Dispose() => Directory.Delete(drive, true);

    protected static string Repo(string file, [CallerFilePath] string here = "")
        => Path.GetFullPath(Path.Combine(Path.GetDirectoryName(here), "..", file));

    /// <summary>Runs the start with these arguments; gives what it printed.</summary>
    protected string Run(params string[] args)
    {
        StringWriter output = new StringWriter();
        Host.Program.Run(new[] { "--drive", drive }.Concat(args).ToArray(), output);
        return output.ToString().TrimEnd();
    }

    /// <summary>One statement on the main database; gives the first column of the first row.</summary>
    protected object Sql(string sql, params object[] values) => Db("traveller.db", sql, values);

    /// <summary>One statement on the property system's database.</summary>
    protected object PropSql(string sql, params object[] values) => Db("propsys.db", sql, values);

    object Db(string database, string sql, object[] values)
    {
        using (SqliteConnection c = new SqliteConnection("Data Source=" + Path.Combine(drive, database)))
        {
            c.Open();
            SqliteCommand cmd = c.CreateCommand();
            cmd.CommandText = sql;
            for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
            return cmd.ExecuteScalar();
        }
    }

    /// <summary>A web server on a free port of this machine that answers every call with
    /// reply(call); host is "127.0.0.1", or "*" to take any Host header. url is its address.</summary>
    protected static HttpListener Serve(string host, Func<HttpListenerContext, string> reply, out string url)
    {
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        HttpListener http = new HttpListener();
        http.Prefixes.Add("http://" + host + ":" + port + "/");
        http.Start();
        new Thread(() =>
        {
            while (true)
            {
                HttpListenerContext c;
                try { c = http.GetContext(); } catch { return; }
                byte[] bytes = Encoding.UTF8.GetBytes(reply(c));
                c.Response.OutputStream.Write(bytes, 0, bytes.Length);
                c.Response.Close();
            }
        }) { IsBackground = true }.Start();
        url = "http://127.0.0.1:" + port + "/";
        return http;
    }

    /// <summary>An active officer whose login the services accept.</summary>
    protected void Officer(string login, string password, string securityGroup = "ADMIN")
    {
        Sql("insert into pb_user (login_id, password, active_flag) values (@p0, @p1, 'A')", login, password);
        Sql("insert into sr_responsible (responsible_code, user_id, surname, given_names, class_code, security_group, terminate_ind) values (@p0, @p1, 'Smith', 'Ann', 'OFF', @p2, 'N')", login.ToUpper(), login, securityGroup);
    }
}
