/// <summary>
/// Lists screen entries in declaration order, with GAMESTART_REACTOR at 0 and QUIT at 17. MAX, at
/// 18, equals their count.
/// </summary>
public enum ScreenId
{
    GAMESTART_REACTOR,
    GAMESTART_SECTOR1,
    GAMESTART_SECTOR2,
    GAMESTART_SECTOR3,
    GAMESTART_CCREACTOR,
    GAMESTART_ENDLESS,
    RANKING,
    ACHIEVEMENT,
    PLAYSTATUS,
    CREDIT,
    SCREENADJUST,
    KEYCONFIG,
    HOWTOPLAY,
    NAMEREGISTRATION,
    CHALLENGE,
    VALUE3,
    VALUE4,
    QUIT,

    MAX,
}
