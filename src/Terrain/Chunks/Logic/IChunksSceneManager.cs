/*
 * Scene manager moving the active cell block with the camera; chunk managers receive its updates
 * only between AddManager and RemoveManager.
 */
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;

namespace ElleLia.VF.Terrain.Chunks.Logic
{
    public interface IChunksSceneManager : ILogicManager<ISceneContainer>, IUpdateElement
    {
        ChunksHolder<T> CreateChunkHolder<T>() where T : IChunk, new();

        void AddManager(IChunkManager p_manager);
        void RemoveManager(IChunkManager p_manager);
    }
}
