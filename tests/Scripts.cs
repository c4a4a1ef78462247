/// <summary>
/// Command scripts the job tests share: the first run of a new player, up to the cat in room 0.
/// </summary>
public static class Scripts
{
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
}
