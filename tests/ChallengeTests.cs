using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Pipeline;
using Xunit;

namespace Tests
{
    // The shipped stage set and the challenge mode, on PlayTests' set-up of the game.
    public partial class PlayTests
    {
        [Fact]
        public void ShippedRunDropsEveryPickupAndGoesOnToTheSecondStage()
        {
            MainGame2.arr = new DebugMenuComponent(new Game());
            MainGame2.arr.menuData = content.Load<DebugMenuData>(StringResolver.DecodeString(1182615409));
            Start(StageGroup.REACTOR, LevelId.SECTOR2_1, null);
            MainGame2.akq.Press();
            HashSet<int> pickups = new HashSet<int>();

            for (int i = 0; i < 3000 && MainGame2.CurrentStage == LevelId.SECTOR2_1; i++)
            {
                MainGame2.UpdatePlay();
                pickups.UnionWith(MainGame2.aqy.Pickups.Where(p => p.FrameX > 0).Select(p => p.FrameY));
            }

            Assert.Equal(LevelId.SECTOR2_2, MainGame2.CurrentStage);
            Assert.Equal(GameScene.INGAME, MainGame2.CurrentPhase);
            Assert.Equal(new[] { 0, 1, 2 }, pickups.OrderBy(k => k));
        }
    }
}
