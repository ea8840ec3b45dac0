using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using SpriteSheetRuntime;
using System;
using System.Collections.Generic;

public sealed partial class GameScreenComponent
{
    #region TYPES

    public sealed class ScreenTransition
    {
    }

    public sealed class CursorState
    {
    }

    public sealed class PointerState
    {
    }

    public enum ScreenPhase
    {
        MENU1,
    }

    /// <summary>
    /// Pause menu rows from the top, 40 units apart. Outside challenge only EXIT (resume) and RETRY
    /// (back to the title) are shown.
    /// </summary>
    public enum MenuChoice
    {
        EXIT,
        RETRY,
        HELP,
        TITLE,
    }

    public sealed class ResultState
    {
    }

    public sealed class StageState
    {
    }

    public sealed class ReplayState
    {
    }

    public sealed class ScoreState
    {
    }

    public sealed class RankState
    {
    }

    #endregion

    #region FIELD

    /// <summary>
    /// Editor live preview: while set, the player craft ignores input.
    /// </summary>
    public bool LivePreview;

    /// <summary>
    /// Model viewer highlight: while set, the mesh named HighlightMeshName pulses and its index is written to HighlightMeshIndex.
    /// </summary>
    public bool HighlightMesh;

    public string HighlightMeshName = string.Empty;

    public int HighlightMeshIndex;

    /// <summary>
    /// Above zero, models get the shadow parameters.
    /// </summary>
    public int ShadowLevel;

    /// <summary>
    /// Non-zero silences the positional sound effects.
    /// </summary>
    public int EffectSilence;

    /// <summary>
    /// Save-data version of the run being replayed; replays of versions below 105 and 106 use the
    /// older damage and regeneration rules.
    /// </summary>
    public int ReplayVersion = MainGame2.SaveDataVersion;

    /// <summary>
    /// Pickup sheet: 128x128 cells, two columns (PickupManager.FrameRects).
    /// </summary>
    public Texture2D PickupTexture;

    /// <summary>
    /// Frames left of the gauge-full notice (set to 180 when the gauge caps).
    /// </summary>
    public int GaugeFullFrames;

    /// <summary>
    /// Frames left of the damage flash (set to 60 on every hit).
    /// </summary>
    public int DamageFlashFrames;

    /// <summary>
    /// A rise of CueTriggerA or CueTriggerB above LastCueTriggerA or LastCueTriggerB (their values on the previous frame) plays a cue in
    /// SoundManager.UpdateAudio.
    /// </summary>
    public int CueTriggerA;

    public int CueTriggerB;

    public int LastCueTriggerA;

    public int LastCueTriggerB;

    private Pipeline.MenuNode rootMenu;

    private Pipeline.MenuNode currentMenu;

    /// <summary>
    /// Menus entered on the way to currentMenu, outermost first, with the cursor each one had.
    /// </summary>
    private List<Pipeline.MenuNode> parentMenus = new List<Pipeline.MenuNode>();

    private List<int> parentCursors = new List<int>();

    private bool vibrating;

    private float windowSizeBeforeQuit;

    /// <summary>
    /// Name registration: the name being entered, one of NameLetters in each place, and the place
    /// the cursor is on.
    /// </summary>
    private char[] nameEntry = new char[8];

    private int nameCursor;

    private const string NameLetters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789 ";

    /// <summary>
    /// Key config rows, in the order of ButtonSetting.
    /// </summary>
    private static readonly string[] buttonSettingNames = new string[]
    {
        nameof(MainGame.ConfigData.OKBUTTON),
        nameof(MainGame.ConfigData.CANCELBUTTON),
        nameof(MainGame.ConfigData.PAUSEBUTTON),
        nameof(MainGame.ConfigData.SHOTBUTTON),
        nameof(MainGame.ConfigData.LASERBUTTON),
        nameof(MainGame.ConfigData.OVERDRIVEBUTTON),
        nameof(MainGame.ConfigData.REVOLVELBUTTON),
        nameof(MainGame.ConfigData.REVOLVERBUTTON)
    };

    /// <summary>
    /// Streak scale offsets SceneRenderer reads (index 29 - q for streak q); the same array as
    /// AlphaValues, which ShiftStreakTrail feeds.
    /// </summary>
    public float[] StreakScales
    {
        get
        {
            return this.AlphaValues;
        }
    }

    #endregion

    #region MENU

    /// <summary>
    /// Makes node the title menu's root; its children are the top menu items.
    /// </summary>
    public void SetRootMenu(Pipeline.MenuNode node)
    {
        this.rootMenu = node;

        this.currentMenu = node;

        this.parentMenus.Clear();

        this.parentCursors.Clear();

        this.MenuIndex = 0;
    }

    /// <summary>
    /// Copies the config values into the option nodes and shows the root menu.
    /// </summary>
    public void RefreshMenu()
    {
        this.LoadOptionValues(this.rootMenu);

        this.ResetMenu();
    }

    /// <summary>
    /// Back to the root menu with the cursor on its first item. The items play their entry
    /// animation, and a hidden or hiding menu comes back through the mirrored zoom.
    /// </summary>
    public void ResetMenu()
    {
        this.currentMenu = this.rootMenu;

        this.parentMenus.Clear();

        this.parentCursors.Clear();

        this.MenuIndex = 0;

        for (int i = 0; i < this.rootMenu.menunode.Count; i++)
        {
            this.rootMenu.menunode[i].moveState = 2;

            this.rootMenu.menunode[i].nextState = 2;
        }

        this.ShowItems(this.rootMenu);

        if (!this.MenuVisible || this.ZoomTimer > 0)
        {
            this.ZoomTimer = -19;
        }

        this.Cooldown = 10;
    }

    /// <summary>
    /// Menu node states: 0 focused, 1 shown, 2 hidden before entry, 3 hidden after leaving.
    /// </summary>
    private void ShowItems(Pipeline.MenuNode menu)
    {
        for (int i = 0; i < menu.menunode.Count; i++)
        {
            menu.menunode[i].nextState = (i == this.MenuIndex) ? 0 : 1;

            menu.menunode[i].cnt = 0;
        }
    }

    private void HideItems(Pipeline.MenuNode menu)
    {
        for (int i = 0; i < menu.menunode.Count; i++)
        {
            menu.menunode[i].nextState = 3;

            menu.menunode[i].cnt = 0;
        }
    }

    /// <summary>
    /// A node moves from moveState to nextState over statecnt frames. One that has left (state 3)
    /// is put back to the entry state 2.
    /// </summary>
    private void AnimateItems(Pipeline.MenuNode menu)
    {
        for (int i = 0; i < menu.menunode.Count; i++)
        {
            Pipeline.MenuNode node = menu.menunode[i];

            if (node.moveState != node.nextState)
            {
                node.cnt++;

                if (node.cnt >= node.statecnt)
                {
                    node.moveState = node.nextState;

                    node.cnt = 0;
                }
            }

            if (node.moveState == 3 && node.nextState == 3)
            {
                node.moveState = 2;

                node.nextState = 2;
            }
        }
    }

    private void MoveCursor(int step)
    {
        List<Pipeline.MenuNode> items = this.currentMenu.menunode;

        items[this.MenuIndex].nextState = 1;

        items[this.MenuIndex].cnt = 0;

        this.MenuIndex = (this.MenuIndex + step + items.Count) % items.Count;

        items[this.MenuIndex].nextState = 0;

        items[this.MenuIndex].cnt = 0;

        MainGame2.TitleCursor = this.MenuIndex;

        MainGame2.Audio.PlayTick();
    }

    private void EnterMenu(Pipeline.MenuNode node)
    {
        this.HideItems(this.currentMenu);

        this.parentMenus.Add(this.currentMenu);

        this.parentCursors.Add(this.MenuIndex);

        this.currentMenu = node;

        this.MenuIndex = 0;

        this.ShowItems(node);

        // A menu of value nodes is the options screen.
        if (node.menunode[0].isValue)
        {
            this.LoadOptionValues(node);

            MainGame2.OpenMenu(7);
        }

        this.Cooldown = 10;
    }

    private void LeaveMenu()
    {
        this.HideItems(this.currentMenu);

        this.currentMenu = this.parentMenus[this.parentMenus.Count - 1];

        this.MenuIndex = this.parentCursors[this.parentCursors.Count - 1];

        this.parentMenus.RemoveAt(this.parentMenus.Count - 1);

        this.parentCursors.RemoveAt(this.parentCursors.Count - 1);

        this.ShowItems(this.currentMenu);

        MainGame2.OpenMenu(-1);

        MainGame2.Audio.PlaySelect();

        this.Cooldown = 10;
    }

    /// <summary>
    /// Hides the menu through the forward zoom and opens a sub-screen.
    /// </summary>
    private void OpenScreen(int mode)
    {
        this.HideItems(this.currentMenu);

        MainGame2.OpenMenu(mode);

        this.ZoomTimer = 19;

        this.ScreenTicks = 0;

        this.Cooldown = 10;
    }

    /// <summary>
    /// Fades to white over 30 frames; Update starts the stage when OverlayTimer reaches 1.
    /// </summary>
    private void StartGame(StageGroup group)
    {
        MainGame2.ArenaSelection = group;

        MainGame2.AchievementsDisabled = MainGame2.IsReplay;

        this.OverlayTimer = 30;

        this.SpriteLayerA.StartFade(Color.Transparent, Color.White, 30, false);
    }

    private void SelectNode(Pipeline.MenuNode node)
    {
        if (!node.launch)
        {
            if (node.menunode.Count > 0)
            {
                MainGame2.Audio.PlaySelect();

                this.EnterMenu(node);
            }

            return;
        }

        MainGame2.Audio.PlaySelect();

        switch ((ScreenId)node.launchtype)
        {
            case ScreenId.GAMESTART_REACTOR:
            case ScreenId.GAMESTART_SECTOR1:
            case ScreenId.GAMESTART_SECTOR2:
            case ScreenId.GAMESTART_SECTOR3:
            case ScreenId.GAMESTART_CCREACTOR:
            case ScreenId.GAMESTART_ENDLESS:

                // The first start item plays the mode picked with left and right (ModeIndex).
                StageGroup group = (StageGroup)node.launchtype;

                if ((ScreenId)node.launchtype == ScreenId.GAMESTART_REACTOR)
                {
                    group = (StageGroup)this.ModeIndex;
                }

                if (group == StageGroup.CHALLENGE)
                {
                    MainGame2.ArenaSelection = StageGroup.CHALLENGE;

                    this.OpenScreen(14);
                }
                else
                {
                    this.StartGame(group);
                }

                break;

            case ScreenId.CHALLENGE:

                MainGame2.ArenaSelection = StageGroup.CHALLENGE;

                this.OpenScreen(14);

                break;

            case ScreenId.RANKING:

                this.ColumnIndex = this.ModeIndex;

                this.OpenScreen(10);

                break;

            case ScreenId.ACHIEVEMENT:

                this.OpenScreen(8);

                break;

            case ScreenId.PLAYSTATUS:

                this.OpenScreen(9);

                break;

            case ScreenId.CREDIT:

                this.counterH = 0;

                this.OpenScreen(11);

                break;

            case ScreenId.SCREENADJUST:

                this.RowIndex = 0;

                this.OpenScreen(13);

                break;

            case ScreenId.KEYCONFIG:

                this.RowIndex = 0;

                this.OpenScreen(15);

                break;

            case ScreenId.NAMEREGISTRATION:

                this.StartNameEntry();

                this.OpenScreen(16);

                break;

            case ScreenId.VALUE3:

                this.LogoFrame = 0;

                this.OpenScreen(12);

                break;

            case ScreenId.HOWTOPLAY:

                MainGame2.ChangePhase(GameScene.HOWTOPLAY);

                this.helpPage = 0;

                this.ScreenTicks = 0;

                break;

            case ScreenId.QUIT:

                // The window shrinks for 10 frames and the game then exits (UpdateOverlay).
                this.windowSizeBeforeQuit = MainGame2.GameConfig.saveData.windowsizey;

                MainGame2.WindowEffectFrames = 10;

                break;
        }
    }

    private void LoadOptionValues(Pipeline.MenuNode menu)
    {
        for (int i = 0; i < menu.menunode.Count; i++)
        {
            Pipeline.MenuNode node = menu.menunode[i];

            if (node.isValue)
            {
                float value = this.GetOption((OptionItem)node.optiontype);

                node.value = node.relative ? (int)Math.Round(value * node.maxvalue) : (int)Math.Round(value);
            }

            this.LoadOptionValues(node);
        }
    }

    private float GetOption(OptionItem item)
    {
        switch (item)
        {
            case OptionItem.BGMVOLUME:

                return MainGame2.GameConfig.config.VOLUME_BGM;

            case OptionItem.SEVOLUME:

                return MainGame2.GameConfig.config.VOLUME_SE;

            case OptionItem.VIBRATION:

                return MainGame2.GameConfig.config.VIBRATION;

            default:

                return MainGame2.GameConfig.saveData.camerafx;
        }
    }

    /// <summary>
    /// A relative node holds value / maxvalue (volumes 0..1), any other node the value itself.
    /// </summary>
    private void ApplyOption(Pipeline.MenuNode node)
    {
        float value = node.relative ? node.value / (float)node.maxvalue : node.value;

        switch ((OptionItem)node.optiontype)
        {
            case OptionItem.BGMVOLUME:

                MainGame2.GameConfig.config.VOLUME_BGM = value;

                MainGame2.Audio.UpdateVolume();

                break;

            case OptionItem.SEVOLUME:

                MainGame2.GameConfig.config.VOLUME_SE = value;

                MainGame2.Audio.UpdateVolume();

                MainGame2.Audio.PlaySelect();

                break;

            case OptionItem.VIBRATION:

                MainGame2.GameConfig.config.VIBRATION = value;

                break;

            case OptionItem.CAMERAFX:

                MainGame2.GameConfig.saveData.camerafx = value;

                break;
        }
    }

    #endregion

    #region UPDATE HELPERS

    /// <summary>
    /// Runs on every Update before the phase blocks: frame counters and timers, the press-start
    /// screen, the pause cursor, help pages, replay speed, the challenge end, the quit effect and
    /// the menu animation.
    /// </summary>
    public void UpdateOverlay()
    {
        MainGame2.FrameTicks++;

        if (this.TitleDelay > 0)
        {
            this.TitleDelay--;
        }

        if (MainGame2.CurrentPhase == GameScene.PRETITLE && MainGame2.PhaseTicks > 30 && MainGame2.Input.AnyPressed())
        {
            MainGame2.ChangePhase(GameScene.TITLE);

            this.ScreenTicks = 0;

            this.ResetMenu();

            MainGame2.Audio.PlaySelect();
        }

        if (MainGame2.CurrentPhase == GameScene.TITLE)
        {
            this.AnimateItems(this.currentMenu);

            for (int i = 0; i < this.parentMenus.Count; i++)
            {
                this.AnimateItems(this.parentMenus[i]);
            }

            // The title music fades out with the launch fade.
            if (this.OverlayTimer > 0)
            {
                MainGame2.Audio.UpdateVolume(this.OverlayTimer * 3);
            }
        }

        if (MainGame2.WindowEffectFrames > 0)
        {
            MainGame2.WindowEffectFrames--;

            if (MainGame2.WindowEffectFrames == 0)
            {
                // Draw shrinks the saved windowsizey on each effect frame; it is put back before
                // the exit so the shrink is not saved.
                MainGame2.GameConfig.saveData.windowsizey = this.windowSizeBeforeQuit;

                base.Game.Exit();
            }
        }

        if (MainGame2.CurrentPhase == GameScene.HOWTOPLAY && MainGame2.PhaseTicks > 10)
        {
            if (this.RightPressedFrames > 0)
            {
                this.helpPage++;

                MainGame2.Audio.PlayTick();
            }

            if (this.LeftPressedFrames > 0)
            {
                this.helpPage = (this.helpPage > 0) ? this.helpPage - 1 : 3;

                MainGame2.Audio.PlayTick();
            }
        }

        // A pause opens on resume with no confirmation (PhaseTicks is zeroed when it opens).
        if (MainGame2.CurrentPhase == GameScene.INGAME && MainGame2.IsPaused && MainGame2.PhaseTicks == 0)
        {
            this.Selection = GameScreenComponent.MenuChoice.EXIT;

            this.ConfirmPending = false;

            this.ConfirmTimer = 0;
        }

        if (MainGame2.CurrentPhase == GameScene.INGAME && MainGame2.IsPaused && !this.ConfirmPending && !MainGame2.InputBlocked && MainGame2.PhaseTicks > 10)
        {
            // Four rows in challenge (resume, retry, help, title), two otherwise (resume, title).
            int rows = (MainGame2.ArenaSelection == StageGroup.CHALLENGE) ? 4 : 2;

            if (this.UpPressedFrames > 0)
            {
                this.Selection = (GameScreenComponent.MenuChoice)(((int)this.Selection + rows - 1) % rows);

                MainGame2.Audio.PlayTick();
            }

            if (this.DownPressedFrames > 0)
            {
                this.Selection = (GameScreenComponent.MenuChoice)(((int)this.Selection + 1) % rows);

                MainGame2.Audio.PlayTick();
            }
        }

        if (MainGame2.CurrentPhase == GameScene.INGAME && !MainGame2.IsPaused)
        {
            if (MainGame2.StageIntroTicks < 100)
            {
                MainGame2.StageIntroTicks++;
            }

            if (this.GaugeFullFrames == 180)
            {
                this.AlphaStep = 1f;
            }

            if (this.GaugeFullFrames > 0)
            {
                this.GaugeFullFrames--;
            }

            if (this.DamageFlashFrames > 0)
            {
                this.DamageFlashFrames--;
            }

            if (MainGame2.IsReplay && this.FadeOutFrames == 0)
            {
                if (this.RightPressedFrames > 0 && MainGame2.ReplaySpeed < 4)
                {
                    MainGame2.ReplaySpeed++;
                }

                if (this.LeftPressedFrames > 0 && MainGame2.ReplaySpeed > 0)
                {
                    MainGame2.ReplaySpeed--;
                }

                // Cancel ends the replay through the fade-out back to the result screen.
                if (MainGame2.Input.CancelPressed())
                {
                    this.FadeOutFrames = 100;
                }
            }

            // The challenge clear and fail messages run down to zero, and the run then ends
            // without the game-over wait.
            if (MainGame2.ChallengeClearTimer > 0)
            {
                MainGame2.ChallengeClearTimer--;

                if (MainGame2.ChallengeClearTimer == 0)
                {
                    MainGame2.GameOverWait = false;

                    MainGame2.ChangePhase(GameScene.GAMEOVER);
                }
            }

            if (MainGame2.ChallengeFailTimer > 0)
            {
                MainGame2.ChallengeFailTimer--;

                if (MainGame2.ChallengeFailTimer == 0)
                {
                    MainGame2.GameOverWait = false;

                    MainGame2.ChangePhase(GameScene.GAMEOVER);
                }
            }
        }

        // The pad stops when the vibration time is over, on pause and outside play.
        if (this.vibrating && (this.ShakeCounter == 0 || MainGame2.IsPaused || MainGame2.CurrentPhase != GameScene.INGAME))
        {
            Microsoft.Xna.Framework.Input.GamePad.SetVibration(PlayerIndex.One, 0f, 0f);

            this.vibrating = false;
        }
    }

    /// <summary>
    /// Top menu: up and down move the cursor, left and right on a start item switch the mode
    /// (REACTOR and CHALLENGE) through the bounce, confirm selects and cancel goes up one menu.
    /// The key config (menu 15) and name registration (menu 16) screens are run from here.
    /// </summary>
    public void UpdateTitleMenu()
    {
        if (MainGame2.PhaseTicks > 10 && MainGame2.MenuMode == 15)
        {
            this.UpdateKeyConfig();
        }
        else if (MainGame2.PhaseTicks > 10 && MainGame2.MenuMode == 16)
        {
            this.UpdateNameEntry();
        }

        if (MainGame2.MenuMode != -1 || MainGame2.PhaseTicks <= 10 || this.OverlayTimer > 0 || this.TitleDelay > 0 || this.Cooldown > 0)
        {
            return;
        }

        if (this.UpPressedFrames > 0)
        {
            this.MoveCursor(-1);
        }

        if (this.DownPressedFrames > 0)
        {
            this.MoveCursor(1);
        }

        Pipeline.MenuNode node = this.currentMenu.menunode[this.MenuIndex];

        if (node.launch && node.launchtype <= (int)ScreenId.GAMESTART_ENDLESS && this.BounceTimer == 0)
        {
            if (this.RightPressedFrames > 0)
            {
                this.BounceTimer = 19;

                MainGame2.Audio.PlayTick();
            }

            if (this.LeftPressedFrames > 0)
            {
                this.BounceTimer = -19;

                MainGame2.Audio.PlayTick();
            }
        }

        if (MainGame2.Input.ConfirmPressed())
        {
            this.SelectNode(node);
        }
        else if (MainGame2.Input.CancelPressed() && this.parentMenus.Count > 0)
        {
            this.LeaveMenu();
        }
    }

    /// <summary>
    /// Options (menu 7): left and right change the focused value, confirm on a screen item opens
    /// it; cancel, or confirm on a value, saves the config and returns to the enclosing menu.
    /// </summary>
    public void UpdateOptions()
    {
        if (this.Cooldown > 0)
        {
            return;
        }

        if (this.UpPressedFrames > 0)
        {
            this.MoveCursor(-1);
        }

        if (this.DownPressedFrames > 0)
        {
            this.MoveCursor(1);
        }

        Pipeline.MenuNode node = this.currentMenu.menunode[this.MenuIndex];

        int step = this.RightPressedFrames - this.LeftPressedFrames;

        if (step != 0 && node.isValue)
        {
            node.value = Math.Max(node.minvalue, Math.Min(node.maxvalue, node.value + step));

            this.ApplyOption(node);

            MainGame2.Audio.PlayTick();
        }

        if (node.launch && MainGame2.Input.ConfirmPressed())
        {
            this.SelectNode(node);
        }
        else if (MainGame2.Input.CancelPressed() || MainGame2.Input.ConfirmPressed())
        {
            MainGame2.GameConfig.SaveAndFlush();

            this.LeaveMenu();
        }
    }

    /// <summary>
    /// The config field that holds the pad button number of key config row row.
    /// </summary>
    private static ref int ButtonSetting(int row)
    {
        switch (row)
        {
            case 0:

                return ref MainGame2.GameConfig.config.OKBUTTON;

            case 1:

                return ref MainGame2.GameConfig.config.CANCELBUTTON;

            case 2:

                return ref MainGame2.GameConfig.config.PAUSEBUTTON;

            case 3:

                return ref MainGame2.GameConfig.config.SHOTBUTTON;

            case 4:

                return ref MainGame2.GameConfig.config.LASERBUTTON;

            case 5:

                return ref MainGame2.GameConfig.config.OVERDRIVEBUTTON;

            case 6:

                return ref MainGame2.GameConfig.config.REVOLVELBUTTON;

            default:

                return ref MainGame2.GameConfig.config.REVOLVERBUTTON;
        }
    }

    /// <summary>
    /// Key config (menu 15): up and down pick the game button, left and right step its pad button
    /// through the 12 numbers of InputBindings' map (the new number acts at once); cancel or
    /// confirm saves the config and returns to the top menu.
    /// </summary>
    public void UpdateKeyConfig()
    {
        if (this.Cooldown > 0)
        {
            return;
        }

        int rows = GameScreenComponent.buttonSettingNames.Length;

        if (this.UpPressedFrames > 0)
        {
            this.RowIndex = (this.RowIndex + rows - 1) % rows;

            MainGame2.Audio.PlayTick();
        }

        if (this.DownPressedFrames > 0)
        {
            this.RowIndex = (this.RowIndex + 1) % rows;

            MainGame2.Audio.PlayTick();
        }

        int step = this.RightPressedFrames - this.LeftPressedFrames;

        if (step != 0)
        {
            ref int button = ref GameScreenComponent.ButtonSetting(this.RowIndex);

            button = (button + step + 12) % 12;

            MainGame2.Audio.PlayTick();
        }

        if (MainGame2.Input.CancelPressed() || MainGame2.Input.ConfirmPressed())
        {
            MainGame2.GameConfig.SaveAndFlush();

            this.ReturnToTopMenu();
        }
    }

    /// <summary>
    /// Fills the name places from saveData.name; a letter not in NameLetters becomes a space.
    /// </summary>
    private void StartNameEntry()
    {
        string name = MainGame2.GameConfig.saveData.name;

        for (int i = 0; i < this.nameEntry.Length; i++)
        {
            char letter = (i < name.Length) ? char.ToUpperInvariant(name[i]) : ' ';

            this.nameEntry[i] = (GameScreenComponent.NameLetters.IndexOf(letter) >= 0) ? letter : ' ';
        }

        this.nameCursor = 0;
    }

    /// <summary>
    /// Name registration (menu 16): up and down step the letter under the cursor through
    /// NameLetters, left and right move the cursor. Confirm stores the name (spaces trimmed) in the
    /// save data and saves; cancel leaves the name as it was. Both return to the top menu.
    /// </summary>
    public void UpdateNameEntry()
    {
        if (this.Cooldown > 0)
        {
            return;
        }

        int step = this.UpPressedFrames - this.DownPressedFrames;

        if (step != 0)
        {
            int count = GameScreenComponent.NameLetters.Length;

            int letter = GameScreenComponent.NameLetters.IndexOf(this.nameEntry[this.nameCursor]);

            this.nameEntry[this.nameCursor] = GameScreenComponent.NameLetters[(letter + step + count) % count];

            MainGame2.Audio.PlayTick();
        }

        if (this.RightPressedFrames > 0)
        {
            this.nameCursor = (this.nameCursor + 1) % this.nameEntry.Length;

            MainGame2.Audio.PlayTick();
        }

        if (this.LeftPressedFrames > 0)
        {
            this.nameCursor = (this.nameCursor + this.nameEntry.Length - 1) % this.nameEntry.Length;

            MainGame2.Audio.PlayTick();
        }

        bool confirm = MainGame2.Input.ConfirmPressed();

        if (confirm)
        {
            MainGame2.GameConfig.saveData.name = new string(this.nameEntry).Trim();

            MainGame2.GameConfig.SaveAndFlush();
        }

        if (confirm || MainGame2.Input.CancelPressed())
        {
            this.ReturnToTopMenu();
        }
    }

    /// <summary>
    /// Screen adjust (menu 13): up and down pick the value (position x, y, size x, y), left and
    /// right change it by one; cancel or confirm saves and returns to the top menu.
    /// </summary>
    public void UpdateSettings()
    {
        if (this.Cooldown > 0)
        {
            return;
        }

        if (this.UpPressedFrames > 0)
        {
            this.RowIndex = (this.RowIndex + 3) % 4;

            MainGame2.Audio.PlayTick();
        }

        if (this.DownPressedFrames > 0)
        {
            this.RowIndex = (this.RowIndex + 1) % 4;

            MainGame2.Audio.PlayTick();
        }

        int step = this.RightPressedFrames - this.LeftPressedFrames;

        if (step != 0)
        {
            switch (this.RowIndex)
            {
                case 0:

                    MainGame2.GameConfig.saveData.windowposx += step;

                    break;

                case 1:

                    MainGame2.GameConfig.saveData.windowposy += step;

                    break;

                case 2:

                    MainGame2.GameConfig.saveData.windowsizex += step;

                    break;

                default:

                    MainGame2.GameConfig.saveData.windowsizey += step;

                    break;
            }
        }

        if (MainGame2.Input.CancelPressed() || MainGame2.Input.ConfirmPressed())
        {
            MainGame2.GameConfig.SaveAndFlush();

            this.ReturnToTopMenu();
        }
    }

    /// <summary>
    /// Ranking (menu 10): left and right step through the local score lists, one per StageGroup.
    /// </summary>
    public void UpdateRanking()
    {
        if (this.Cooldown > 0)
        {
            return;
        }

        int count = (int)StageGroup.MAX;

        if (this.RightPressedFrames > 0)
        {
            this.ColumnIndex = (this.ColumnIndex + 1) % count;

            MainGame2.Audio.PlayTick();
        }

        if (this.LeftPressedFrames > 0)
        {
            this.ColumnIndex = (this.ColumnIndex + count - 1) % count;

            MainGame2.Audio.PlayTick();
        }
    }

    /// <summary>
    /// Credits (menu 11) scroll up one unit per frame and start over; cancel or confirm returns.
    /// </summary>
    public void UpdateCredits()
    {
        if (this.Cooldown > 0)
        {
            return;
        }

        this.counterH++;

        if (this.counterH > 1200)
        {
            this.counterH = 0;
        }

        if (MainGame2.Input.CancelPressed() || MainGame2.Input.ConfirmPressed())
        {
            this.ReturnToTopMenu();
        }
    }

    /// <summary>
    /// Gallery (menu 12): left and right step through the 14 images, each fading in again.
    /// </summary>
    public void UpdateGallery()
    {
        if (this.Cooldown > 0)
        {
            return;
        }

        if (this.RightPressedFrames > 0)
        {
            this.LogoFrame = (this.LogoFrame + 1) % 14;

            this.Tick = 0;

            MainGame2.Audio.PlayTick();
        }

        if (this.LeftPressedFrames > 0)
        {
            this.LogoFrame = (this.LogoFrame + 13) % 14;

            this.Tick = 0;

            MainGame2.Audio.PlayTick();
        }
    }

    /// <summary>
    /// Challenge select (menu 14): Level is the challenge played next (0 = CHAL1). Challenges up
    /// to saveData.challengeUnlock are open. Confirm starts it, cancel returns to the top menu.
    /// </summary>
    public void UpdateChallengeSelect()
    {
        if (this.OverlayTimer > 0 || this.Cooldown > 0)
        {
            return;
        }

        int last = Math.Min(MainGame2.GameConfig.saveData.challengeUnlock, LevelId.CHAL5 - LevelId.CHAL1);

        if ((this.RightPressedFrames > 0 || this.DownPressedFrames > 0) && this.Level < last)
        {
            this.Level++;

            MainGame2.Audio.PlayTick();
        }

        if ((this.LeftPressedFrames > 0 || this.UpPressedFrames > 0) && this.Level > 0)
        {
            this.Level--;

            MainGame2.Audio.PlayTick();
        }

        if (MainGame2.Input.ConfirmPressed())
        {
            MainGame2.Audio.PlaySelect();

            this.StartGame(StageGroup.CHALLENGE);
        }
        else if (MainGame2.Input.CancelPressed())
        {
            this.ReturnToTopMenu();
        }
    }

    /// <summary>
    /// Result screen after a run (menu 6): row 0 watches the replay of the run, row 1 returns to
    /// the top menu. Cancel is handled by Update.
    /// </summary>
    public void UpdateReplaySelect()
    {
        if (MainGame2.CurrentPhase != GameScene.TITLE || MainGame2.PhaseTicks <= 10 || this.OverlayTimer > 0)
        {
            return;
        }

        if (this.UpPressedFrames > 0 || this.DownPressedFrames > 0)
        {
            this.MarkerIndex = 1 - this.MarkerIndex;

            MainGame2.Audio.PlayTick();
        }

        if (MainGame2.Input.ConfirmPressed())
        {
            MainGame2.Audio.PlaySelect();

            if (this.MarkerIndex == 0 && MainGame2.Recorder.Frames > 0)
            {
                MainGame2.IsReplay = true;

                this.ReplayVersion = MainGame2.SaveDataVersion;

                this.StartGame(MainGame2.ArenaSelection);
            }

            if (this.MarkerIndex == 1)
            {
                MainGame2.OpenMenu(-1);

                this.ResetMenu();
            }
        }
    }

    #endregion

    #region DRAW HELPERS

    /// <summary>
    /// The scene image (SceneTarget, after post-processing) under everything else; the logo screen keeps
    /// its own clear colour.
    /// </summary>
    public void DrawBackground()
    {
        if (MainGame2.CurrentPhase != GameScene.DEVLOGO)
        {
            this.Render(MainGame2.SceneTarget, new Rectangle(0, 0, 1280, 720), Color.White);
        }
    }

    /// <summary>
    /// The developer logo comes out of white over the 30 frames after the caption.
    /// </summary>
    public void DrawLogoFade()
    {
        if (MainGame2.FrameTicks < 35)
        {
            this.Render(MainGame2.PixelTexture, new Rectangle(0, 0, 1280, 720), Color.White * ((35 - MainGame2.FrameTicks) / 30f));
        }
    }

    /// <summary>
    /// The title: logo, mode icon and stage bar on the top menu, the menu items, and the page of the
    /// open sub-screen.
    /// </summary>
    public void DrawTitle()
    {
        if (MainGame2.MenuMode == -1)
        {
            this.Render(this.GlowTexture, new Vector2(640f, 230f), this.GlowTexture.Bounds, Color.White * 0.3f, this.angleA, new Vector2(this.GlowTexture.Width * 0.5f, this.GlowTexture.Height * 0.5f), 6f, SpriteEffects.None, 0f);

            this.Render(this.titleLogoTexture, new Vector2(128f, 100f), Color.White * ((float)Math.Sin((double)MathHelper.ToRadians(MainGame2.FrameTicks)) * 0.2f + 0.8f));

            // The mode switched by the bounce: icon 1 for CHALLENGE, icon 0 for the others.
            this.Render(this.IconTextures[(this.ModeIndex == (int)StageGroup.CHALLENGE) ? 1 : 0], new Vector2(1000f, 520f + this.BounceOffset * 2f), Color.White);

            // 13 stage segments of 70 units; ScrollOffset 910 shows none reached, 840 one, and so
            // on (see GetTitleOffset).
            int reached = (int)((this.BaseOffset - this.ScrollOffset) / 70f);

            for (int i = 0; i < 13; i++)
            {
                this.Render(MainGame2.PixelTexture, new Rectangle(185 + i * 70, 680, 64, 8), (i < reached) ? this.AccentColor : this.DimColor * 0.5f);
            }
        }

        if (this.MenuVisible && (MainGame2.MenuMode == -1 || MainGame2.MenuMode == 7))
        {
            this.Render(this.ShadowTexture, new Rectangle(0, 260, 640, 380), Color.White * 0.5f);

            for (int i = 0; i < this.parentMenus.Count; i++)
            {
                this.DrawMenuItems(this.parentMenus[i], i);
            }

            this.DrawMenuItems(this.currentMenu, this.parentMenus.Count);

            Pipeline.MenuNode focused = this.currentMenu.menunode[this.MenuIndex];

            this.Render(0, StringTables.MessageTexts[focused.description], new Vector2(100f, 640f), 14, this.tinyTextScale, this.TextColor, 1, false);

            if (focused.buttondescription >= 0 && focused.buttondescription < StringTables.FooterLabels.Length)
            {
                this.Render(0, StringTables.FooterLabels[focused.buttondescription], new Vector2(1180f, 640f), 14, this.tinyTextScale, this.TextColor, -1, false);
            }
        }

        switch (MainGame2.MenuMode)
        {
            case 6:

                this.DrawResult();

                break;

            case 8:

                this.DrawAchievements();

                break;

            case 9:

                this.DrawPlayStatus();

                break;

            case 10:

                this.DrawRanking();

                break;

            case 11:

                this.DrawCredits();

                break;

            case 12:

                this.Render(this.ArrowTexture, new Vector2(240f, 340f), Color.White);

                this.Render(0, (this.LogoFrame + 1).ToString(), new Vector2(700f, 620f), this.textSize, this.smallTextScale, this.TextColor, 1, true);

                break;

            case 13:

                this.DrawScreenAdjust();

                break;

            case 14:

                this.DrawChallengeList();

                break;

            case 15:

                this.DrawKeyConfig();

                break;

            case 16:

                this.DrawNameEntry();

                break;
        }

        MainGame2.Achievements.DrawPopups(true);
    }

    /// <summary>
    /// Items of one menu below one another (vspace apart), indented by hspace per depth; each at
    /// its pos, rot, scale and alpha blended between moveState and nextState. rot is in degrees:
    /// Z turns the item, X and Y foreshorten it; perspectiveratio is its width to height. Picture
    /// pic (1 to 5, 0 none) is drawn picsize large at picpos from the item.
    /// </summary>
    private void DrawMenuItems(Pipeline.MenuNode menu, int depth)
    {
        Texture2D[] pictures = new Texture2D[] { this.menuTexture1, this.menuTexture2, this.menuTexture3, this.menuTexture4, this.menuTexture5 };

        for (int i = 0; i < menu.menunode.Count; i++)
        {
            Pipeline.MenuNode node = menu.menunode[i];

            float blend = (node.statecnt > 0) ? node.cnt / (float)node.statecnt : 1f;

            if (node.moveState == node.nextState)
            {
                blend = 0f;
            }

            Vector3 position = Vector3.Lerp(node.pos[node.moveState], node.pos[node.nextState], blend);

            Vector3 rotation = Vector3.Lerp(node.rot[node.moveState], node.rot[node.nextState], blend);

            Vector3 scale = Vector3.Lerp(node.scale[node.moveState], node.scale[node.nextState], blend);

            float alpha = MathHelper.Lerp(node.alpha[node.moveState], node.alpha[node.nextState], blend);

            if (alpha <= 0f)
            {
                continue;
            }

            Vector2 at = new Vector2(position.X + depth * this.MainMenu.hspace + this.ZoomOffset * 4f, position.Y + i * this.MainMenu.vspace);

            Color color = this.MainMenu.fontcolor * alpha;

            float angle = MathHelper.ToRadians(rotation.Z);

            Vector2 turn = new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle));

            Vector2 size = new Vector2(scale.X * this.MainMenu.perspectiveratio * (float)Math.Cos(MathHelper.ToRadians(rotation.Y)), scale.Y * (float)Math.Cos(MathHelper.ToRadians(rotation.X)));

            this.Render(0, node.nodeName, at, this.textSize, size, color, 1, false, angle);

            if (node.isValue)
            {
                string value = node.selection ? node.selectionlist[node.value] : node.value.ToString();

                this.Render(0, value, at + turn * node.valuePos, this.textSize, size, color, 1, false, angle);
            }

            if (node.pic > 0 && node.pic <= pictures.Length)
            {
                Vector2 picture = (at + turn * node.picpos.X + new Vector2(-turn.Y, turn.X) * node.picpos.Y) * MainGame2.ScreenScale;

                this.RenderScreenPixels(pictures[node.pic - 1], new Rectangle((int)picture.X, (int)picture.Y, (int)(node.picsize.X * size.X), (int)(node.picsize.Y * size.Y)), pictures[node.pic - 1].Bounds, Color.White * alpha, angle, Vector2.Zero, SpriteEffects.None, 0f);
            }
        }
    }

    private void DrawPanel()
    {
        this.Render(this.PanelTexture, new Rectangle(160, 140, 960, 460), Color.White * 0.85f);
    }

    private void DrawResult()
    {
        this.DrawPanel();

        this.Render(0, MainGame2.Session.TotalScore.ToString(), new Vector2(900f, 240f), this.textSize + 8, this.largeTextScale, this.TextColor, -1, true);

        this.Render(0, MainGame2.LastStageNumber.ToString(), new Vector2(900f, 320f), this.textSize, this.defaultTextScale, this.AccentColor, -1, true);

        this.RenderText(0, this.pauseCursorText, new Vector2(360f, 420 + this.MarkerIndex * 50), this.textSize, this.defaultTextScale, Color.White, 1, false);

        this.Render(0, StringTables.OptionLabels[10], new Vector2(400f, 420f), this.textSize, this.defaultTextScale, (MainGame2.Recorder.Frames > 0) ? this.TextColor : this.DimColor, 1, false);

        this.RenderText(0, this.pauseTitleReturnText, new Vector2(400f, 470f), this.textSize, this.defaultTextScale, this.TextColor, 1, false);
    }

    /// <summary>
    /// The 60 achievements in three columns of 20: points, then the name, bright once unlocked.
    /// </summary>
    private void DrawAchievements()
    {
        this.DrawPanel();

        for (int i = 0; i < 60; i++)
        {
            Color color = MainGame2.GameConfig.saveData.jissekiFlag[i] ? this.AccentColor : this.DimColor;

            Vector2 at = new Vector2(180 + i / 20 * 320, 160 + i % 20 * 21);

            this.Render(0, MainGame2.Achievements.Entries[i].index.ToString(), at, 10, this.tinyTextScale, color, 1, false);

            this.Render(0, MainGame2.Achievements.Entries[i].key ?? string.Empty, at + new Vector2(40f, 0f), 10, this.tinyTextScale, color, 1, false);
        }

        this.Render(0, ((int)(MainGame2.Achievements.GetCompletion() * 100f)).ToString(), new Vector2(1080f, 580f), this.textSize, this.defaultTextScale, this.TextColor, -1, true);
    }

    private void DrawPlayStatus()
    {
        this.DrawPanel();

        int[] values = new int[]
        {
            MainGame2.GameConfig.saveData.playcount_reactor,
            MainGame2.GameConfig.saveData.playtime_reactor,
            MainGame2.GameConfig.saveData.playcount_challenge,
            MainGame2.GameConfig.saveData.playtime_challenge,
            MainGame2.GameConfig.saveData.hidan,
            MainGame2.GameConfig.saveData.launchcnt,
            MainGame2.Achievements.SumUnlockedPoints()
        };

        for (int i = 0; i < values.Length; i++)
        {
            this.Render(0, values[i].ToString(), new Vector2(900f, 200 + i * 50), this.textSize, this.defaultTextScale, this.TextColor, -1, true);
        }
    }

    /// <summary>
    /// The local score list of StageGroup ColumnIndex: rank, score and name.
    /// </summary>
    private void DrawRanking()
    {
        this.Render(this.ArrowTexture, new Vector2(200f, 360f), Color.White);

        this.Render(this.ArrowTexture, new Vector2(1080f, 360f), Color.White);

        List<SELSALOR.Scoredata> scores = MainGame2.GameConfig.saveData.scorelist_local[this.ColumnIndex].score;

        for (int i = 0; i < scores.Count && i < 10; i++)
        {
            float y = 240 + i * 40;

            this.Render(0, (i + 1).ToString(), new Vector2(300f, y), this.textSize, this.defaultTextScale, this.AccentColor, -1, false);

            this.Render(0, scores[i].score.ToString(), new Vector2(700f, y), this.textSize, this.defaultTextScale, this.TextColor, -1, false);

            this.Render(0, scores[i].gamertag ?? string.Empty, new Vector2(740f, y), this.textSize, this.smallTextScale, this.DimColor, 1, false);
        }
    }

    /// <summary>
    /// The developer logo and caption roll up the screen.
    /// </summary>
    private void DrawCredits()
    {
        float y = 720f - this.counterH;

        this.Render(this.developerLogoTexture, new Vector2(640f, y + 128f), new Rectangle(0, 0, 1024, 512), Color.White, 0f, new Vector2(512f, 256f), 0.5f, SpriteEffects.None, 0f);

        this.RenderText(0, this.LogoCaption, new Vector2(640f, y + 300f), 20, this.defaultTextScale, Color.White, 0, true);
    }

    /// <summary>
    /// The window rectangle the adjusted values give, and the four values with the cursor.
    /// </summary>
    private void DrawScreenAdjust()
    {
        MainGame.SaveData data = MainGame2.GameConfig.saveData;

        this.Render(MainGame2.PixelTexture, new Rectangle(0, 0, 1280, 4), this.AccentColor);

        this.Render(MainGame2.PixelTexture, new Rectangle(0, 716, 1280, 4), this.AccentColor);

        this.Render(MainGame2.PixelTexture, new Rectangle(0, 0, 4, 720), this.AccentColor);

        this.Render(MainGame2.PixelTexture, new Rectangle(1276, 0, 4, 720), this.AccentColor);

        float[] values = new float[] { data.windowposx, data.windowposy, data.windowsizex, data.windowsizey };

        for (int i = 0; i < 4; i++)
        {
            this.Render(0, ((int)values[i]).ToString(), new Vector2(760f, 260 + i * 50), this.textSize, this.defaultTextScale, (i == this.RowIndex) ? this.TextColor : this.DimColor, -1, true);
        }

        this.RenderText(0, this.pauseCursorText, new Vector2(520f, 260 + this.RowIndex * 50), this.textSize, this.defaultTextScale, Color.White, 1, false);
    }

    /// <summary>
    /// The game buttons with their pad button numbers, and the cursor.
    /// </summary>
    private void DrawKeyConfig()
    {
        this.DrawPanel();

        for (int i = 0; i < GameScreenComponent.buttonSettingNames.Length; i++)
        {
            Color color = (i == this.RowIndex) ? this.TextColor : this.DimColor;

            float y = 180 + i * 50;

            this.Render(0, GameScreenComponent.buttonSettingNames[i], new Vector2(400f, y), this.textSize, this.defaultTextScale, color, 1, false);

            this.Render(0, GameScreenComponent.ButtonSetting(i).ToString(), new Vector2(1000f, y), this.textSize, this.defaultTextScale, color, -1, true);
        }

        this.RenderText(0, this.pauseCursorText, new Vector2(360f, 180 + this.RowIndex * 50), this.textSize, this.defaultTextScale, Color.White, 1, false);
    }

    /// <summary>
    /// The name places, each over a line; the cursor's place is in the accent colour.
    /// </summary>
    private void DrawNameEntry()
    {
        this.DrawPanel();

        for (int i = 0; i < this.nameEntry.Length; i++)
        {
            Color color = (i == this.nameCursor) ? this.AccentColor : this.DimColor;

            this.Render(0, this.nameEntry[i].ToString(), new Vector2(400 + i * 60, 320f), this.textSize + 8, this.largeTextScale, color, 1, true);

            this.Render(MainGame2.PixelTexture, new Rectangle(400 + i * 60, 400, 40, 4), color);
        }
    }

    private void DrawChallengeList()
    {
        int last = Math.Min(MainGame2.GameConfig.saveData.challengeUnlock, LevelId.CHAL5 - LevelId.CHAL1);

        for (int i = 0; i <= last; i++)
        {
            Color color = MainGame2.GameConfig.saveData.challengeFlag[i] ? this.AccentColor : this.TextColor;

            this.Render(0, (i + 1).ToString(), new Vector2(200f, 200 + i * 60), this.textSize + 8, this.largeTextScale, (i == this.Level) ? color : color * 0.5f, 1, true);
        }

        this.RenderText(0, this.pauseCursorText, new Vector2(160f, 200 + this.Level * 60), this.textSize, this.defaultTextScale, Color.White, 1, false);
    }

    /// <summary>
    /// Challenge Level: its number, best points, play count, and a mark once cleared.
    /// </summary>
    public void DrawChallengeInfo()
    {
        this.Render(MainGame2.PixelTexture, new Rectangle(840, 140, 400, 220), new Color(0f, 0f, 0f, 0.6f));

        this.Render(0, (this.Level + 1).ToString(), new Vector2(870f, 160f), this.textSize + 8, this.largeTextScale, this.TextColor, 1, true);

        this.Render(0, MainGame2.GameConfig.saveData.challengePoint[this.Level].ToString(), new Vector2(1200f, 240f), this.textSize, this.defaultTextScale, this.AccentColor, -1, false);

        this.Render(0, MainGame2.GameConfig.saveData.challengeCount[this.Level].ToString(), new Vector2(1200f, 290f), this.textSize, this.defaultTextScale, this.DimColor, -1, false);

        if (MainGame2.GameConfig.saveData.challengeFlag[this.Level])
        {
            this.RenderText(0, this.pauseCursorText, new Vector2(1180f, 165f), this.textSize, this.defaultTextScale, this.AccentColor, 1, false);
        }
    }

    /// <summary>
    /// Phase, menu mode, tick counters and stage in a batch of its own (Draw has ended its batch).
    /// </summary>
    public void DrawDebugInfo()
    {
        MainGame2.SpriteBatch.Begin();

        string[] lines = new string[]
        {
            MainGame2.CurrentPhase.ToString(),
            MainGame2.MenuMode.ToString(),
            MainGame2.PhaseTicks.ToString(),
            MainGame2.FrameTicks.ToString(),
            MainGame2.StageTicks.ToString(),
            MainGame2.CurrentStage.ToString(),
            MainGame2.ArenaSelection.ToString(),
            MainGame2.TraceStep.ToString()
        };

        for (int i = 0; i < lines.Length; i++)
        {
            MainGame2.SpriteBatch.DrawString(MainGame2.FontSmall, lines[i], new Vector2(20f, 60 + i * 18) * MainGame2.ScreenScale, Color.White, 0f, Vector2.Zero, MainGame2.ScreenScale, SpriteEffects.None, 0f);
        }

        MainGame2.SpriteBatch.End();
    }

    /// <summary>
    /// Frames drawn in the last second: counterA counts them, counterB holds the last result and
    /// counterC the tick count the second started at.
    /// </summary>
    public void DrawFps()
    {
        this.counterA++;

        if (Environment.TickCount - this.counterC >= 1000)
        {
            this.counterB = this.counterA;

            this.counterA = 0;

            this.counterC = Environment.TickCount;
        }

        MainGame2.SpriteBatch.Begin();

        MainGame2.SpriteBatch.DrawString(MainGame2.FontSmall, this.counterB.ToString(), new Vector2(1220f, 10f) * MainGame2.ScreenScale, Color.White, 0f, Vector2.Zero, MainGame2.ScreenScale, SpriteEffects.None, 0f);

        MainGame2.SpriteBatch.End();
    }

    #endregion

    #region RENDER

    /// <summary>
    /// The Render overloads take 1280x720 coordinates and scale positions and sizes by
    /// ScreenScale. They draw into the current SpriteBatch.
    /// </summary>
    public void Render(Texture2D texture, Vector2 position, Color color)
    {
        MainGame2.SpriteBatch.Draw(texture, position * MainGame2.ScreenScale, null, color, 0f, Vector2.Zero, MainGame2.ScreenScale, SpriteEffects.None, 0f);
    }

    public void Render(Texture2D texture, Rectangle rectangle, Color color)
    {
        MainGame2.SpriteBatch.Draw(texture, new Rectangle((int)(rectangle.X * MainGame2.ScreenScale), (int)(rectangle.Y * MainGame2.ScreenScale), (int)(rectangle.Width * MainGame2.ScreenScale), (int)(rectangle.Height * MainGame2.ScreenScale)), color);
    }

    public void Render(Texture2D texture, Vector2 position, Rectangle source, Color color, float rotation, Vector2 origin, float scale, SpriteEffects effects, float depth)
    {
        MainGame2.SpriteBatch.Draw(texture, position * MainGame2.ScreenScale, source, color, rotation, origin, scale * MainGame2.ScreenScale, effects, depth);
    }

    /// <summary>
    /// Challenge start banner index (MessageSprites 0 to 2), centred at 640 + offset on its own
    /// row.
    /// </summary>
    public void Render(int index, float offset)
    {
        Rectangle source = MainGame2.MessageSprites.SourceRectangle(index);

        this.Render(MainGame2.MessageSprites.Texture, new Vector2(640f + offset, 240f + index * 120f), source, Color.White, 0f, new Vector2(source.Width * 0.5f, source.Height * 0.5f), 1f, SpriteEffects.None, 1f);
    }

    public void Render(int font, string text, Vector2 position, int size, Vector2 scale, Color color, int align, bool shadow, float rotation = 0f)
    {
        this.RenderText(font, text.ToCharArray(), position, size, scale, color, align, shadow, rotation);
    }

    /// <summary>
    /// Draws text one character every size units: align 1 starts it at position, -1 ends it
    /// there, 0 centres it. scale sizes the glyphs; shadow adds a black copy 2 units down-right.
    /// rotation (radians) turns the line about position.
    /// </summary>
    public void RenderText(int font, char[] text, Vector2 position, int size, Vector2 scale, Color color, int align, bool shadow, float rotation = 0f)
    {
        SpriteFont spriteFont = (font == 0) ? MainGame2.FontSmall : MainGame2.FontMedium;

        Vector2 direction = new Vector2((float)Math.Cos(rotation), (float)Math.Sin(rotation));

        float x = 0f;

        if (align < 0)
        {
            x -= text.Length * size;
        }
        else if (align == 0)
        {
            x -= text.Length * size * 0.5f;
        }

        Color shadowColor = Color.Black * (color.A / 255f);

        for (int i = 0; i < text.Length; i++)
        {
            string glyph = new string(text[i], 1);

            Vector2 at = position + direction * (x + i * size);

            if (shadow)
            {
                MainGame2.SpriteBatch.DrawString(spriteFont, glyph, (at + new Vector2(2f, 2f)) * MainGame2.ScreenScale, shadowColor, rotation, Vector2.Zero, scale * MainGame2.ScreenScale, SpriteEffects.None, 0f);
            }

            MainGame2.SpriteBatch.DrawString(spriteFont, glyph, at * MainGame2.ScreenScale, color, rotation, Vector2.Zero, scale * MainGame2.ScreenScale, SpriteEffects.None, 0f);
        }
    }

    /// <summary>
    /// Same as the 1280x720 Render overload.
    /// </summary>
    public void RenderScaled(Texture2D texture, Vector2 position, Rectangle source, Color color, float rotation, Vector2 origin, float scale, SpriteEffects effects, float depth)
    {
        this.Render(texture, position, source, color, rotation, origin, scale, effects, depth);
    }

    /// <summary>
    /// For positions already in screen pixels (projected points): only the scale follows
    /// ScreenScale.
    /// </summary>
    public void RenderScreenPixels(Texture2D texture, Vector2 position, Rectangle source, Color color, float rotation, Vector2 origin, float scale, SpriteEffects effects, float depth)
    {
        MainGame2.SpriteBatch.Draw(texture, position, source, color, rotation, origin, scale * MainGame2.ScreenScale, effects, depth);
    }

    /// <summary>
    /// Destination at a screen-pixel point; its width and height follow ScreenScale.
    /// </summary>
    public void RenderScreenPixels(Texture2D texture, Rectangle destination, Rectangle source, Color color, float rotation, Vector2 origin, SpriteEffects effects, float depth)
    {
        MainGame2.SpriteBatch.Draw(texture, new Rectangle(destination.X, destination.Y, (int)(destination.Width * MainGame2.ScreenScale), (int)(destination.Height * MainGame2.ScreenScale)), source, color, rotation, origin, effects, depth);
    }

    #endregion

    #region FRAME HOOKS

    /// <summary>
    /// Debug overlay frames (MainGame2.DebugInfoOverlay) switch the debug text on.
    /// </summary>
    public void EnableDebugInfo()
    {
        MainGame2.ShowDebugInfo = true;
    }

    /// <summary>
    /// Debug overlay frames (MainGame2.DebugInfoOverlay) switch the frame rate display on.
    /// </summary>
    public void EnableFps()
    {
        MainGame2.ShowFps = true;
    }

    /// <summary>
    /// Before the scene is drawn: shifts the streak trail (StreakScales) by one and feeds it AlphaStep, which
    /// dies away by fadeStep / 3 per frame.
    /// </summary>
    public void ShiftStreakTrail()
    {
        for (int i = 29; i > 0; i--)
        {
            this.AlphaValues[i] = this.AlphaValues[i - 1];
        }

        this.AlphaValues[0] = this.AlphaStep;

        this.AlphaStep = Math.Max(0f, this.AlphaStep - this.fadeStep * this.thirdStep);
    }

    /// <summary>
    /// Before the scene is drawn: turns the glow behind the title logo.
    /// </summary>
    public void TurnLogoGlow()
    {
        this.angleA += MathHelper.ToRadians(0.5f);

        if (this.angleA > MathHelper.TwoPi)
        {
            this.angleA -= MathHelper.TwoPi;
        }
    }

    /// <summary>
    /// Starts a pad vibration for a hit of the given level (3 to 6): level * 10 frames at a
    /// strength scaled by config.VIBRATION. UpdateOverlay stops it.
    /// </summary>
    public void VibrateForHit(int level)
    {
        float strength = MathHelper.Clamp(level * 0.15f * MainGame2.GameConfig.config.VIBRATION, 0f, 1f);

        Microsoft.Xna.Framework.Input.GamePad.SetVibration(PlayerIndex.One, strength, strength);

        this.ShakeCounter = level * 10;

        this.vibrating = true;

        this.AlphaStep = level * 0.1f;
    }

    /// <summary>
    /// In-game HUD, drawn after SceneRenderer's batches: the damage flash, the score (with the
    /// time-attack splits), the gauge-full notice and the achievement popups.
    /// </summary>
    public void DrawHud()
    {
        MainGame2.SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);

        if (this.DamageFlashFrames > 0)
        {
            this.Render(MainGame2.PixelTexture, new Rectangle(0, 0, 1280, 720), new Color(1f, 0f, 0f) * (this.DamageFlashFrames * 0.004f));
        }

        this.Render(0, MainGame2.Session.TotalScore.ToString(), new Vector2(1240f, 20f) + this.ShakeVector, this.textSizeB, this.defaultTextScale, this.TextColor, -1, true);

        if (MainGame2.Session.IsTimeAttack && MainGame2.StageTicks > 100)
        {
            this.RenderText(0, this.scorePartChars1, new Vector2(1240f, 70f) + this.ShakeVector, 16, this.smallTextScale, this.DimColor, -1, true);

            this.RenderText(0, this.scorePartChars2, new Vector2(1240f, 95f) + this.ShakeVector, 16, this.smallTextScale, this.DimColor, -1, true);

            this.RenderText(0, this.scorePartChars3, new Vector2(1240f, 120f) + this.ShakeVector, 16, this.smallTextScale, this.DimColor, -1, true);

            this.RenderText(0, this.scorePartChars4, new Vector2(1240f, 145f) + this.ShakeVector, 16, this.smallTextScale, this.DimColor, -1, true);

            this.RenderText(0, this.totalScoreChars, new Vector2(1240f, 175f) + this.ShakeVector, 18, this.smallTextScale, this.AccentColor, -1, true);
        }

        // The gauge-full notice blinks (15 of every 20 frames) while GaugeFullFrames runs.
        if (this.GaugeFullFrames > 0 && this.GaugeFullFrames % 20 > 4)
        {
            this.Render(this.GlowTexture, new Vector2(640f, 80f), this.GlowTexture.Bounds, this.AccentColor, 0f, new Vector2(this.GlowTexture.Width * 0.5f, this.GlowTexture.Height * 0.5f), 2f, SpriteEffects.None, 0f);
        }

        MainGame2.Achievements.DrawPopups(true);

        MainGame2.SpriteBatch.End();
    }

    #endregion

    /// <summary>
    /// Leaves a sub-screen for the top of the title menu.
    /// </summary>
    private void ReturnToTopMenu()
    {
        MainGame2.OpenMenu(-1);

        this.ResetMenu();

        MainGame2.Audio.PlaySelect();
    }
}
