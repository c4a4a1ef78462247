using System;
using System.Linq;
using Xunit;

/// <summary>
/// Command scripts the tests share (the first run of a new player, up to the cat in room 0; a later start),
/// and the cutting of the host's output into the part a step printed.
/// </summary>
public static class Scripts
{
    public const string Restart = "wait 6\ntap OnTapStart\nwait 4\n";

    public const string FirstRun = @"wait 6
tap OnTapStart
wait 4
type NameInput タマ
tap NameSetting/OnPushOKButton
wait 1
tap YesButton
wait 3
tap OnPushTextFrame
wait 1
tap OnPushTextFrame
wait 5
tap OnPushTextFrame
wait 2
tap OnTouchedHandle
wait 10
tap OnPushTextFrame
wait 2
tap OnPushTextFrame
wait 2
tap TutorialCloseButton
wait 5
";

    /// <summary>A first run, then money to the maximum through the debug panel.</summary>
    public const string FirstRunWithMoney = FirstRun + "tap DebugMoney/OnPushToMaxButton\n";

    /// <summary>The UI trees the `screen` commands printed, in order.</summary>
    public static string[] Screens(string output)
    {
        return output.Split("> screen\n").Skip(1).Select(s => s.Split("\n> ")[0]).ToArray();
    }

    /// <summary>The output from the first <paramref name="mark"/> on.</summary>
    public static string After(string s, string mark) { return Between(s, mark, null); }

    /// <summary>The output from the first <paramref name="from"/> up to the next <paramref name="to"/> (or the end).</summary>
    public static string Between(string s, string from, string to)
    {
        int i = s.IndexOf(from, StringComparison.Ordinal);
        Assert.True(i >= 0, "no " + from);
        int j = to == null ? -1 : s.IndexOf(to, i + from.Length, StringComparison.Ordinal);
        return s.Substring(i, (j < 0 ? s.Length : j) - i);
    }
}
