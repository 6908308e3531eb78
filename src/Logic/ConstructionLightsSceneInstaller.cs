/*
 * Zenject scriptable-object installer, creatable from the asset menu. It binds the
 * construction-light scene manager as a single shared instance.
 */
using UnityEngine;
using Zenject;

namespace ElleLia.VF.ConstructionLights.Logic
{
    [CreateAssetMenu(menuName = "Installers/Construction/Construction Lights Scene Installer", fileName = "ConstructionLights_Scene_Installer")]
    public class ConstructionLightsSceneInstaller : ScriptableObjectInstaller
    {
        public override void InstallBindings()
        {
            // NonLazy creates the instance while bindings are resolved rather than on first
            // request. AsSingle means every object manager receives the same scene manager.
            Container.Bind<IConstructionLightsSceneManager>().To<ConstructionLightsSceneManager>().AsSingle().NonLazy();
        }
    }
}
