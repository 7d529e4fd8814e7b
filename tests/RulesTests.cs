// The PowerBuilder rules the jobs rest on (1-based strings, null as empty text, date arithmetic,
// 1-based arrays), checked through the project's own functions that depend on them.
using System;
using Sybase.PowerBuilder;
using Xunit;

public class RulesTests
{
    [Fact]
    public void Tokens_and_email_checks_count_from_one()
    {
        PBString source = "a,b,c";
        Assert.Equal("a", (string)c__f_get_token.f_get_token(ref source, ","));
        Assert.Equal("b,c", (string)source);
        // A two-character separator is consumed whole, so only the closing quote stays behind.
        source = "key=\"v\"";
        Assert.Equal("key", (string)c__f_get_token.f_get_token(ref source, "=\""));
        Assert.Equal("v\"", (string)source);
        source = "abc";
        // With no separator the whole text is the token, and the source is left empty.
        Assert.Equal("abc", (string)c__f_get_token.f_get_token(ref source, "|"));
        Assert.Equal("", (string)source);

        Assert.True(c__f_chk_email_addr.f_chk_email_addr("ann@x.org.au"));
        Assert.False(c__f_chk_email_addr.f_chk_email_addr("@annx.org.au"));
        Assert.True(c__f_chk_email_addr.f_chk_email_addr("annxy@a.au"));
        Assert.False(c__f_chk_email_addr.f_chk_email_addr("annxyz@a.u"));
        Assert.False(c__f_chk_email_addr.f_chk_email_addr(new PBString((string)null)));
    }

    [Fact]
    public void Null_and_blank_text_count_as_empty()
    {
        PBString nothing = new PBString((string)null);
        Assert.True(c__f_isnullstring.f_isnullstring(nothing));
        Assert.True(c__f_isnullstring.f_isnullstring("   "));
        Assert.False(c__f_isnullstring.f_isnullstring(" x "));
    }

    [Fact]
    public void Date_presets_reach_back_over_month_and_week_ends()
    {
        c__u_nvo_preset_dates dates = (c__u_nvo_preset_dates)((IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).CreateInstance(typeof(c__u_nvo_preset_dates));
        DateTime today = DateTime.Today, first = new DateTime(today.Year, today.Month, 1);
        PBDate from = PBDate.DefaultValue, to = PBDate.DefaultValue;

        dates.uf_calc_dates("4", ref from, ref to);
        // Preset 4 covers the whole previous month. On 15 March it runs from 1 February to the
        // last day of February, whatever that month's length.
        Assert.Equal(first.AddMonths(-1), from.Value);
        Assert.Equal(first.AddDays(-1), to.Value);

        dates.uf_calc_dates("2", ref from, ref to);
        // DayOfWeek counts Sunday as 0, so adding 6 modulo 7 gives days since Monday. On a
        // Wednesday (3) that is 2, and last week runs from 9 days back to 3 days back.
        int sinceMonday = ((int)today.DayOfWeek + 6) % 7;
        Assert.Equal(today.AddDays(-sinceMonday - 7), from.Value);
        Assert.Equal(today.AddDays(-sinceMonday - 1), to.Value);
    }
}
