// J05 and J08: the officer's own password and the connectivity test.
using System.IO;
using Xunit;

public class AccountJobs : JobTest
{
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
    public void J05_officer_without_password_is_refused()
    {
        Officer("ann", "secret");
        Sql("update pb_user set password = null");
        Assert.Equal("ws_change_password = No password set in Merit", Run("ws_merit_admin", "ws_change_password", "ann", "secret", "n3w"));
    }

    [Fact]
    public void J05_missing_database_section_gives_connect_error()
    {
        File.WriteAllText(Path.Combine(drive, "visiondb.ini"), "[Databases]\r\ndb1=Nowhere\r\n");
        Assert.Equal("ws_change_password = Error connecting to the database", Run("ws_merit_admin", "ws_change_password", "ann", "secret", "n3w"));
    }
}
