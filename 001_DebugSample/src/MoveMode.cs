/// <summary>
/// Lists movement behaviours in declaration order, with ZERO at 0. Several members use Japanese
/// identifiers. There are twelve modes before MAX, so MAX is 12.
/// </summary>
public enum MoveMode
{
    ZERO,// 0行動（初期化含む）

    SETTRANS,                       // トランスを一発で設置する
    目的座標への方向,                       // とある座標への方向

    座標１から座標２へ,                    // 座標１に変数で指定した座標で
    AIMJIKI,                        // 自機を積分で狙う
    SPLINE,                         // 二次関数に任意の数字を代入してそれに沿って動かす
    SPIRAL,                         // 螺旋方向に動かす
    ADDMOVE,                        // TRANSに数を足してその方向に進む

    ROTATEMOVE,                     // ROTに数をたしてその方向に進む
    目標相対角度へ回転,
    目標絶対角度へ回転,
    ランダム角度へ回転,              // ランダムのROTに指定入れてきゅるきゅる回る


    MAX,
}
