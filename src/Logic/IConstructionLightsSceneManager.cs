/*
 * Scene-wide chunk manager contract that accepts object light managers and sorts their lights and
 * effects into the chunk at each object's position.
 */
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.VF.Terrain.Chunks.Logic;

namespace ElleLia.VF.ConstructionLights.Logic
{
    public interface IConstructionLightsSceneManager : ILogicManager<ISceneContainer>, IInitializeElement, IDisposeElement, IChunkManager
    {
        #region Methods 

        void AddLightsWithVFX(IConstructionLightsObjectManager p_constructionLightsObjectManager);

        #endregion
    }
}
