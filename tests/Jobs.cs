// The jobs, each run through the start's own path (host: session, application, web service object,
// operation) on a database made from db/schema.sql in a folder of its own that stands for c:\.
using System;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Jobs : IDisposable
{
    readonly string drive = Path.Combine(Path.GetTempPath(), "traveller-" + Guid.NewGuid().ToString("N"));

    public Jobs()
    {
        Directory.CreateDirectory(drive);
        File.Copy(Repo("visiondb.ini"), Path.Combine(drive, "visiondb.ini"));
        Sql(File.ReadAllText(Repo("db/schema.sql")));
        Db("propsys.db", File.ReadAllText(Repo("db/propsys_schema.sql")), new object[0]);
    }

    public void Dispose() => Directory.Delete(drive, true);

    static string Repo(string file)
    {
        string dir = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "visiondb.ini"))) dir = Path.GetDirectoryName(dir);
        return Path.Combine(dir, file);
    }

    string Run(params string[] args)
    {
        StringWriter output = new StringWriter();
        Host.Program.Run(new[] { "--drive", drive }.Concat(args).ToArray(), output);
        return output.ToString().TrimEnd();
    }

    object Sql(string sql, params object[] values) => Db("traveller.db", sql, values);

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

    void Officer(string login, string password)
    {
        Sql("insert into pb_user (login_id, password, active_flag) values (@p0, @p1, 'A')", login, password);
        Sql("insert into sr_responsible (responsible_code, user_id, surname, given_names, class_code, security_group, terminate_ind) values (@p0, @p1, 'Smith', 'Ann', 'OFF', 'ADMIN', 'N')", login.ToUpper(), login);
    }

    [Fact]
    public void J08_ws_test_echoes_user_and_password()
    {
        Assert.Equal("ws_test = ann x1", Run("ws_merit_action", "ws_test", "ann", "x1"));
    }

    [Fact]
    public void J05_officer_changes_own_password()
    {
        Officer("ann", "secret");
        Assert.Equal("ws_change_password = Success", Run("ws_merit_admin", "ws_change_password", "ann", "secret", "n3w"));
        Assert.Equal("n3w", Sql("select password from pb_user where login_id = 'ann'"));
        Assert.Equal("PASSWORD", Sql("select change_field from pb_audit where user_id = 'ann'"));
    }

    [Fact]
    public void J05_wrong_password_changes_nothing()
    {
        Officer("ann", "secret");
        Assert.Equal("ws_change_password = Error invalid Merit username/password entered", Run("ws_merit_admin", "ws_change_password", "ann", "guess", "n3w"));
        Assert.Equal("secret", Sql("select password from pb_user where login_id = 'ann'"));
    }

    [Fact]
    public void J05_missing_database_section_gives_connect_error()
    {
        File.WriteAllText(Path.Combine(drive, "visiondb.ini"), "[Databases]\r\ndb1=Nowhere\r\n");
        Assert.Equal("ws_change_password = Error connecting to the database", Run("ws_merit_admin", "ws_change_password", "ann", "secret", "n3w"));
    }
}
