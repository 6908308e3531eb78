/*
 * Contents of one grid cell, notified on activation, deactivation and update.
 */
namespace ElleLia.VF.Terrain.Chunks.Logic
{
    public interface IChunk
    {
        void OnActive();
        void OnDeactive();
        void OnUpdate(float p_deltaTime);
    }
}
