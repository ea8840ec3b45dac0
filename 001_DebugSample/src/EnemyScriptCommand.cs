/// <summary>
/// 砲台繰り返し用パターンコマンド
/// </summary>
public enum EnemyScriptCommand
{
    END,

    POSITION,                       // 座標
    MUZZLE_ROTATE,                  // 砲口ぐりぐり
    SHOT_SINGLE,                    // 弾単発
    SHOT_MULTI,                     // 弾複数
    LASER_SINGLE,                   // ビーム単発
    LASER_MULTI,                    // ビーム複数
    RESETLOOP,                      // ループを最初に戻す
    CREATENEMY,                     // 敵を出現させる

    /// <summary>
    /// PLAYMOTION is 9 here but 7 in ScriptCommand, so a numeric cast between the two enums changes
    /// the command.
    /// </summary>
    PLAYMOTION,                     // モーションの再生
    PAUSEMOTION,                    // モーションの再生をpauseする
    PLAYSE,                         // SEの再生
	SETBGPAUSE,						// BGMを体制に変更する

    /// <summary>
    /// MAX is 13, the number of commands above it.
    /// </summary>
    MAX,
}
