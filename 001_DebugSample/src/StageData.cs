/*
 * Holds fixed stage tables and the rules that sort numeric kinds into groups. The constructor
 * fills Names from resolved strings, Sizes, a per-stage Layouts table of four-column rows, and a
 * per-stage dataXml table of nine-column rows. GetCell, GetRowCount and GetAttribute read those
 * tables without bounds checks. The Random*Id methods pick from fixed id lists using the shared
 * MainGame2.Rng, and GetBossScore reads the shared MainGame2.CurrentStage, so their results depend
 * on game state outside this class. The Is* predicates test a kind against fixed ranges, several
 * of which overlap.
 */
using Microsoft.Xna.Framework;

/// <summary>
/// Shares stage information
/// </summary>
public sealed class StageData
{
    /// <summary>
    /// Holds 34 entries, resolved through StringResolver each time a StageData is constructed. That
    /// is fewer than the 37 stages in Layouts and dataXml, so a stage index is not always a valid
    /// Names index.
    /// </summary>
    public string[] Names;
    /// <summary>
    /// Four values, 20, 35, 35 and 20. Nothing in this class reads them.
    /// </summary>
    public int[] Sizes;
    /// <summary>
    /// One jagged entry per stage index from 0 to 36. Each entry is a rectangular array with four
    /// columns and one or more rows. Row 0 always exists, and multi-row stages add further rows
    /// below it.
    /// </summary>
    public int[][,] Layouts;
    /// <summary>
    /// One row per stage index from 0 to 36, nine columns wide. GetAttribute reads only the first
    /// column. The other columns are read, if at all, by code outside this class.
    /// </summary>
    public int[,] dataXml;

    /// <summary>
    /// Builds every table afresh per instance. The arrays are public fields, so any holder of the
    /// object can replace or edit them after construction.
    /// </summary>
    public StageData()
    {
        Names = new string[]{
            StringResolver.DecodeString(1182641863),
            StringResolver.DecodeString(1182641874),
            StringResolver.DecodeString(1182641889),
            StringResolver.DecodeString(1182641901),
            StringResolver.DecodeString(1182641913),
            StringResolver.DecodeString(1182641927),
            StringResolver.DecodeString(1182641941),
            StringResolver.DecodeString(1182641952),
            StringResolver.DecodeString(1182641967),
            StringResolver.DecodeString(1182641981),
            StringResolver.DecodeString(1182641995),
            StringResolver.DecodeString(1182642006),
            StringResolver.DecodeString(1182642021),
            StringResolver.DecodeString(1182642033),
            StringResolver.DecodeString(1182642045),
            StringResolver.DecodeString(1182642056),
            StringResolver.DecodeString(1182642071),
            StringResolver.DecodeString(1182642082),
            StringResolver.DecodeString(1182642097),
            StringResolver.DecodeString(1182642110),
            StringResolver.DecodeString(1182642126),
            StringResolver.DecodeString(1182642140),
            StringResolver.DecodeString(1182642153),
            StringResolver.DecodeString(1182642165),
            StringResolver.DecodeString(1182640129),
            StringResolver.DecodeString(1182640138),
            StringResolver.DecodeString(1182640151),
            StringResolver.DecodeString(1182640162),
            StringResolver.DecodeString(1182640175),
            StringResolver.DecodeString(1182640187),
            StringResolver.DecodeString(1182640198),
            StringResolver.DecodeString(1182640213),
            StringResolver.DecodeString(1182640224),
            StringResolver.DecodeString(1182622753)
        };

        Sizes = new int[] { 20, 35, 35, 20 };
        // Sized 37, and each slot from 0 to 36 is assigned below, so no entry is left null for
        // GetCell or GetRowCount.
        Layouts = new int[37][,];
        Layouts[0] = new int[,] { { 10, 10, 0, 0 } };
        Layouts[1] = new int[,] { { 6, 10, 0, 0 } };
        Layouts[2] = new int[,] { { 6, 10, 0, 0 } };
        Layouts[3] = new int[,] { { 6, 10, 0, 1 } };
        Layouts[4] = new int[,] { { 200, 150, 0, 8 } };
        Layouts[5] = new int[,] { { 200, 150, 0, 5 } };
        Layouts[6] = new int[,] { { 300, 200, 0, 4 } };
        // A five-row layout: GetRowCount(7) is 5, GetCell(7, 0, 0) is 500, and GetCell(7, 1, 2) is
        // 50.
        Layouts[7] = new int[,]
        {
            { 500, 500, 0, 4 },
            { 120, 100, 50, 0 },
            { 120, 100, 50, 1 },
            { 120, 100, 50, 2 },
            { 120, 100, 50, 3 }
        };
        Layouts[8] = new int[,] { { 100, 100, 0, 5 } };
        Layouts[9] = new int[,]
        {
            { 2500, 300, 0, 6 },
            { 10, 10, 0, 2 },
            { 10, 10, 0, 3 },
            { 10, 10, 0, 4 },
            { 10, 10, 0, 5 }
        };
        Layouts[10] = new int[,]
        {
            { 2000, 500, 0, 5 },
            { 300, 150, 100, 0 },
            { 300, 150, 100, 1 },
            { 300, 150, 100, 3 },
            { 300, 150, 100, 4 }
        };
        Layouts[11] = new int[,] { { 15, 50, 0, 0 } };
        Layouts[12] = new int[,] { { 15, 50, 0, 0 } };
        Layouts[13] = new int[,] { { 15, 50, 0, 1 } };
        Layouts[14] = new int[,] { { 15, 50, 0, 0 } };
        Layouts[15] = new int[,]
        {
            { 70, 300, 0, 3 },
            { 10, 30, 10, 0 },
            { 10, 30, 10, 1 },
            { 10, 30, 10, 2 }
        };
        Layouts[16] = new int[,] { { 60, 250, 0, 0 } };
        Layouts[17] = new int[,] { { 70, 200, 0, 2 } };
        Layouts[18] = new int[,] { { 60, 200, 0, 0 } };
        Layouts[19] = new int[,] { { 70, 200, 0, 0 } };
        Layouts[20] = new int[,] { { 15, 30, 0, 1 } };
        Layouts[21] = new int[,] { { 15, 30, 0, 1 } };
        Layouts[22] = new int[,] { { 700, 500, 0, 3 } };
        Layouts[23] = new int[,] { { 10, 20, 0, 0 } };
        Layouts[24] = new int[,] { { 1000, 10, 0, 0 } };
        Layouts[25] = new int[,] { { 30, 50, 0, 0 } };
        Layouts[26] = new int[,] { { 80, 150, 0, 0 } };
        Layouts[27] = new int[,] { { 70, 0, 0, 0 } };
        Layouts[28] = new int[,] { { 2200, 800, 0, 0 } };
        // In this stage's extra rows, the fourth column runs 23 to 26, unlike most multi-row
        // stages, where those rows count up from 0.
        Layouts[29] = new int[,]
        {
            { 8000, 200, 0, 8 },
            { 1500, 50, 700, 23 },
            { 1500, 50, 700, 24 },
            { 1500, 50, 700, 25 },
            { 1500, 50, 700, 26 }
        };
        Layouts[30] = new int[,]
        {
            { 8000, 200, 0, 7 },
            { 400, 20, 200, 0 },
            { 400, 20, 200, 1 },
            { 400, 20, 200, 2 },
            { 400, 20, 200, 3 }
        };
        Layouts[31] = new int[,]
        {
            { 1500, 100, 0, 9 },
            { 300, 50, 100, 0 },
            { 300, 50, 100, 1 },
            { 100, 20, 50, 2 },
            { 100, 20, 50, 3 },
            { 100, 20, 50, 4 },
            { 100, 20, 50, 5 }
        };
        Layouts[32] = new int[,] { { 500, 10, 0, 0 } };
        // The largest layout, with 25 rows: one first row plus 24 rows whose fourth column counts
        // from 25 to 48. The first column steps down from 400 to 200 to 100 in groups of eight
        // rows.
        Layouts[33] = new int[,]
        {
            { 6000, 200, 0, 0 },
            { 400, 10, 50, 25 },
            { 400, 10, 50, 26 },
            { 400, 10, 50, 27 },
            { 400, 10, 50, 28 },
            { 400, 10, 50, 29 },
            { 400, 10, 50, 30 },
            { 400, 10, 50, 31 },
            { 400, 10, 50, 32 },
            { 200, 10, 50, 33 },
            { 200, 10, 50, 34 },
            { 200, 10, 50, 35 },
            { 200, 10, 50, 36 },
            { 200, 10, 50, 37 },
            { 200, 10, 50, 38 },
            { 200, 10, 50, 39 },
            { 200, 10, 50, 40 },
            { 100, 10, 50, 41 },
            { 100, 10, 50, 42 },
            { 100, 10, 50, 43 },
            { 100, 10, 50, 44 },
            { 100, 10, 50, 45 },
            { 100, 10, 50, 46 },
            { 100, 10, 50, 47 },
            { 100, 10, 50, 48 }
        };
        // Unlike the other multi-row layouts, the third column here is 0 in every row, not just in
        // the first row.
        Layouts[34] = new int[,]
        {
            { 16000, 200, 0, 2 },
            { 3000, 50, 0, 13 },
            { 4000, 50, 0, 9 },
            { 4000, 50, 0, 7 },
            { 4000, 50, 0, 8 }
        };
        Layouts[35] = new int[,] { { 8000, 200, 0, 0 } };
        Layouts[36] = new int[,] { { 200, 200, 0, 0 } };
        // Thirty-seven rows matching the 37 Layouts entries. The third and ninth columns are 0 in
        // every row. For example, GetAttribute(9) and GetAttribute(10) both give 50, and
        // GetAttribute(0) gives 1.
        dataXml = new int[,] {
            { 1 , 1       , 0,     0,    0,    0,    3,          3    , 0 },
            { 1 , 20000   , 0,     0,    0,    0,    5,          3    , 0 },
            { 1 , 20000   , 0,     0,    0,    0,    5,          3    , 0 },
            { 1 , 20000   , 0,     0,    0,    0,    5,          3    , 0 },
            { 3 , 20000   , 0,     3,    0,    3,    20,         15   , 0 },
            { 3 , 20000   , 0,     3,    0,    3,    20,         15   , 0 },
            { 3 , 20000   , 0,     3,    0,    3,    20,         15   , 0 },
            { 3 , 20000   , 0,     10,   0,    15,   90,         3    , 0 },
            { 3 , 20000   , 0,     0,    0,    0,    10,         3    , 0 },
            { 50, 20000   , 0,     0,    0,    0,    100,        3    , 0 },
            { 50, 20000   , 0,     50,   10,   30,   100,        3    , 0 },
            { 1 , 500     , 0,     0,    0,    0,    10,         10   , 0 },
            { 1 , 500     , 0,     0,    0,    0,    10,         10   , 0 },
            { 2 , 1000    , 0,     1,    0,    0,    20,         15   , 0 },
            { 10, 2000    , 0,     8,    15,   25,   10,         5    , 0 },
            { 40, 2000    , 0,     12,   20,   30,   20,         10   , 0 },
            { 80, 2000    , 0,     15,   25,   35,   30,         50   , 0 },
            { 50, 500     , 0,     30,   15,   10,   50,         15   , 0 },
            { 50, 1400    , 0,     30,   5,    10,   30,         30   , 0 },
            { 50, 1000    , 0,     40,   15,   15,   30,         40   , 0 },
            { 30, 1500    , 0,     5,    25,   20,   10,         15   , 0 },
            { 10, 1500    , 0,     5,    25,   20,   10,         15   , 0 },
            { 10, 1500    , 0,     35,   30,   30,   100,        50   , 0 },
            { 50, 2500    , 0,     0,    30,   15,   10,         5    , 0 },
            { 1 , 2000    , 0,     0,    0,    0,    10,         30   , 0 },
            { 1 , 800     , 0,     15,   0,    2,    5,          15   , 0 },
            { 10, 700     , 0,     15,   8,    8,    50,         15   , 0 },
            { 3 , 1500    , 0,     0,    0,    0,    -1,         0    , 0 },
            { 10, 600     , 0,     35,   20,   30,   100,        50   , 0 },
            { 20, 1500    , 0,     40,   7,    40,   30,         30   , 0 },
            { 30, 1500    , 0,     40,   30,   40,   30,         30   , 0 },
            { 30, 1500    , 0,     40,   30,   40,   30,         30   , 0 },
            { 30, 1500    , 0,     40,   30,   40,   30,         30   , 0 },
            { 100,1500    , 0,     40,   5,    5,    30,         30   , 0 },
            { 100,1500    , 0,     120,  30,   70,   30,         30   , 0 },
            { 200,1500    , 0,     120,  60,   80,   80,         30   , 0 },
            { 100,1500    , 0,     120,  30,   70,   80,         30   , 0 },
            
        };
    }

    /// <summary>
    /// Returns a random enemy id.
    /// </summary>
    public int RandomEnemyId()
    {
        // Next(9) returns 0 to 8, and each result has its own case, so each of the nine ids comes
        // up one time in nine. Each call also advances the shared generator.
        int rand = MainGame2.Rng.Next(9);
        switch (rand)
        {
            case 0:
                return 7;
            case 1:
                return 9;
            case 2:
                return 11;
            case 3:
                return 13;
            case 4:
                return 19;
            case 5:
                return 17;
            case 6:
                return 29;
            case 7:
                return 30;
            case 8:
                return 31;
            default:
                return 7;
        }
    }

    /// <summary>
    /// Returns a random bullet id.
    /// </summary>
    public int RandomBulletId()
    {
        // Next(6) returns 0 to 5, each with its own case, so each of the six ids has a one-in-six
        // chance.
        int rand = MainGame2.Rng.Next(6);
        switch (rand)
        {
            case 0:
                return 5;
            case 1:
                return 14;
            case 2:
                return 21;
            case 3:
                return 22;
            case 4:
                return 28;
            case 5:
                return 25;
            default:
                return 5;
        }
    }

    /// <summary>
    /// Returns a random item id.
    /// </summary>
    public int RandomItemId()
    {
        // Next(9) returns 0 to 8, but only 0 to 7 have their own cases. A result of 8 falls to the
        // default, so 10 comes back for two draws in nine, and each other id for one in nine.
        int rand = MainGame2.Rng.Next(9);
        switch (rand)
        {
            case 0:
                return 10;
            case 1:
                return 15;
            case 2:
                return 6;
            case 3:
                return 24;
            case 4:
                return 27;
            case 5:
                return 12;
            case 6:
                return 20;
            case 7:
                return 26;
            default:
                return 10;
        }
    }

    /// <summary>
    /// Fetches a cell of Layouts for easier reading
    /// </summary>
    public int GetCell(int stageNum, int rowNum, int column)
    {
        // No bounds check: stageNum must be 0 to 36, rowNum below GetRowCount(stageNum), and column 0
        // to 3, or an IndexOutOfRangeException is thrown.
        return Layouts[stageNum][rowNum, column];
    }

    /// <summary>
    /// Fetches the first column of dataXml for easier reading
    /// </summary>
    public int GetAttribute(int stageNum)
    {
        // No bounds check: stageNum must be 0 to 36, or dataXml throws an
        // IndexOutOfRangeException.
        return dataXml[stageNum, 0];
    }

    /// <summary>
    /// Returns the number of rows in the layout of a stage.
    /// </summary>
    public int GetRowCount(int stageNum)
    {
        // GetLength(0) counts rows, so this returns 1 for single-row stages, 5 for stage 7 and 25
        // for stage 33. An index outside 0 to 36 throws.
        return Layouts[stageNum].GetLength(0);
    }

    public bool IsTierOne(int kind)
    {
        // Kinds 1, 2 and 3. Zero and negative kinds fail.
        if (1 <= kind && kind <= 3)
            return true;
        return false;
    }

    /// <summary>
    /// Kinds that shoot back only while FrameState.OverdriveFrame is above 0 (BulletManager.FireAtEnemy).
    /// </summary>
    public bool IsConditionalShooter(int kind)
    {
        // The same range as IsTierTwo, so both always agree.
        if (4 <= kind && kind <= 8)
            return true;
        return false;
    }

    /// <summary>
    /// Kinds after tier one that always shoot back (BulletManager.FireAtEnemy).
    /// </summary>
    public bool IsAlwaysShooter(int kind)
    {
        // The same 11 to 23 range as the first half of IsStandardTarget, so every always-shooter
        // is also a standard target.
        if (11 <= kind && kind <= 23)
            return true;
        return false;
    }

    public bool IsTierTwo(int kind)
    {
        // Kinds 4 to 8, identical to IsConditionalShooter.
        if (4 <= kind && kind <= 8)
            return true;
        return false;
    }

    public bool IsBonusTarget(int kind)
    {
        // Exactly three kinds pass: 9, 10 and 28.
        if (kind == 9 || kind == 10 || kind == 28)
            return true;
        return false;
    }

    public bool IsStandardTarget(int kind)
    {
        // Passes 11 to 23 and every kind from 25 up with no upper limit, so 24 fails while 25, 36
        // or 1000 pass. Kinds 1 to 10 fail, including the bonus kinds 9 and 10.
        if ((11 <= kind && kind <= 23) || (25 <= kind))
            return true;
        return false;
    }

    public bool IsMidTarget(int kind)
    {
        // Kinds 14 to 16, which lie inside 11 to 23, so any mid target is also a standard target
        // and an always-shooter.
        if (14 <= kind && kind <= 16)
            return true;
        return false;
    }

    public bool IsTargetEighteen(int kind)
    {
        // A one-value range, the same test as kind == 18.
        if (18 <= kind && kind <= 18)
            return true;
        return false;
    }

    public bool IsTargetSeventeen(int kind)
    {
        // A one-value range, the same test as kind == 17.
        if (17 <= kind && kind <= 17)
            return true;
        return false;
    }

    public bool IsTargetNineteen(int kind)
    {
        // A one-value range, the same test as kind == 19.
        if (19 <= kind && kind <= 19)
            return true;
        return false;
    }

    public bool IsLateStage(int kind)
    {
        // Eight kinds pass, 29 through 36. Since 28 is excluded here, the bonus check in
        // IsSpecialGroup is what admits 28.
        if (29 <= kind && kind <= 36)
            return true;
        return false;
    }

    public bool IsSpecialTwentyFive(int kind)
    {
        // Only kind 25 passes. It also passes IsStandardTarget.
        if (kind == 25)
            return true;
        return false;
    }

    public bool IsSpecialGroup(int kind)
    {
        // The union of 29 to 36, the bonus kinds 9, 10 and 28, and kind 7. So 7 passes while its
        // neighbours 6 and 8 fail, and 28 passes through IsBonusTarget.
        if (IsLateStage(kind) || IsBonusTarget(kind) || kind==7)
            return true;
        return false;
    }
    
    /// <summary>
    /// Returns the boss score of the current stage
    /// </summary>
    public int GetBossScore()
    {
        // Every listed boss stage gives the same 400, and any other value of the shared
        // CurrentStage gives 0. The result therefore changes with the stage at the moment of the
        // call.
        switch (MainGame2.CurrentStage)
        {
            case LevelId.BOSS1:
                return 400;
            case LevelId.BOSS2:
                return 400;
            case LevelId.BOSS3:
                return 400;
            case LevelId.BOSS4:
                return 400;
            default:
                return 0;
        }
    }

    public bool IsSpawnAllowed(int pattern, int shotIndex)
    {
        // Each case rejects a fixed share of shotIndex in a repeating cycle. Allowed shares: case 1 two in
        // three, 2 two in four, 3 two in five, 4 three in four, 5 three in five, 6 three in six, 7
        // four in five, 8 four in six, 9 five in six, 10 five in seven. Any other pattern always passes.
        // A negative shotIndex gives a remainder of zero or below, which none of these tests reject.
        switch (pattern)
        {
            // For example, shotIndex 0, 1, 2 and 3 give remainders 0, 1, 2 and 0, so only 2 is
            // rejected.
            case 1:
                if (shotIndex % 3 == 2)
                    return false;
                break;
            case 2:
                // For example, shotIndex 4 and 5 give remainders 0 and 1 and pass, while 6 and 7
                // give 2 and 3 and are rejected.
                if (shotIndex % 4 >= 2)
                    return false;
                break;
            case 3:
                if (shotIndex % 5 >= 2)
                    return false;
                break;
            case 4:
                if (shotIndex % 4 == 3)
                    return false;
                break;
            case 5:
                if (shotIndex % 5 >= 3)
                    return false;
                break;
            case 6:
                if (shotIndex % 6 >= 3)
                    return false;
                break;
            case 7:
                if (shotIndex % 5 == 4)
                    return false;
                break;
            case 8:
                if (shotIndex % 6 >= 4)
                    return false;
                break;
            case 9:
                if (shotIndex % 6 == 5)
                    return false;
                break;
            case 10:
                // For example, shotIndex 12 gives remainder 5 and is rejected, while 14 gives 0
                // and passes.
                if (shotIndex % 7 >= 5)
                    return false;
                break;
        }
        // Reached by any pattern outside 1 to 10, and by any shotIndex that passes its pattern's
        // test.
        return true;
    }
}
