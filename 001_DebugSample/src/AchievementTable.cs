/*
 * Tracks achievements: a table of entries whose thresholds are compared against per-achievement
 * counters in the save data, 25 progress flags, and 20 on-screen unlock popup slots. Counting
 * methods bump a counter in saveData.jisseki and call CheckUnlock, which calls Unlock once the
 * counter reaches the entry's timestamp value. Unlock marks saveData.jissekiFlag and claims a free
 * popup slot, which DrawPopups then renders and counts down. The progress flags can be packed into
 * counter 56 as a base-2 number and read back, and setting all of them unlocks achievement 56.
 * Initialize must run before any other method, since every array is created there.
 */
using System;
using Microsoft.Xna.Framework.Graphics;

public struct AchievementTable
{
	/// <summary>
	/// Allocates every array and fills the entry table; calling it again discards all popups and
	/// progress flags.
	/// </summary>
	public void Initialize()
	{
		this.Popups = new ProgressRecord[20];
		this.TextBuffers = new char[100][];
		this.popupDuration = 300;
		this.ProgressFlags = new bool[25];
		// Each popup slot is defaulted and then Reset; Unlock later treats a slot as free only
		// while its attempts is 0.
		for (int i = 0; i < 20; i++)
		{
			this.Popups[i] = default(ProgressRecord);
		}
		for (int j = 0; j < 20; j++)
		{
			this.Popups[j].Reset();
		}
		for (int k = 0; k < 25; k++)
		{
			this.ProgressFlags[k] = false;
		}
		// Slots 0 to 59 are filled below, not in index order; slots 60 to 99 keep the array's
		// default value, though SumUnlockedPoints and UnlockAllAndSum walk all 100.
		this.Entries = new LogEntry[100];
		this.Entries[0] = new LogEntry(StringResolver.DecodeString(1182639564), 0UL, 10, StringResolver.DecodeString(1182639625), 0);
		this.Entries[1] = new LogEntry(StringResolver.DecodeString(1182639646), 216000UL, 10, StringResolver.DecodeString(1182639675), 0);
		this.Entries[2] = new LogEntry(StringResolver.DecodeString(1182639712), 648000UL, 20, StringResolver.DecodeString(1182639729), 1);
		this.Entries[3] = new LogEntry(StringResolver.DecodeString(1182639766), 1080000UL, 30, StringResolver.DecodeString(1182639783), 999);
		this.Entries[4] = new LogEntry(StringResolver.DecodeString(1182639820), 2160000UL, 50, StringResolver.DecodeString(1182639837), 999);
		this.Entries[7] = new LogEntry(StringResolver.DecodeString(1182639876), 10000UL, 10, StringResolver.DecodeString(1182639895), 0);
		this.Entries[8] = new LogEntry(StringResolver.DecodeString(1182639920), 30000UL, 20, StringResolver.DecodeString(1182639943), 999);
		this.Entries[9] = new LogEntry(StringResolver.DecodeString(1182639968), 50000UL, 30, StringResolver.DecodeString(1182639987), 999);
		this.Entries[10] = new LogEntry(StringResolver.DecodeString(1182640012), 10000UL, 10, StringResolver.DecodeString(1182640035), 0);
		this.Entries[11] = new LogEntry(StringResolver.DecodeString(1182640068), 30000UL, 20, StringResolver.DecodeString(1182640087), 999);
		this.Entries[12] = new LogEntry(StringResolver.DecodeString(1182640120), 50000UL, 30, StringResolver.DecodeString(1182638091), 999);
		this.Entries[13] = new LogEntry(StringResolver.DecodeString(1182638124), 100000UL, 10, StringResolver.DecodeString(1182638143), 0);
		this.Entries[14] = new LogEntry(StringResolver.DecodeString(1182638180), 200000UL, 20, StringResolver.DecodeString(1182638199), 999);
		this.Entries[15] = new LogEntry(StringResolver.DecodeString(1182638236), 300000UL, 30, StringResolver.DecodeString(1182638267), 999);
		this.Entries[16] = new LogEntry(StringResolver.DecodeString(1182638304), 100000UL, 10, StringResolver.DecodeString(1182638317), 0);
		this.Entries[17] = new LogEntry(StringResolver.DecodeString(1182638358), 300000UL, 20, StringResolver.DecodeString(1182638371), 999);
		this.Entries[18] = new LogEntry(StringResolver.DecodeString(1182638412), 500000UL, 30, StringResolver.DecodeString(1182638439), 999);
		this.Entries[5] = new LogEntry(StringResolver.DecodeString(1182638480), 500UL, 10, StringResolver.DecodeString(1182638499), 0);
		this.Entries[6] = new LogEntry(StringResolver.DecodeString(1182638534), 1000UL, 20, StringResolver.DecodeString(1182638557), 0);
		this.Entries[19] = new LogEntry(StringResolver.DecodeString(1182638594), 0UL, 10, StringResolver.DecodeString(1182638617), 999);
		this.Entries[20] = new LogEntry(StringResolver.DecodeString(1182638660), 0UL, 30, StringResolver.DecodeString(1182638689), 0);
		this.Entries[21] = new LogEntry(StringResolver.DecodeString(1182638732), 0UL, 50, StringResolver.DecodeString(1182638753), 999);
		this.Entries[22] = new LogEntry(StringResolver.DecodeString(1182638796), 0UL, 100, StringResolver.DecodeString(1182638811), 999);
		this.Entries[23] = new LogEntry(StringResolver.DecodeString(1182638850), 5000000000UL, 10, StringResolver.DecodeString(1182638873), 999);
		this.Entries[24] = new LogEntry(StringResolver.DecodeString(1182638912), 10000000000UL, 20, StringResolver.DecodeString(1182638935), 999);
		this.Entries[25] = new LogEntry(StringResolver.DecodeString(1182638976), 20000000000UL, 30, StringResolver.DecodeString(1182638999), 999);
		this.Entries[26] = new LogEntry(StringResolver.DecodeString(1182639040), 0UL, 30, StringResolver.DecodeString(1182639061), 999);
		this.Entries[27] = new LogEntry(StringResolver.DecodeString(1182645260), 500000000UL, 10, StringResolver.DecodeString(1182645283), 999);
		this.Entries[28] = new LogEntry(StringResolver.DecodeString(1182645314), 1500000000UL, 20, StringResolver.DecodeString(1182645337), 999);
		this.Entries[29] = new LogEntry(StringResolver.DecodeString(1182645370), 3000000000UL, 30, StringResolver.DecodeString(1182645393), 999);
		this.Entries[30] = new LogEntry(StringResolver.DecodeString(1182645426), 0UL, 30, StringResolver.DecodeString(1182645449), 999);
		this.Entries[31] = new LogEntry(StringResolver.DecodeString(1182645504), 500000000UL, 10, StringResolver.DecodeString(1182645527), 999);
		this.Entries[32] = new LogEntry(StringResolver.DecodeString(1182645558), 1500000000UL, 20, StringResolver.DecodeString(1182645581), 999);
		this.Entries[33] = new LogEntry(StringResolver.DecodeString(1182645614), 3000000000UL, 30, StringResolver.DecodeString(1182645637), 999);
		this.Entries[34] = new LogEntry(StringResolver.DecodeString(1182645670), 0UL, 30, StringResolver.DecodeString(1182645697), 999);
		this.Entries[35] = new LogEntry(StringResolver.DecodeString(1182645752), 500000000UL, 10, StringResolver.DecodeString(1182645775), 999);
		this.Entries[36] = new LogEntry(StringResolver.DecodeString(1182645806), 1500000000UL, 20, StringResolver.DecodeString(1182645829), 999);
		this.Entries[37] = new LogEntry(StringResolver.DecodeString(1182645862), 3000000000UL, 30, StringResolver.DecodeString(1182645885), 999);
		this.Entries[38] = new LogEntry(StringResolver.DecodeString(1182645918), 10UL, 10, StringResolver.DecodeString(1182645945), 0);
		this.Entries[39] = new LogEntry(StringResolver.DecodeString(1182645980), 20UL, 10, string.Empty, 999);
		this.Entries[40] = new LogEntry(StringResolver.DecodeString(1182646007), 30UL, 10, string.Empty, 999);
		this.Entries[41] = new LogEntry(StringResolver.DecodeString(1182646030), 40UL, 10, string.Empty, 999);
		this.Entries[42] = new LogEntry(StringResolver.DecodeString(1182646057), 50UL, 10, string.Empty, 999);
		this.Entries[43] = new LogEntry(StringResolver.DecodeString(1182646076), 999UL, 10, StringResolver.DecodeString(1182646093), 0);
		this.Entries[44] = new LogEntry(StringResolver.DecodeString(1182646136), 10000UL, 30, string.Empty, 999);
		this.Entries[45] = new LogEntry(StringResolver.DecodeString(1182646155), 20000UL, 50, string.Empty, 999);
		this.Entries[46] = new LogEntry(StringResolver.DecodeString(1182646170), 30000UL, 70, string.Empty, 999);
		this.Entries[47] = new LogEntry(StringResolver.DecodeString(1182646193), 10UL, 30, StringResolver.DecodeString(1182646214), 999);
		this.Entries[48] = new LogEntry(StringResolver.DecodeString(1182646247), 10UL, 30, StringResolver.DecodeString(1182646260), 3);
		this.Entries[49] = new LogEntry(StringResolver.DecodeString(1182644249), 10UL, 30, StringResolver.DecodeString(1182644262), 999);
		this.Entries[50] = new LogEntry(StringResolver.DecodeString(1182644299), 10UL, 30, string.Empty, 999);
		this.Entries[51] = new LogEntry(StringResolver.DecodeString(1182644312), 10UL, 50, string.Empty, 999);
		this.Entries[52] = new LogEntry(StringResolver.DecodeString(1182644329), 10UL, 10, StringResolver.DecodeString(1182644342), 1);
		this.Entries[53] = new LogEntry(StringResolver.DecodeString(1182644375), 20UL, 20, StringResolver.DecodeString(1182644392), 999);
		this.Entries[54] = new LogEntry(StringResolver.DecodeString(1182644425), 30UL, 50, StringResolver.DecodeString(1182644444), 999);
		this.Entries[55] = new LogEntry(StringResolver.DecodeString(1182644477), 1UL, 10, StringResolver.DecodeString(1182644488), 999);
		this.Entries[56] = new LogEntry(StringResolver.DecodeString(1182644515), 25UL, 50, StringResolver.DecodeString(1182644532), 999);
		this.Entries[57] = new LogEntry(StringResolver.DecodeString(1182644561), 500UL, 30, StringResolver.DecodeString(1182644578), 999);
		this.Entries[58] = new LogEntry(StringResolver.DecodeString(1182644611), 30UL, 20, StringResolver.DecodeString(1182644644), 999);
		this.Entries[59] = new LogEntry(StringResolver.DecodeString(1182644687), 100UL, 20, StringResolver.DecodeString(1182644706), 5);
	}

	public void OnIdle()
	{
	}

	public void CountRetry()
	{
		// When achievements are disabled the counter is not incremented either, so retries made
		// then are never counted.
		if (MainGame2.AchievementsDisabled)
		{
			return;
		}
		// Counter 57 grows by one per call; for example, if Entries[57].timestamp is 500, the
		// 500th call is the first that passes CheckUnlock.
		MainGame2.GameConfig.saveData.jisseki[57] += 1UL;
		this.CheckUnlock(57);
	}

	public void CountContinue()
	{
		if (MainGame2.AchievementsDisabled)
		{
			return;
		}
		MainGame2.GameConfig.saveData.jisseki[58] += 1UL;
		this.CheckUnlock(58);
	}

	public void CountGiveUp()
	{
		if (MainGame2.AchievementsDisabled)
		{
			return;
		}
		MainGame2.GameConfig.saveData.jisseki[59] += 1UL;
		this.CheckUnlock(59);
	}

	public void SyncEagletCount()
	{
		if (MainGame2.AchievementsDisabled)
		{
			return;
		}
		// Recounts from scratch and overwrites counter 52 instead of adding to it, so repeated
		// calls never double-count; with 7 of the 30 eagletFlag entries set it stores 7.
		int eagletCount = 0;
		for (int i = 0; i < 30; i++)
		{
			if (MainGame2.GameConfig.saveData.eagletFlag[i])
			{
				eagletCount++;
			}
		}
		MainGame2.GameConfig.saveData.jisseki[52] = (ulong)((long)eagletCount);
		this.CheckUnlock(52);
	}

	public void CheckBossClear()
	{
		if (MainGame2.AchievementsDisabled)
		{
			return;
		}
		// Only the four boss stages are handled; any other stage passes through every branch and
		// does nothing. Each branch returns early if its achievement is already unlocked, so this
		// method unlocks each boss achievement at most once.
		LevelId stage = MainGame2.CurrentStage;
		if (stage == LevelId.BOSS1)
		{
			if (MainGame2.GameConfig.saveData.jissekiFlag[48])
			{
				return;
			}
			// BOSS1 needs BossPhase to equal 5 exactly, while the other bosses accept any phase at
			// or above their own threshold.
			if (MainGame2.PlayState.BossPhase != 5)
			{
				return;
			}
			this.Unlock(48);
		}
		else if (stage != LevelId.BOSS2)
		{
			if (stage != LevelId.BOSS3)
			{
				if (stage == LevelId.BOSS4)
				{
					if (MainGame2.GameConfig.saveData.jissekiFlag[51])
					{
						return;
					}
					if (MainGame2.PlayState.BossPhase < 6)
					{
						return;
					}
					this.Unlock(51);
				}
			}
			else
			{
				if (MainGame2.GameConfig.saveData.jissekiFlag[50])
				{
					return;
				}
				if (MainGame2.PlayState.BossPhase < 25)
				{
					return;
				}
				this.Unlock(50);
			}
		}
		else
		{
			if (MainGame2.GameConfig.saveData.jissekiFlag[49])
			{
				return;
			}
			if (MainGame2.PlayState.BossPhase < 26)
			{
				return;
			}
			this.Unlock(49);
		}
	}

	/// <summary>
	/// Builds a 25-character string, one character per progress flag with flag 0 first as the most
	/// significant digit, and parses it in base 2 into counter 56.
	/// </summary>
	public void PackFlagsToCounter()
	{
		this.FlagBits = string.Empty;
		for (int i = 0; i < 25; i++)
		{
			// Position 0 always gets the same string as a set flag, so the leading digit is fixed
			// and the number, printed back in base 2 by UnpackFlagsFromCounter, keeps all 25
			// digits.
			if (i == 0)
			{
				this.FlagBits += StringResolver.DecodeString(1182601101);
			}
			else if (this.ProgressFlags[i])
			{
				this.FlagBits += StringResolver.DecodeString(1182601101);
			}
			else
			{
				this.FlagBits += StringResolver.DecodeString(1182625044);
			}
		}
		// Without StringResolver's string table the bits are not binary digits, and the counter keeps its value.
		if (this.FlagBits.Length == 25)
		{
			MainGame2.GameConfig.saveData.jisseki[56] = (ulong)Convert.ToInt32(this.FlagBits, 2);
		}
	}

	public void UnpackFlagsFromCounter()
	{
		// Convert.ToString drops leading zeros, so a counter that was never packed (0, for
		// example, prints as a single digit) comes out shorter than 25 and is replaced by the
		// default string below.
		this.FlagBits = Convert.ToString((int)MainGame2.GameConfig.saveData.jisseki[56], 2);
		if (this.FlagBits.Length < 25)
		{
			this.FlagBits = StringResolver.DecodeString(1182644741);
			// Without StringResolver's string table the default is not a flag string, and the flags stay clear.
			if (this.FlagBits.Length < 25)
			{
				return;
			}
		}
		// Only the first 25 characters are read; a character that parses to 1 sets its flag and
		// any other digit clears it, while a non-digit makes int.Parse throw.
		for (int i = 0; i < 25; i++)
		{
			int bit = int.Parse(this.FlagBits.Substring(i, 1));
			if (bit == 1)
			{
				this.ProgressFlags[i] = true;
			}
			else
			{
				this.ProgressFlags[i] = false;
			}
		}
	}

	public void SetProgressFlag(ProgressFlag flag)
	{
		// Marks one progress flag and checks the two flag-based achievements; in debug mode the
		// flags are also packed into counter 56 straight away.
		MainGame2.TraceStep = 62;
		if (MainGame2.AchievementsDisabled)
		{
			return;
		}
		this.ProgressFlags[(int)flag] = true;
		if (MainGame2.DebugMode)
		{
			this.PackFlagsToCounter();
		}
		if (!MainGame2.GameConfig.saveData.jissekiFlag[55])
		{
			// Setting any one of flags 2, 6 or 18 is enough for achievement 55.
			switch ((int)flag)
			{
			case 2:
			case 6:
			case 18:
				this.Unlock(55);
				break;
			}
		}
		if (!MainGame2.GameConfig.saveData.jissekiFlag[56])
		{
			// Achievement 56 needs every one of the 25 flags, flag 0 included.
			int setCount = 0;
			for (int i = 0; i < 25; i++)
			{
				if (this.ProgressFlags[i])
				{
					setCount++;
				}
			}
			if (setCount == 25)
			{
				this.Unlock(56);
			}
		}
	}

	/// <summary>
	/// Returns the fraction of progress flags set, so 10 of 25 gives 0.4; once achievement 56 is
	/// unlocked it reports 1 whatever the flags say.
	/// </summary>
	public float GetCompletion()
	{
		if (MainGame2.GameConfig.saveData.jissekiFlag[56])
		{
			return 1f;
		}
		int setCount = 0;
		for (int i = 0; i < 25; i++)
		{
			if (this.ProgressFlags[i])
			{
				setCount++;
			}
		}
		return setCount / 25f;
	}

	/// <summary>
	/// Takes the first slot whose attempts is 0 and starts its countdown at popupDuration;
	/// successes holds the id that DrawPopups shows as digits, and rank is the slot's extra
	/// vertical offset, set to 0.
	/// </summary>
	public void Unlock(int id)
	{
		MainGame2.TraceStep = 63;
		int i = 0;
		while (this.Popups[i].attempts != 0)
		{
			i++;
			// With all 20 slots busy it returns before setting jissekiFlag, so the achievement
			// stays locked and a later CheckUnlock call can unlock it once a slot is free.
			if (i == 20)
			{
				return;
			}
		}
		this.Popups[i].attempts = this.popupDuration;
		this.Popups[i].successes = id;
		this.Popups[i].rank = 0;
		MainGame2.GameConfig.saveData.jissekiFlag[id] = true;
		// The label joins the entry's index, the same value SumUnlockedPoints adds up, with the
		// entry's key text.
		this.Popups[i].label = StringResolver.DecodeString(1182644773) + MainGame2.Achievements.Entries[id].index.ToString() + StringResolver.DecodeString(1182625526) + MainGame2.Achievements.Entries[id].key;
	}

	public void CheckUnlock(int id)
	{
		// The flag test stops an unlocked id from getting a second popup; an entry whose timestamp
		// is 0 unlocks on its first check.
		if (!MainGame2.GameConfig.saveData.jissekiFlag[id] && MainGame2.GameConfig.saveData.jisseki[id] >= this.Entries[id].timestamp)
		{
			this.Unlock(id);
		}
	}

	public void CheckProgress()
	{
		MainGame2.TraceStep = 64;
		// Skipped during LAUNCH. Repeated calls never re-unlock anything, since each check tests
		// the id's flag first.
		if (MainGame2.CurrentPhase != GameScene.LAUNCH)
		{
			int achievementId = 0;
			// Achievement 0 needs the title screen with TitleCursor at -1.
			if (!MainGame2.GameConfig.saveData.jissekiFlag[0] && MainGame2.CurrentPhase == GameScene.TITLE && MainGame2.TitleCursor == -1)
			{
				this.Unlock(0);
			}
			achievementId = 1;
			this.CheckUnlock(achievementId);
			achievementId = 2;
			this.CheckUnlock(achievementId);
			// Counter 7 keeps the best MaxChain seen and only ever rises here; the unlock test
			// below compares the live MaxChain against the threshold cast to int, not the stored
			// best.
			if (MainGame2.GameConfig.saveData.jisseki[7] < (ulong)((long)MainGame2.PlayState.MaxChain))
			{
				MainGame2.GameConfig.saveData.jisseki[7] = (ulong)((long)MainGame2.PlayState.MaxChain);
			}
			achievementId = 7;
			if (!MainGame2.GameConfig.saveData.jissekiFlag[achievementId] && MainGame2.PlayState.MaxChain >= (int)this.Entries[achievementId].timestamp)
			{
				this.Unlock(achievementId);
			}
			achievementId = 16;
			this.CheckUnlock(achievementId);
			achievementId = 13;
			this.CheckUnlock(achievementId);
			achievementId = 10;
			this.CheckUnlock(achievementId);
			achievementId = 5;
			this.CheckUnlock(achievementId);
			achievementId = 6;
			this.CheckUnlock(achievementId);
			// Achievement 20 needs the REACTOR group, ClearedCount exactly 190 and the menu at
			// STAGE2, all at the same moment.
			if (MainGame2.ArenaSelection == StageGroup.REACTOR && MainGame2.PlayState.ClearedCount == 190)
			{
				achievementId = 20;
				if (!MainGame2.GameConfig.saveData.jissekiFlag[achievementId] && MainGame2.CurrentMenu == MainStage.STAGE2)
				{
					this.Unlock(achievementId);
				}
			}
			// Counter 38 is checked only while in CHALLENGE.
			if (MainGame2.ArenaSelection == StageGroup.CHALLENGE)
			{
				achievementId = 38;
				this.CheckUnlock(achievementId);
			}
		}
	}

	/// <summary>
	/// Counts every active popup down by one and stops at 0. DrawPopups also counts down when
	/// advancing, so a frame that runs both takes two off a popup's time.
	/// </summary>
	public void TickPopups()
	{
		for (int i = 0; i < 20; i++)
		{
			if (this.Popups[i].attempts > 0)
			{
				this.Popups[i].attempts--;
			}
		}
	}

	/// <summary>
	/// Adds up the index of every unlocked entry across all 100 slots.
	/// </summary>
	public int SumUnlockedPoints()
	{
		int totalPoints = 0;
		for (int i = 0; i < 100; i++)
		{
			if (MainGame2.GameConfig.saveData.jissekiFlag[i])
			{
				totalPoints += this.Entries[i].index;
			}
		}
		return totalPoints;
	}

	/// <summary>
	/// Marks all 100 achievements unlocked without popups or counter changes, and returns the sum
	/// of every entry's index.
	/// </summary>
	public int UnlockAllAndSum()
	{
		int totalPoints = 0;
		for (int i = 0; i < 100; i++)
		{
			totalPoints += this.Entries[i].index;
			MainGame2.GameConfig.saveData.jissekiFlag[i] = true;
		}
		return totalPoints;
	}

	/// <summary>
	/// Popups stack upward in slot order: each one drawn moves the next 90 units higher, and in
	/// CHALLENGE the first starts 70 higher.
	/// </summary>
	public void DrawPopups(bool advance)
	{
		MainGame2.TraceStep = 65;
		int offsetY = 0;
		if (MainGame2.ArenaSelection == StageGroup.CHALLENGE)
		{
			offsetY -= 70;
		}
		for (int i = 0; i < 20; i++)
		{
			if (this.Popups[i].attempts > 0)
			{
				// The sound plays when the countdown reads 298, which is the third advancing call
				// if only this method counts down from 300. A pause at that value holds the
				// countdown there, so the sound plays once the pause ends.
				if (advance && this.Popups[i].attempts == 298 && !MainGame2.IsPaused)
				{
					MainGame2.Audio.PlayUnlock();
				}
				if (!MainGame2.IsPaused && advance)
				{
					this.Popups[i].attempts--;
				}
				// Two copies of the badge are drawn, the second rotating with FrameCount and
				// slightly larger, both pulsing in colour and scale.
				MainGame2.Sprites.Draw(MainGame2.BadgeSheet.Texture, new Microsoft.Xna.Framework.Vector2(416f, 630 + offsetY + this.Popups[i].rank), MainGame2.BadgeSheet.SourceRectangle(0), MainGame2.PulseColor(MainGame2.FrameCount * 10), 0f, new Microsoft.Xna.Framework.Vector2(64f, 64f), 0.7f + MainGame2.PulseWave(MainGame2.FrameCount * 10) * 0.04f, SpriteEffects.None, 1f);
				MainGame2.Sprites.Draw(MainGame2.BadgeSheet.Texture, new Microsoft.Xna.Framework.Vector2(416f, 630 + offsetY + this.Popups[i].rank), MainGame2.BadgeSheet.SourceRectangle(0), MainGame2.PulseColor(MainGame2.FrameCount * 10), Microsoft.Xna.Framework.MathHelper.ToRadians(MainGame2.FrameCount * 2), new Microsoft.Xna.Framework.Vector2(64f, 64f), 0.8f + MainGame2.PulseWave(MainGame2.FrameCount * 10) * 0.04f, SpriteEffects.None, 1f);
				MainGame2.SpriteBatch.DrawString(MainGame2.FontTitle, this.Popups[i].label, new Microsoft.Xna.Framework.Vector2(460f, 580 + offsetY + this.Popups[i].rank) * MainGame2.ScreenScale, MainGame2.PulseColor(MainGame2.FrameCount * 10), 0f, Microsoft.Xna.Framework.Vector2.Zero, 0.66f * MainGame2.ScreenScale, SpriteEffects.None, 0f);
				// The two digit sprites show id + 1 as tens and units; for id 57 that is 58, drawn
				// as 5 then 8.
				MainGame2.Sprites.Draw(MainGame2.DigitSheet.Texture, new Microsoft.Xna.Framework.Vector2(400f, 630 + offsetY + this.Popups[i].rank), MainGame2.DigitSheet.SourceRectangle((this.Popups[i].successes + 1) / 10), MainGame2.PulseColor(MainGame2.FrameCount * 10), 0f, new Microsoft.Xna.Framework.Vector2(32f, 32f), 0.75f, SpriteEffects.None, 1f);
				MainGame2.Sprites.Draw(MainGame2.DigitSheet.Texture, new Microsoft.Xna.Framework.Vector2(432f, 630 + offsetY + this.Popups[i].rank), MainGame2.DigitSheet.SourceRectangle((this.Popups[i].successes + 1) % 10), MainGame2.PulseColor(MainGame2.FrameCount * 10), 0f, new Microsoft.Xna.Framework.Vector2(32f, 32f), 0.75f, SpriteEffects.None, 1f);
				offsetY -= 90;
			}
		}
	}

	/// <summary>
	/// Twenty popup slots; attempts is the number of countdown steps left to show, with 0 meaning
	/// the slot is free.
	/// </summary>
	public ProgressRecord[] Popups;

	public char[][] TextBuffers;

	/// <summary>
	/// Starting countdown for each popup, set to 300 by Initialize.
	/// </summary>
	private int popupDuration;

	/// <summary>
	/// Achievement table indexed by id, using the same indices as saveData.jisseki and jissekiFlag.
	/// </summary>
	public LogEntry[] Entries;

	/// <summary>
	/// Twenty-five progress flags, which counter 56 can hold packed as bits.
	/// </summary>
	public bool[] ProgressFlags;

	/// <summary>
	/// Scratch string shared by the pack and unpack methods.
	/// </summary>
	public string FlagBits;
}
