/*
 * Checks the ordering List.Sort gives through each type's CompareTo: move and attack commands rise
 * by param[0], and placements rise by birthcnt.
 */
using System.Collections.Generic;
using Pipeline;
using Xunit;

namespace Tests
{
    // The editor's sort buttons go through CompareTo.
    public class PipelineDataTests
    {
        [Fact]
        public void SortOrdersCommandsByFirstParamAndPlacementsByBirthFrame()
        {
            List<Commandmove> moves = new List<Commandmove>();
            List<CommandAttack> attacks = new List<CommandAttack>();
            List<Placedata> places = new List<Placedata>();
            // The values start out of order and include zero, so the sort has to move elements.
            // Placements get ten times each value, so after sorting they read 0, 50, 300, 1200.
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
