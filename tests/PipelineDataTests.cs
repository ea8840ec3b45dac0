using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Pipeline;
using Xunit;

namespace Tests
{
    // The editor's copy/paste goes through these copy constructors and its sort buttons through CompareTo.
    public class PipelineDataTests
    {
        [Fact]
        public void MovedataCopySharesNoListArrayOrCommand()
        {
            Movedata source = new Movedata();
            source.name = "move";
            Commandmove command = new Commandmove();
            command.type = 3;
            command.param[0] = 12;
            TransRot tr = new TransRot();
            tr.pos = new Vector3(1, 2, 3);
            command.transrot.Add(tr);
            source.command.Add(command);

            Movedata copy = new Movedata(source);
            source.command[0].param[0] = 99;
            source.command[0].transrot.Clear();
            source.command.Add(new Commandmove());

            Assert.Equal("move", copy.name);
            Assert.Single(copy.command);
            Assert.NotSame(command, copy.command[0]);
            Assert.Equal(3, copy.command[0].type);
            Assert.Equal(12, copy.command[0].param[0]);
            Assert.Single(copy.command[0].transrot);
            Assert.Equal(new Vector3(1, 2, 3), copy.command[0].transrot[0].pos);
        }

        [Fact]
        public void PlacedataCopyIsIndependent()
        {
            Placedata source = new Placedata();
            source.birthcnt = 120;
            source.pos = new Vector3(4, 5, 6);

            Placedata copy = new Placedata(source);
            source.birthcnt = 300;
            source.pos.X = 0;

            Assert.Equal(120, copy.birthcnt);
            Assert.Equal(new Vector3(4, 5, 6), copy.pos);
        }

        [Fact]
        public void AttackdataCopySharesNoCommandArrayOrShot()
        {
            Attackdata source = new Attackdata();
            CommandAttack command = new CommandAttack();
            command.param[0] = 7;
            command.loopvalue[1] = 2.5f;
            ShotCommand shot = new ShotCommand();
            shot.speed = 33;
            command.shotcmd.Add(shot);
            source.cmd.Add(command);

            Attackdata copy = new Attackdata(source);
            command.param[0] = 0;
            command.loopvalue[1] = 0;
            shot.speed = 0;
            command.shotcmd.Add(new ShotCommand());

            CommandAttack copied = copy.cmd[0];
            Assert.NotSame(command, copied);
            Assert.Equal(7, copied.param[0]);
            Assert.Equal(2.5f, copied.loopvalue[1]);
            Assert.Single(copied.shotcmd);
            Assert.Equal(33, copied.shotcmd[0].speed);
        }

        [Fact]
        public void SortOrdersCommandsByFirstParamAndPlacementsByBirthFrame()
        {
            List<Commandmove> moves = new List<Commandmove>();
            List<CommandAttack> attacks = new List<CommandAttack>();
            List<Placedata> places = new List<Placedata>();
            foreach (int n in new[] { 30, 5, 120, 0 })
            {
                Commandmove m = new Commandmove();
                m.param[0] = n;
                moves.Add(m);
                CommandAttack a = new CommandAttack();
                a.param[0] = n;
                attacks.Add(a);
                Placedata p = new Placedata();
                p.birthcnt = n * 10;
                places.Add(p);
            }

            moves.Sort();
            attacks.Sort();
            places.Sort();

            Assert.Equal(new[] { 0, 5, 30, 120 }, moves.ConvertAll(m => m.param[0]));
            Assert.Equal(new[] { 0, 5, 30, 120 }, attacks.ConvertAll(a => a.param[0]));
            Assert.Equal(new[] { 0, 50, 300, 1200 }, places.ConvertAll(p => p.birthcnt));
        }
    }
}
