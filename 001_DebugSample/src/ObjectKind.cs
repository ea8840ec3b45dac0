/// <summary>
/// Lists object kinds from JIKI, fixed at 0. BIG3 sits after EAGLET rather than next to BIG2, so
/// BIG2 is 10 while BIG3 is 28. MAX is 37.
/// </summary>
public enum ObjectKind
{
    JIKI = 0,

    ZAK1,
    ZAK2,
    ZAK3,

    MID1,
    MID2,
    MID3,
    MID4,
    MID5,

    BIG1,
    BIG2,

    BG1,
    BG2,
    BG3,

    DEBRIS_SMALL,
    DEBRIS_MID,
    DEBRIS_HUGE,

    BGDOOR,
    BGFAN,
    BUILDING,
    BGTRAIN1,
    BGTRAIN2,
    BGTRAIN3,
    BG_NEON,
    LASERBIT,
    CONTAINER,
    BGTOWER,

    EAGLET,

    BIG3,

    BOSS1,
    BOSS2,
    BOSS2_2,
    BOSS2_3,
    BOSS3,
    BOSS4,
    BOSS4LOW,
    BOSS4MIDDLE,

    MAX,

}
