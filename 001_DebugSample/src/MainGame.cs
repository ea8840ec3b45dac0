/*
 * Holds the game's configuration and save data and moves them between memory and files in the
 * working directory. Config is read and written as plain XML. Save data is first serialized to a
 * temporary XML file, then Deflate-compressed into a .bin file; loading reverses this through a
 * temporary decompressed file that is deleted afterwards. Score values for the current category
 * sit in scoreValues and are stored as Deflate-compressed UTF-16 text with one number per line.
 * ResetSaveData creates scoreValues and the save arrays, so it has to run before score lists are
 * read; screenshots are taken from MainGame2.ScreenTarget and saved as numbered or time-stamped
 * files.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Storage;

using System.Collections.Generic;
using SELSALOR;
using System.Text;

using Ionic.Zlib;

/// <summary>
/// GC本体（ゲームから継承する）
/// </summary>
public sealed class MainGame : Game
{
    #region ストレージ&パス

    /// <summary>
    /// Set by BeginStorageSelection and BeginLoadSelection to the handle returned by
    /// StorageDevice.BeginShowSelector.
    /// </summary>
    public IAsyncResult pendingSelector;                   //ストレージ選択の結果
    /// <summary>
    /// Holds "Select" or "Load" while that selector has been started, so a second request of the
    /// same kind is ignored; a request of the other kind can still start a new selector.
    /// </summary>
    public string pendingSelectorTag = string.Empty;       //現在のストレージ選択の種類
    public int selectedSlot;
    public bool isConfigLoaded;
    /// <summary>
    /// LoadSaveFile checks this path before it decompresses, and it matches the "profile" + ".bin"
    /// name that WriteCompressedSave writes.
    /// </summary>
    private string savepath = @"profile.bin";               //セーブファイルのアドレス
    /// <summary>
    /// Sets the length of both scorelist_local and scorelist_net in ResetSaveData.
    /// </summary>
    private int scoreListCount = 7;                         //スコアリストの数
    /// <summary>
    /// Built once and reused by WriteCompressedSave. Scoredata is passed as an extra type so that
    /// Scoredata objects inside ScoreList can be serialized.
    /// </summary>
    private static XmlSerializer saveSerializer = new XmlSerializer(typeof(SaveData), new Type[] { typeof(Scoredata) });

    #endregion

    #region 汎用レーティング定数

    /// <summary>
    /// Folder names for each score category, indexed by MainGame2.ArenaSelection or by the category
    /// argument. Valid indexes are 0 to 5; any other index throws inside the try blocks of
    /// WriteScoreList and ReadScoreList.
    /// </summary>
    private static string[] _scoreFileLocation = { "CategoryREACTOR", "CategoryCHALLENGE", "CategoryANTHOLOGY", "Category360REACTOR", "Category360CHALLENGE", "CategoryILLUSION" };

    #endregion 

    #region Twitter

    public TwitterToken twitterToken;
    public bool isTwitterReady;
    public string twitterScreenName = "地球防衛企業CEGAME";

    #endregion

    /// <summary>
    /// ConfigData is a struct, so this field holds the values directly; until ApplyDefaultConfig or
    /// LoadConfig runs, every number is 0 and every flag is false.
    /// </summary>
    public ConfigData config = default(ConfigData);
    /// <summary>
    /// Every array and string in a default SaveData is null, so ResetSaveData or a successful load
    /// has to fill them before they are used.
    /// </summary>
    public SaveData saveData = default(SaveData);
    /// <summary>
    /// Null until ResetSaveData creates it; WriteScoreList writes it out and ReadScoreList replaces
    /// its contents.
    /// </summary>
    public List<uint> scoreValues;

    public MainGame()
    {
    }

    //コンフィグファイルのデフォルトの初期化を行う
    public void ApplyDefaultConfig()
    {
        //ゲーム設定の初期化
        config.RESOLUTION = 4;
        config.AA = 0;              //アンチエイリアシングを無効
        config.SCREENFX = 2;        //表現機能の設定の初期値は最高クラス
        config.FXLEVEL = 2;         //ポストエフェクト機能の初期値は最高クラス
        config.TEXQUALITY = 2;      //テクスチャクオリティ・フィルタリング機能は最高クラス
        config.FULLSCREEN = false;  //フルスクリーンにするかしないか
        config.DISABLEAERO = true;  //最適化を行って軽くするかどうか
        config.AUTOUPDATE = true;   //スコアとかなどを自動で更新する
        config.TWEETLAUNCH = false; config.TWEETFINISH = false; config.TWEETRESULT = false; config.TWEETONLYHISCORE = false; config.TWEETACHIEVEMENT = false;//Twitter更新系の初期化
        config.SHOWTWITTERICON = false;//Twitterアイコンを常時表示させるかどうか
        config.LINKTOTWITTER = false;//Twitterに直接リンクをする
        config.INPUTTYPE = 0;       //入力設定の初期化
        config.OKBUTTON = 2;        //入力関連の初期値
        config.CANCELBUTTON = 1;    //入力関連の初期値
        config.PAUSEBUTTON = 9;     //入力関連の初期値
        config.SHOTBUTTON = 3;      //入力関連の初期値
        config.LASERBUTTON = 2;     //入力関連の初期値
        config.OVERDRIVEBUTTON = 0; //入力関連の初期値
        config.REVOLVELBUTTON = 4;  //入力関連の初期値
        config.REVOLVERBUTTON = 5;  //入力関連の初期値
        config.VOLUME_MASTER = 0.7f;          //マスター音量
        config.VOLUME_BGM = 0.7f;             //BGM音量
        config.VOLUME_SE = 0.7f;              //SE音量
        config.VIBRATION = 0.5f;    //振動
        config.VERSION = 100;       //最新のバージョンは1.0.0
        config.UPDATERANKINGATLAUNCH = true;
        config.SKIPLOGO = false;//ロゴを飛ばすかどうか
        config.USEHATSWITCH = true;//Hatスウィッチも使うかどうか
        config.USEANALOGKEY = true; config.ANALOGASOBI = 20;//アナログキーにデジタル入力を使うかどうか
        config.PLAYOFFLINE = false;//オフラインでプレイする
    }

    /// <summary>
    /// セーブデータのデフォルト初期化を行う
    /// </summary>
    public void ResetSaveData()
    {
        saveData.name = string.Empty;   //プレイヤーの名前
        saveData.ID = string.Empty;     //プレイヤーのID
        saveData.playtime_reactor = 0;  //総合プレイ時間
        saveData.playtime_challenge = 0;  //総合プレイ時間
        saveData.playcount_reactor = 0; //プレイ回数
        saveData.playcount_challenge = 0; //プレイ回数
        saveData.hidan = 0;				//被弾数 
        // Debug mode changes the config here, not the save data, so resetting the save also sets
        // vibration to zero for the session.
        if (MainGame2.DebugMode) config.VIBRATION = 0.0f;
        saveData.camerafx = 1;          //ゲーム画面の歪曲率は最大の1.0
        saveData.windowposx = 0;          //ゲーム画面の位置ｘ
        saveData.windowposy = 0;          //ゲーム画面の位置ｙ
        saveData.windowsizex = 100;          //ゲーム画面の大きさｘ
        saveData.windowsizey = 100;          //ゲーム画面の大きさｙ

        //実績のインスタンス化
        saveData.jissekiFlag = new bool[100];
        saveData.jisseki = new ulong[100];

        //チャレンジ開放の配列生成
        saveData.challengeFlag = new bool[100];
        saveData.challengePoint = new int[100];
        saveData.challengeCount = new int[100];

        //イーグルトライアルフラグ
        saveData.eagletFlag = new bool[30];

        //ローカルランキングのスコアクラスをインスタンス化
        saveData.scorelist_local = new ScoreList[scoreListCount];
        saveData.scorelist_net = new ScoreList[scoreListCount];
        // The loop bound matches scoreListCount (7), so every slot in both arrays gets its own
        // empty ScoreList instead of null.
        for (int i = 0; i < 7; i++)
        {
            saveData.scorelist_local[i] = new ScoreList();
            saveData.scorelist_net[i] = new ScoreList();
        }
        //起動日と起動回数の初期化
        saveData.lastlaunch = MainGame2.TodayDay;
        // A fresh profile counts as one launch, dated with MainGame2.TodayDay.
        saveData.launchcnt = 1;

        //スコア値のリストもインスタンス化
        scoreValues = new List<uint>();

        //実績データ群のデフォルト初期化
        for(int i = 0;i < 100;i++)
        {
            saveData.jissekiFlag[i] = false;
            saveData.jisseki[i] = 0;
        }
        //チャレンジフラグとポイントのデフォルト値を設定
        for (int i = 0; i < 100; i++)
        {
            saveData.challengeFlag[i] = false;
            saveData.challengePoint[i] = 0;
            saveData.challengeCount[i] = 0;
        }
        // eagletFlag has 30 entries, while the achievement and challenge arrays have 100.
        for (int i = 0; i < 30; i++)
        { 
            saveData.eagletFlag[i] = false;
        }
        saveData.challengeUnlock = 0;
    }

    /// <summary>
    /// セーブが有効ならSaveデータを保存する
    /// </summary>
    public void SaveIfEnabled()
    {
        // If saving is disabled, nothing is written and any changes remain only in memory.
        if (MainGame2.SaveEnabled)
        {
            WriteCompressedSave();
        }
    }

    /// <summary>
    /// セーブが有効ならSaveデータとConfigデータを保存する
    /// </summary>
    public void SaveAndFlush()
    {
        if (MainGame2.SaveEnabled)
        {
            WriteCompressedSave();
            // Config is written after the compressed save. If WriteCompressedSave throws, the
            // config file is not updated either.
            SaveConfig();
        }
    }

    /// <summary>
    /// Twitterのトークンを読み込む
    /// </summary>
    public void LoadTwitterToken()
    {
        string path = "TwitterToken.xml";
        // With no token file, twitterToken stays at its default and twitterScreenName keeps its
        // initial value.
        if (!File.Exists(path)) return;
        try
        {
            FileStream fs = new FileStream(path, FileMode.Open);
            XmlSerializer serializer = new XmlSerializer(typeof(TwitterToken));
            twitterToken = (TwitterToken)serializer.Deserialize(fs);
            fs.Close();
            // Runs only after deserialization succeeds. Any exception is swallowed, so the screen
            // name changes only when a token has been read.
            twitterScreenName = twitterToken.screenName;
        }
        catch (Exception)
        {
        }
    }

    public void OnStorageSelected(IAsyncResult result)
    {
    }

    /// <summary>
    /// ストレージの選択を開始する
    /// </summary>
    public void BeginStorageSelection()
    {
        // The selector is not opened while the guide is shown, or while a "Select" request is
        // already recorded.
        if (!MainGame2.GuideVisible && pendingSelectorTag != "Select")
        {
            pendingSelectorTag = "Select";
            pendingSelector = StorageDevice.BeginShowSelector(new AsyncCallback(OnSelectorReady), null);
        }
    }

    public void OnSelectorReady(IAsyncResult result)
    {
    }

    /// <summary>
    /// Configデータのセーブ
    /// </summary>
    public void SaveConfig()
    {
        string path = "GCconfig.xml";
        // FileMode.Create truncates an existing file, so the file always holds only the current
        // config.
        FileStream fs = new FileStream(path, FileMode.Create);
        //XMLシリアライザのインスタンス化
        XmlSerializer serializer = new XmlSerializer(typeof(ConfigData));
        //シリアライズ。ファイルの指定と保存するデータの指定
        serializer.Serialize(fs, config);
        //クローズ
        fs.Close();
    }

    /// <summary>
    /// Configデータのロード（なければ作成）
    /// </summary>
    public void LoadConfig()
    {
        string path = "GCconfig.xml";
        // When the file exists, config is fully replaced by its contents; values in the struct
        // that are missing from the XML come back as defaults.
        if (File.Exists(path))
        {
            FileStream fs = new FileStream(path, FileMode.Open);
            //XMLシリアライザのインスタンス化
            XmlSerializer serializer = new XmlSerializer(typeof(ConfigData));
            //逆シリアライズしたデータを代入
            config = (ConfigData)serializer.Deserialize(fs);
            //クローズ
            fs.Close();
            return;
        }
        // With no file, the config now in memory is written out. If ApplyDefaultConfig ran first,
        // the new file holds those defaults.
        SaveConfig();
    }

    /// <summary>
    /// Saveデータを圧縮して保存する
    /// </summary>
    public void WriteCompressedSave()
    {
        // Called before serialization so anything it changes is included in the written save.
        MainGame2.Recorder.Commit();
        string path = "profile";
        if (File.Exists(path))
        {
            // The uncompressed XML is written to a plain "profile" file first and is only a
            // staging copy for compression.
            File.Delete(path);
        }
        FileStream xmlFile = File.Open(path, FileMode.Create);
        //XMLシリアライザのインスタンス化
        XmlSerializer serializer = saveSerializer;
        serializer.Serialize(xmlFile, saveData);
        xmlFile.Close();

        // The staging file is opened for reading before the old .bin is removed, because
        // FileMode.CreateNew below fails if "profile.bin" already exists.
        FileStream source = new FileStream(path, FileMode.Open);
        if (File.Exists(path))
        {
            File.Delete(path + ".bin");
        }
        FileStream target = new FileStream(path + ".bin", FileMode.CreateNew);
        DeflateStream compStream = new DeflateStream(target, CompressionMode.Compress);
        //圧縮ファイルにデータを流し込む
        byte[] byteData = new byte[512];
        int lengthInByte;
        // Copies 512 bytes at a time. The last pass reads 0 bytes, writes nothing and ends the
        // loop, so a file of any length is compressed fully.
        do
        {
            lengthInByte = source.Read(byteData, 0, byteData.Length);
            compStream.Write(byteData, 0, lengthInByte);
        } while (lengthInByte != 0);
        source.Close();
        // Closing the DeflateStream flushes the final compressed block into target, so it must
        // come before target.Close.
        compStream.Close();
        target.Close();

        //一時的なファイルを削除する
        path = "profile";
        // Failing to delete the staging file is ignored because the compressed save has already
        // been written.
        try
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }
        catch
        { }
    }

    /// <summary>
    /// Saveデータのロード
    /// </summary>
    public void LoadSaveFile()
    {
        // When "profile.bin" is missing, the method returns before the catch and before
        // IsAlreadyNewPlayer is set, so saveData keeps whatever it held.
        string path = savepath;
        //ファイルが存在する場合のみ圧縮ファイルを解凍
        if (!File.Exists(path)) return;
        try
        {
            // Removes a leftover decompressed file before the decompressed data is written there
            // again.
            path = "profile.bindef";
            if (File.Exists(path))
                File.Delete(path);
        }
        catch
        { }
        try
        {
            path = "profile.bin";

            //圧縮Streamを作って
            FileStream cmp = new FileStream(path, FileMode.Open);
            DeflateStream cmpstream = new DeflateStream(cmp, CompressionMode.Decompress);

            //ファイルストリームで受けて
            FileStream file = new FileStream(path + "def", FileMode.Create);

            //一時的なファイルにデータを流し込む
            byte[] byteData = new byte[512];
            int lengthInByte;
            // Inflates "profile.bin" into "profile.bindef" in 512-byte chunks until Read returns
            // 0.
            do
            {
                lengthInByte = cmpstream.Read(byteData, 0, byteData.Length);
                file.Write(byteData, 0, lengthInByte);
            } while (lengthInByte != 0);
            cmp.Close();
            cmpstream.Close();
            file.Close();

            //■逆シリアル化
            path = "profile.bindef";

            FileStream fs = File.Open(path, FileMode.Open);
            //XMLシリアライザのインスタンス化
            XmlSerializer serializer = new XmlSerializer(typeof(SaveData));
            //逆シリアライズしたデータを代入
            saveData = (SaveData)serializer.Deserialize(fs);
            //クローズ
            fs.Close();
        }
        catch
        {
            // If a file error, corrupt compressed data or bad XML occurs, saveData keeps its
            // previous value and the error is passed on through SetRenderDataException.
            MainGame2.SetRenderDataException(ExceptionType.UnknownException, 120);
        }
        //一時的なファイルがあるかチェックして存在するならば削除する
        try
        {
            path = "profile.bindef";
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }
        catch
        { }

        // Reached whenever the save file existed, whether or not deserialization succeeded.
        MainGame2.IsAlreadyNewPlayer = false;
    }

    /// <summary>
    /// スコア値のリストを圧縮ファイルに書き込む
    /// </summary>
    public void WriteScoreList(string suffix)
    {
        try
        {
            string filePath = string.Empty;
            filePath = _scoreFileLocation[(int)MainGame2.ArenaSelection];
            // The file goes into the category folder and is named from the player name plus the
            // suffix. Example: name "AAA" and suffix "_x" in category 0 give
            // CategoryREACTOR/AAA_x.txt.
            filePath = Path.Combine(filePath, MainGame2.GameConfig.saveData.name + suffix + ".txt");

            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < scoreValues.Count; i++)
            {
                // AppendLine writes each value on its own line and leaves a trailing newline;
                // ReadScoreList expects this layout.
                builder.AppendLine(scoreValues[i].ToString());
            }
            // UTF-16 (Encoding.Unicode) is used here, and ReadScoreList decodes with the same
            // encoding.
            byte[] writeData = Encoding.Unicode.GetBytes(builder.ToString());

            // カテゴリのフォルダがなければ作る
            Directory.CreateDirectory(_scoreFileLocation[(int)MainGame2.ArenaSelection]);
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
            // The old file was deleted just above because CreateNew throws if the file exists.
            FileStream writeFile = new FileStream(filePath, FileMode.CreateNew);

            // 文字を圧縮
            DeflateStream compStream = new DeflateStream(writeFile, CompressionMode.Compress, true);
            // 圧縮したものを書き込む
            compStream.Write(writeData, 0, writeData.Length);

            // 一時格納などファイルを閉じる
            compStream.Close();
            // Any exception in this method is swallowed, so a failed write leaves no trace except
            // a missing or old file.
            writeFile.Close();
        }
        catch
        {
        }
    }

    /// <summary>
    /// 圧縮ファイルからスコア値のリストを読み込む
    /// </summary>
    public void ReadScoreList(string playerName, string kind, string playerId, int category, bool skipIdCheck)
    {
        // After one failure, later reads return at once and leave scoreValues unchanged until
        // MainGame2.ScoreLoadFailed is cleared elsewhere.
        if (MainGame2.ScoreLoadFailed) return;
        try
        {
            string filePath = string.Empty;
            filePath = _scoreFileLocation[category];
            // The folder comes from the category argument, not from ArenaSelection, so another
            // category's file can be read.
            filePath = Path.Combine(filePath, playerName + MainGame2.ToFileKey(kind) + ".txt");

            // 圧縮ファイルを解凍
            FileStream readFile = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            DeflateStream decompStream = new DeflateStream(readFile, CompressionMode.Decompress);
            MemoryStream memStream = new MemoryStream();
            // 解凍データを一時格納
            int readData;
            // Reads the inflated data one byte at a time until ReadByte returns -1 at the end of
            // the stream.
            while (true)
            {
                // 一時格納
                readData = decompStream.ReadByte();
                // 取り出してみて無ければ終了
                if (readData == -1)
                {
                    break;
                }
                // 書き込み
                memStream.WriteByte((byte)readData);
            }
            // 解凍したデータを文字列として取り出す
            string scoreText = Encoding.Unicode.GetString(memStream.ToArray(), 0, (int)memStream.Length);
            // 一時格納Streamなどを閉じる
            readFile.Close();
            memStream.Close();
            decompStream.Close();

            // 一行ずつ数値として取り出す
            StringReader reader = new StringReader(scoreText);
            // The list is cleared only after the file has been opened and inflated, so a missing
            // file leaves the old values in place.
            scoreValues.Clear();
            // After the last line, ReadLine also consumes the trailing newline and Peek returns
            // -1, so no empty line reaches uint.Parse. A blank or non-numeric line throws and goes
            // to the catch.
            while (reader.Peek() > -1)
            {
                scoreValues.Add(uint.Parse(reader.ReadLine()));
            }
            reader.Close();
        }
        catch
        {
            // Sets the flag checked at the top, so later calls skip reading until it is cleared.
            MainGame2.ScoreLoadFailed = true;
            MainGame2.SetRenderDataException(ExceptionType.ScoreFileException);
        }
    }

    /// <summary>
    /// 画面を連番のPNGファイルとして保存する
    /// </summary>
    public void SaveScreenshotPng()
    {
        string path = string.Empty;
        // Combining with an empty string gives just "screenshot", so files go to the working
        // directory.
        path = Path.Combine(path, "screenshot");
        int number = 0;
        string numberText = string.Empty;
        // Counts up from 1 until a free name is found, padding to three digits: 7 gives
        // screenshot007.png and 42 gives screenshot042.png. Numbers from 1000 up are not padded,
        // for example screenshot1000.png.
        do
        {
            number++;
            numberText = number.ToString();
            if (numberText.Length == 2)
            {
                numberText = "0" + numberText;
            }
            if (numberText.Length == 1)
            {
                numberText = "00" + numberText;
            }
        } while (File.Exists(path + numberText + ".png"));
        path = path + numberText + ".png";
        // The loop has just found an unused name, so OpenOrCreate creates a new file here.
        FileStream fs = File.Open(path, FileMode.OpenOrCreate);
        MainGame2.ScreenTarget.SaveAsPng(fs, MainGame2.ScreenWidth, MainGame2.ScreenHeight);
        fs.Close();
        fs.Dispose();
    }

    /// <summary>
    /// 画面を連番のJPEGファイルとして保存する
    /// </summary>
    public void SaveScreenshotJpeg()
    {
        string path = string.Empty;
        path = Path.Combine(path, "screenshot");
        int number = 0;
        string numberText = string.Empty;
        // Numbering works as in SaveScreenshotPng, but the check and the name use .jpg, so PNG and
        // JPEG sequences are counted separately.
        do
        {
            number++;
            numberText = number.ToString();
            if (numberText.Length == 2)
            {
                numberText = "0" + numberText;
            }
            if (numberText.Length == 1)
            {
                numberText = "00" + numberText;
            }
        } while (File.Exists(path + numberText + ".jpg"));
        path = path + numberText + ".jpg";
        FileStream fs = File.Open(path, FileMode.OpenOrCreate);
        MainGame2.ScreenTarget.SaveAsJpeg(fs, MainGame2.ScreenWidth, MainGame2.ScreenHeight);
        fs.Close();
    }

    /// <summary>
    /// 画面を日時付きのJPEGファイルとして保存する
    /// </summary>
    public void SaveTimestampedJpeg()
    {
        // DateTime.Now.ToString follows the current culture. Removing slashes, colons, spaces,
        // hyphens and dots leaves a string that can go into a file name. Two captures within the
        // same second get the same name, and FileMode.Create overwrites the first.
        MainGame2.TimeStamp = DateTime.Now.ToString();
        MainGame2.TimeStamp = MainGame2.TimeStamp.Replace("/", string.Empty);
        MainGame2.TimeStamp = MainGame2.TimeStamp.Replace(":", string.Empty);
        MainGame2.TimeStamp = MainGame2.TimeStamp.Replace(" ", string.Empty);
        MainGame2.TimeStamp = MainGame2.TimeStamp.Replace("-", string.Empty);
        MainGame2.TimeStamp = MainGame2.TimeStamp.Replace(".", string.Empty);
        string path = "screenshot_" + MainGame2.TimeStamp + ".jpg";
        FileStream fs = File.Open(path, FileMode.Create);
        MainGame2.ScreenTarget.SaveAsJpeg(fs, MainGame2.ScreenWidth, MainGame2.ScreenHeight);
        fs.Close();
    }

    public void OnIdle()
    {
    }

    /// <summary>
    /// Saveデータのセーブ
    /// </summary>
    public void SaveToStorageDevice(StorageDevice device)
    {
        // The device is only checked for null and connection; the files themselves are written in
        // the working directory.
        if (device != null && device.IsConnected)
        {
            // This check sits inside the connection check, so a connected device with saving
            // disabled writes nothing.
            if (!MainGame2.SaveEnabled) return;

            string path = string.Empty;
            path = Path.Combine(path, "storage.xml");
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            FileStream fs = File.Open(path, FileMode.OpenOrCreate);
            //XMLシリアライザのインスタンス化
            XmlSerializer serializer = new XmlSerializer(typeof(SaveData));
            serializer.Serialize(fs, saveData);
            fs.Close();

            path = "storage.xml";
            string compressedPath = "storage.bin";
            // Same staging scheme as WriteCompressedSave: write XML to storage.xml, compress it
            // into storage.bin, then delete the XML.
            FileStream source = new FileStream(path, FileMode.Open);
            if (File.Exists(compressedPath))
            {
                File.Delete(compressedPath);
            }
            FileStream target = new FileStream(compressedPath, FileMode.CreateNew);
            DeflateStream compStream = new DeflateStream(target, CompressionMode.Compress);
            //圧縮ファイルにデータを流し込む
            byte[] byteData = new byte[512];
            int lengthInByte;
            do
            {
                lengthInByte = source.Read(byteData, 0, byteData.Length);
                compStream.Write(byteData, 0, lengthInByte);
            } while (lengthInByte != 0);
            source.Close();
            // Closed before target so the last compressed block is flushed into storage.bin.
            compStream.Close();
            target.Close();
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }
    }

    public void OnSaveSelectorDone(IAsyncResult result)
    {
    }

    public void OnReleaseResources()
    {
    }

    /// <summary>
    /// Saveデータのロード
    /// </summary>
    public void LoadFromStorageDevice(StorageDevice device)
    {
        if (device != null && device.IsConnected)
        {
            if (!MainGame2.SaveEnabled) return;

            string path = string.Empty;
            path = Path.Combine(path, "storage.bin");
            // With no compressed file, saveData is left unchanged.
            if (!File.Exists(path)) return;

            //圧縮Streamを作って
            FileStream cmp = new FileStream(path, FileMode.Open);
            DeflateStream cmpstream = new DeflateStream(cmp, CompressionMode.Decompress);

            //ファイルストリームで受けて
            FileStream file = new FileStream(path + "def", FileMode.Create);

            //一時的なファイルにデータを流し込む
            byte[] byteData = new byte[512];
            int lengthInByte;
            do
            {
                lengthInByte = cmpstream.Read(byteData, 0, byteData.Length);
                file.Write(byteData, 0, lengthInByte);
            } while (lengthInByte != 0);
            cmp.Close();
            cmpstream.Close();
            file.Close();

            //■逆シリアル化
            path = string.Empty;
            path = Path.Combine(path, "storage.bindef");
            // Path.Combine with an empty first part gives the plain file name "storage.bindef".
            FileStream fs = File.Open(path, FileMode.Open, FileAccess.Read);
            //XMLシリアライザのインスタンス化
            XmlSerializer serializer = new XmlSerializer(typeof(SaveData));
            //逆シリアライズしたデータを代入
            saveData = (SaveData)serializer.Deserialize(fs);
            //クローズ
            fs.Close();
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }
    }

    public void OnLoadSelectorDone(IAsyncResult result)
    {
    }

    /// <summary>
    /// ロード用のストレージの選択を開始する
    /// </summary>
    public void BeginLoadSelection()
    {
        // Works like BeginStorageSelection but records the "Load" tag and passes no callback.
        if (!MainGame2.GuideVisible && pendingSelectorTag != "Load")
        {
            pendingSelectorTag = "Load";
            pendingSelector = StorageDevice.BeginShowSelector(null, null);
        }
    }

    /// <summary>
    /// ストレージのコンテナを開く
    /// </summary>
    private static StorageContainer OpenContainer(StorageDevice device, string containerName)
    {
        // Blocks the calling thread on the wait handle until the container is ready, then finishes
        // the call with EndOpenContainer and releases the handle.
        IAsyncResult result = device.BeginOpenContainer(containerName, null, null);
        result.AsyncWaitHandle.WaitOne();
        StorageContainer container = device.EndOpenContainer(result);
        result.AsyncWaitHandle.Close();
        return container;
    }

    /// <summary>
    /// スコアのリスト
    /// </summary>
    public class ScoreList
    {
        /// <summary>
        /// Scoredata objects serialized through saveSerializer, which lists Scoredata as an extra
        /// type.
        /// </summary>
        public List<Scoredata> score;

        public ScoreList()
        {
            // Creating the list here means every ScoreList made by ResetSaveData starts with an
            // empty, non-null list.
            score = new List<Scoredata>();
        }
    }

    /// <summary>
    /// コンフィグデータ
    /// </summary>
    public struct ConfigData
    {
        /// <summary>
        /// ApplyDefaultConfig sets this to 100. All public fields are written to GCconfig.xml by
        /// XmlSerializer.
        /// </summary>
        public int VERSION;
        public int RESOLUTION;
        public int AA;
        public int SCREENFX;
        public int FXLEVEL;
        public int TEXQUALITY;
        public bool FULLSCREEN;
        public bool DISABLEAERO;
        public float VOLUME_MASTER;
        public float VOLUME_BGM;
        public float VOLUME_SE;
        public bool AUTOUPDATE;
        public bool UPDATERANKINGATLAUNCH;
        public bool SKIPLOGO;
        public bool PLAYOFFLINE;
        public bool TWEETLAUNCH;
        public bool TWEETFINISH;
        public bool TWEETRESULT;
        public bool TWEETONLYHISCORE;
        public bool TWEETACHIEVEMENT;
        public bool SHOWTWITTERICON;
        public bool LINKTOTWITTER;
        public bool USEHATSWITCH;
        public bool USEANALOGKEY;
        /// <summary>
        /// ApplyDefaultConfig sets this to 20, together with USEANALOGKEY.
        /// </summary>
        public int ANALOGASOBI;
        public int INPUTTYPE;
        public float VIBRATION;
        public int OKBUTTON;
        public int CANCELBUTTON;
        public int PAUSEBUTTON;
        public int SHOTBUTTON;
        public int LASERBUTTON;
        public int OVERDRIVEBUTTON;
        public int REVOLVELBUTTON;
        public int REVOLVERBUTTON;
    }

    /// <summary>
    /// セーブデータ
    /// </summary>
    public struct SaveData
    {
        public int savedataVersion;
        /// <summary>
        /// Set to MainGame2.TodayDay on reset, with launchcnt set to 1.
        /// </summary>
        public int lastlaunch;
        public int launchcnt;
        public string ID;
        public string name;
        /// <summary>
        /// Both arrays have scoreListCount entries after ResetSaveData.
        /// </summary>
        public ScoreList[] scorelist_local;
        public ScoreList[] scorelist_net;
        public int playtime_reactor;
        public int playtime_challenge;
        public int playcount_reactor;
        public int playcount_challenge;
        public int hidan;
        public float camerafx;
        public float windowposx;
        public float windowposy;
        public float windowsizex;
        public float windowsizey;
        /// <summary>
        /// ResetSaveData sizes jissekiFlag and jisseki to 100 entries each; a loaded save keeps
        /// whatever lengths the file holds.
        /// </summary>
        public bool[] jissekiFlag;
        public ulong[] jisseki;
        public bool[] challengeFlag;
        public int[] challengePoint;
        public int[] challengeCount;
        public int challengeUnlock;
        public bool[] eagletFlag;
    }

    /// <summary>
    /// Twitterのトークン
    /// </summary>
    public struct TwitterToken
    {
        /// <summary>
        /// Filled from TwitterToken.xml by LoadTwitterToken; of these fields, that method copies
        /// only screenName to another field.
        /// </summary>
        public string consumerKey;
        public string consumerSecret;
        public string oAuthToken;
        public string oAuthTokenSecret;
        public string userId;
        public string screenName;
    }
}
