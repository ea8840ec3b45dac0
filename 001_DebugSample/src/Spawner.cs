using System.Collections.Generic;
using Pipeline;

/// <summary>
/// Places the enemies of the current stage. PlaceDataList[PlaceListIndex].placedata must be
/// sorted by birthcnt (RebuildLevelData sorts it): NextPlaceIndex is the first placement not yet
/// spawned, and each frame every placement whose birthcnt has been reached is spawned in turn.
/// </summary>
public sealed class Spawner
{
    public int NextPlaceIndex;

    public void Reset()
    {
        this.NextPlaceIndex = 0;
    }

    /// <summary>
    /// Spawns the placements due at StageTicks. A placement due while all enemy slots are busy is
    /// dropped.
    /// </summary>
    public void Update()
    {
        int stage = MainGame2.PlaceListIndex;
        if (stage >= MainGame2.PlaceDataList.Count)
        {
            return;
        }
        List<Placedata> placements = MainGame2.PlaceDataList[stage].placedata;
        while (this.NextPlaceIndex < placements.Count && placements[this.NextPlaceIndex].birthcnt <= MainGame2.StageTicks)
        {
            MainGame2.EnemyManager.SpawnFrom(stage, this.NextPlaceIndex);
            this.NextPlaceIndex++;
        }
    }
}
