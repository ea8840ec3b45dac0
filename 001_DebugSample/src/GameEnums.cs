/// <summary>
/// Declares the integer-backed enumerations for sound effects and cues, bullet patterns, menu
/// icons, clear conditions, stage groups, levels, main stages, game scenes, target types, hit
/// reactions and help categories. Every member carries an explicit value counting up from 0. Every
/// enum except GameScene ends with MAX equal to the number of members before it; for example,
/// SoundEffect.MAX is 29 after values 0 to 28, so it can size arrays or bound loops. LevelId
/// numbers do not follow its name order, as SECTOR2_1A is 14 after SECTOR2_2 at 13, so code that
/// casts integers must use the stated values.
/// </summary>
public enum SoundEffect
{
    SE_decide = 0,
    SE_cancel = 1,
    SE_movecursor = 2,
    SE_pause = 3,
    SE_gamestart = 4,
    SE_enemyshot1 = 5,
    SE_enemyshot2 = 6,
    SE_enemyshot3 = 7,
    SE_enemyshot4 = 8,
    SE_enemyshot5 = 9,
    SE_enemyshot6 = 10,
    SE_enemyshot7 = 11,
    SE_enemyshot8 = 12,
    SE_enemyshot9 = 13,
    SE_enemylaser1 = 14,
    SE_enemylaser2 = 15,
    SE_enemylaser3 = 16,
    SE_enemylaser4 = 17,
    SE_enemylaser5 = 18,
    SE_transform1 = 19,
    SE_heli = 20,
    SE_mech01 = 21,
    SE_mech02 = 22,
    SE_mech03 = 23,
    SE_mech04 = 24,
    SE_mech05 = 25,
    SE_multishot = 26,
    SE_Echot01 = 27,
    SE_BUILDING = 28,
    MAX = 29,
}

public enum SoundCue
{
    se_decide = 0,
    se_cancel = 1,
    se_movecursor = 2,
    se_pause = 3,
    se_gamestart = 4,
    se_shot = 5,
    se_laser = 6,
    se_lockon = 7,
    se_getitem = 8,
    se_miss = 9,
    se_explosion1 = 10,
    se_explosion2 = 11,
    se_explosion3 = 12,
    se_explosion4 = 13,
    se_explosion5 = 14,
    se_explosion6 = 15,
    se_explosion7 = 16,
    se_explosion8 = 17,
    se_explosion9 = 18,
    se_explosion10 = 19,
    se_bigexplo = 20,
    MAX = 21,
}

public enum BulletPattern
{
    撃ち返しなし = 0,
    ワイド弾１２発 = 1,
    ワイド弾２０発 = 2,
    ワイド弾３０発 = 3,
    全方位１２０発黄色弾 = 4,
    全方位１２０x３黄色弾 = 5,
    全方位３０x３青弾 = 6,
    全方位１８x４紫弾 = 7,
    黄ランダム１０発自機狙い = 8,
    黄ランダム４０発自機狙い = 9,
    青ランダム１０発自機狙い = 10,
    全方位３０x５黄色弾 = 11,
    MAX = 12,
}

public enum MenuIcon
{
    真四角ランダム = 0,
    縦長ランダム = 1,
    横長ランダム = 2,
    予備１ = 3,
    予備２ = 4,
    arcade = 5,
    青赤矢印 = 6,
    バツ = 7,
    カジノ = 8,
    コーヒー = 9,
    電脳遊戯 = 10,
    蜂 = 11,
    火鍋 = 12,
    ひし形 = 13,
    ホテル = 14,
    海天 = 15,
    起源 = 16,
    虫 = 17,
    明星 = 18,
    押 = 19,
    プリンセスホテル = 20,
    りあくた = 21,
    りぼるば = 22,
    仙宮 = 23,
    SPXSHOP = 24,
    翠華 = 25,
    雀 = 26,
    トイレ = 27,
    突撃部隊 = 28,
    矢印 = 29,
    矢印緑 = 30,
    矢印紫 = 31,
    MAX = 32,
}

public enum ClearCondition
{
    生存 = 0,
    敵全滅 = 1,
    累計倍率達成 = 2,
    一定数敵弾消す = 3,
    レーザー倍率 = 4,
    スコア達成 = 5,
    敵全滅_スコア達成3000万点 = 6,
    敵全滅_累計倍率1000 = 7,
    敵全滅_レーザー倍率x30 = 8,
    敵全滅_倍率1000_スコア3000万 = 9,
    生存_スコア3000万 = 10,
    MAX = 11,
}

public enum StageGroup
{
    REACTOR = 0,
    SECTOR1 = 1,
    SECTOR2 = 2,
    SECTOR3 = 3,
    CCREACTOR = 4,
    CHALLENGE = 5,
    ENDLESS = 6,
    MAX = 7,
}

public enum LevelId
{
    TITLE = 0,
    SECTOR1_1 = 1,
    SECTOR1_1A = 2,
    SECTOR1_2 = 3,
    SECTOR1_2A = 4,
    SECTOR1_3 = 5,
    SECTOR1_3A = 6,
    SECTOR1_4 = 7,
    SECTOR1_8 = 8,
    SECTOR1_9 = 9,
    SECTOR1_10 = 10,
    BOSS1 = 11,
    SECTOR2_1 = 12,
    SECTOR2_2 = 13,
    SECTOR2_1A = 14,
    SECTOR2_2A = 15,
    SECTOR2_2B = 16,
    SECTOR2_2C = 17,
    SECTOR2_3 = 18,
    SECTOR2_3A = 19,
    SECTOR2_3B = 20,
    SECTOR2_3C = 21,
    SECTOR2_2D = 22,
    SECTOR2_5 = 23,
    SECTOR2_6 = 24,
    BOSS2 = 25,
    SECTOR3_1 = 26,
    SECTOR3_1A = 27,
    SECTOR3_1B = 28,
    SECTOR3_2 = 29,
    SECTOR3_2A = 30,
    SECTOR3_3 = 31,
    SECTOR3_4 = 32,
    SECTOR3_4A = 33,
    SECTOR3_4B = 34,
    SECTOR3_4C = 35,
    SECTOR3_5 = 36,
    SECTOR3_6 = 37,
    SECTOR3_8 = 38,
    SECTOR3_9 = 39,
    BOSS3 = 40,
    SECTOR4_1 = 41,
    SECTOR4_2 = 42,
    ENDING = 43,
    BOSS4 = 44,
    FINALBOSS = 45,
    TRUEFINALBOSS = 46,
    MENU = 47,
    BOSS2_2 = 48,
    CHAL1 = 49,
    CHAL2 = 50,
    CHAL3 = 51,
    CHAL4 = 52,
    CHAL5 = 53,
    MAX = 54,
}

public enum MainStage
{
    TITLE = 0,
    STAGE1 = 1,
    STAGE2 = 2,
    STAGE3 = 3,
    STAGE4 = 4,
    ENDING = 5,
    MAX = 6,
}

public enum GameScene
{
    LAUNCH = 0,
    DEVLOGO = 1,
    PRETITLE = 2,
    TITLE = 3,
    SHIPSELECT = 4,
    INGAME = 5,
    GAMEOVER = 6,
    RANKING = 7,
    ENDING = 8,
    GALLERY = 9,
    PLAYREPORT = 10,
    JISSEKI = 11,
    HOWTOPLAY = 12,
    CREDIT = 13,
    OPTION = 14,
}

public enum TargetType
{
    every = 0,
    high = 1,
    low = 2,
    air = 3,
    wall = 4,
    ceiling = 5,
    subweapon = 6,
    MAX = 7,
}

public enum HitReaction
{
    NONE = 0,
    LIGHT = 1,
    HEAVY = 2,
    HUTTOBI_X = 3,
    HUTTOBI_Y = 4,
    GUARD_CRASH = 5,
    DOWN = 6,
    FLOAT = 7,
    MAX = 8,
}

public enum HelpCategory
{
    自機 = 0,
    回転システム = 1,
    基本攻撃 = 2,
    特殊攻撃 = 3,
    敵の攻撃 = 4,
    アイテム = 5,
    インターフェース = 6,
    分岐 = 7,
    CAUTION = 8,
    ボス戦 = 9,
    ゲームモード = 10,
    スコアシステム = 11,
    攻略のヒント = 12,
    稼ぎのコツ = 13,
    戻る = 14,
    MAX = 15,
}
