using Unity.Mathematics;

namespace ElleLia.VF.Terrain.Chunks.Logic
{
    /// <summary>
    /// Receives ChunksSceneManager's per-update indexes: cells that left, cells that came, then all
    /// active ones.
    /// </summary>
    public interface IChunkManager
    {
        void ActivateChunks(int2[] p_chunksIndexes);
        void DeactivateChunks(int2[] p_chunksIndexes);
        void UpdateChunks(float p_deltaTime, int2[] p_chunksIndexes);
    }
}
