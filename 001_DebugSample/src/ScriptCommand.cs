/// <summary>
/// 敵キャラクタ情報でのコマンド用の列挙型
/// </summary>
public enum ScriptCommand
{
    /// <summary>
    /// END is 0, so a zero-filled command reads as END.
    /// </summary>
    END,                            // 終了

    POSITION,                       // 座標情報
    MOVE,                           // 動き方
    VANISH,                         // 消えるとき
    ATTACK,                         // 攻撃情報情報
    ROTATION,                       // 角度情報
    MOTDATA,                        // 独自モーションの番号
    PLAYMOTION,                     // モーションの再生
    PLAYSE,                         // SEの再生
    JIKILOOKCOUNT,                  // 自機を見たり見なかったりする
    JIKILOOKCOUNTPARTS,             // 敵のパーツの自機を見たり見なかったりする
    SET_SPEED_ACCEL,                 // スピードや速度をセットする

    PAUSEMOTION,                    // モーションの再生をpauseする
    SETBGPAUSE,                     // BGMを体制に変更する
    MOTDATAPAUSE,                   // MOTDATAのLoopを一時停止する

    DEBRIS_CRASH,                   //デブリにぶつかったかどうか
    近景背景トグル切替,             //近景の背景物を入れ替える
    近景背景ヒット切替,             //近景の背景物を入れ替える

    SET_SPEED,                      //速度をセット
    SET_ACCEL,                      //加速度をセット
    CHANGEMOTDATPLAYSPEED,          //デブリ再生速度の変更

    CAMERAQUAKE,                    //カメラを揺らす

    /// <summary>
    /// MAX is 22. Names shared with EnemyScriptCommand carry different numbers, so casting between
    /// the two enums by value gives the wrong command.
    /// </summary>
    MAX,
}
