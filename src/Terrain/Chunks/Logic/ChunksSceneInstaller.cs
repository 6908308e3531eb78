/*
 * Binds the chunks manager as a single scene-wide instance; NonLazy has it created without waiting
 * for a request, which is how it is constructed and joins the scene.
 */
using UnityEngine;
using Zenject;

namespace ElleLia.VF.Terrain.Chunks.Logic
{
    [CreateAssetMenu(menuName = "Installers/Terrain/Chunks Scene Installer", fileName = "Chunks_Scene_Installer")]
    public class ChunksSceneInstaller : ScriptableObjectInstaller
    {
        public override void InstallBindings()
        {
            Container.Bind<IChunksSceneManager>().To<ChunksSceneManager>().AsSingle().NonLazy();
        }
    }
}
