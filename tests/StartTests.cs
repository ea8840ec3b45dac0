using System;
using System.IO;
using Xunit;

// WinForms and the game's static state are not made for several threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // The game reads and writes GCconfig.xml and profile.bin in the working directory.
    [CollectionDefinition("WorkingDirectory", DisableParallelization = true)]
    public class WorkingDirectoryCollection
    {
    }

    [Collection("WorkingDirectory")]
    public class StartTests : IDisposable
    {
        private readonly string previousDirectory = Environment.CurrentDirectory;
        private readonly string directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public StartTests()
        {
            Directory.CreateDirectory(directory);
            Environment.CurrentDirectory = directory;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = previousDirectory;
            Directory.Delete(directory, true);
        }

        [Fact]
        public void FirstStartWritesDefaultConfigThatTheNextStartReadsBack()
        {
            MainGame first = new MainGame();
            first.ApplyDefaultConfig();
            first.LoadConfig();
            Assert.True(File.Exists("GCconfig.xml"));

            first.config.VOLUME_BGM = 0.25f;
            first.SaveConfig();
            MainGame next = new MainGame();
            next.ApplyDefaultConfig();
            next.config.VOLUME_BGM = 1f;
            next.LoadConfig();

            Assert.Equal(0.25f, next.config.VOLUME_BGM);
            Assert.Equal(4, next.config.RESOLUTION);
            Assert.Equal(9, next.config.PAUSEBUTTON);
        }

        [Fact]
        public void SaveDataWrittenToProfileBinLoadsBackAndLeavesNoTemporaryFiles()
        {
            MainGame game = MainGame2.GameConfig;
            game.ResetSaveData();
            game.saveData.name = "ACE";
            game.saveData.playcount_reactor = 3;
            game.saveData.jisseki[13] = 42;
            game.saveData.jissekiFlag[5] = true;
            game.SaveIfEnabled();
            Assert.True(File.Exists("profile.bin"));
            Assert.False(File.Exists("profile"));

            game.ResetSaveData();
            game.LoadSaveFile();

            Assert.Equal("ACE", game.saveData.name);
            Assert.Equal(3, game.saveData.playcount_reactor);
            Assert.Equal(42ul, game.saveData.jisseki[13]);
            Assert.True(game.saveData.jissekiFlag[5]);
            Assert.False(File.Exists("profile.bindef"));
        }
    }
}
