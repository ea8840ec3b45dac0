/// <summary>
/// Names stage sections, with TEST0 fixed at 0 and the rest following in declaration order. Values
/// do not follow the section numbers in the names: for example, SEC2_RAIL4 is 21 while
/// SEC1_3A_DEBRIS01 is 30. MAX is 41.
/// </summary>
public enum StageSection
{

    TEST0 = 0,
    TEST1,
    TEST2,
    TEST3,
    TEST4,
    TEST5,
    Uターン,
    SEC1_BG3_1,
    SEC1_BG3_2,
    SEC1_BG3_3,
    SEC1_BG3_4,
    DEBRISHUGE1,
    SEC1_MIBOSS_START,
    fireringcurve,

    SEC2_DEBRIS1,
    SEC2_DEBRIS2,
    SEC2_DEBRIS3,
    SEC2_RAIL1,
    SEC2_RAIL2,
    SEC2_RAIL3,
    SEC2_RAIL_MAIN,
    SEC2_RAIL4,
    SEC2_3_MIDBOSS1,
    SEC2_3_MIDBOSS2,

    BOSS1_DEBRI,
    BOSS1_DEBRI2,

    BOSS2_RAIL,
    BOSS2_RAIL2,
    BOSS2_PHASE3_RAIL,
    BOSS2_PHASE3_CAM,
    SEC1_3A_DEBRIS01,
    SEC1_3A_DEBRIS02,
    SEC1_3A_DEBRIS03,
    SEC1_3A_DEBRIS04,
    SEC1_3A_DEBRIS05,
    SEC1_3A_DEBRIS06,
    SEC1_3A_DEBRIS07,
    SEC1_3A_DEBRIS08,

    BIG3_TATEANA,
    BIG3_TATEANA2,
    BIG3_TATEANA3,

    MAX,
}
