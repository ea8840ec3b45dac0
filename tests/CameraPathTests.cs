using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Pipeline;
using Xunit;

namespace Tests
{
    // The game is set up as PlayTests sets it up; the stage runs on a path of the test's own (in a
    // copy of the list, which the content keeps).
    [Collection("WorkingDirectory")]
    public class CameraPathTests : IDisposable
    {
        private readonly PlayTests play = new PlayTests();

        public void Dispose()
        {
            play.Dispose();
        }

        internal static Pathkey Key(float x, float y, float z)
        {
            Pathkey key = new Pathkey();
            key.point = new Vector3(x, y, z);
            return key;
        }

        internal static Cameracmd Speed(int frame, float speed)
        {
            Cameracmd command = new Cameracmd();
            command.cmdtype = (int)CameraMotion.SPEED;
            command.frame = frame;
            command.value1 = speed;
            return command;
        }

        [Fact]
        public void StageCameraRunsAlongItsPathAtTheSpeedItsCommandsSet()
        {
            PathList path = new PathList();
            path.pathkey.AddRange(new[] { Key(0f, 0f, 0f), Key(0f, 0f, -100f), Key(100f, 0f, -100f) });
            path.camcmd.AddRange(new[] { Speed(0, 2f), Speed(10, 5f) });
            MainGame2.PathDataList = new List<PathList>(MainGame2.PathDataList);
            MainGame2.PathDataList[(int)LevelId.SECTOR2_1] = path;
            PlayTests.Start(StageGroup.REACTOR, LevelId.SECTOR2_1, null);
            Matrix view = MainGame2.ViewMatrix;

            for (int i = 0; i < 10; i++)
            {
                MainGame2.UpdatePlay();
            }
            Assert.Equal(20f, MainGame2.Camera.Progress, 3);
            Assert.Equal(new Vector3(0f, 0f, -20f), MainGame2.Camera.World.Translation);
            Assert.NotEqual(view, MainGame2.ViewMatrix);

            for (int i = 0; i < 20; i++)
            {
                MainGame2.UpdatePlay();
            }
            // 20 + 20 frames at 5: 20 along the second leg, facing along it.
            Assert.Equal(120f, MainGame2.Camera.Progress, 3);
            Vector3 position = MainGame2.Camera.World.Translation;
            Assert.Equal(20f, position.X, 3);
            Assert.Equal(-100f, position.Z, 3);
            Vector3 forward = Vector3.Transform(Vector3.Forward, MainGame2.Camera.World) - position;
            Assert.Equal(1f, forward.X, 3);
            // The eye is CameraDistance behind, where the view looks from.
            Assert.Equal(-5f, MainGame2.Camera.EyePosition.X, 3);
            Assert.Equal(-100f, MainGame2.Camera.EyePosition.Z, 3);
        }
    }
}
