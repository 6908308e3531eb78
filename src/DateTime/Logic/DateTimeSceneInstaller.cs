/*
 * Binds the date-time manager as a single scene-wide instance; NonLazy has it created without
 * waiting for a request, which is how it is constructed and joins the scene.
 */
using UnityEngine;
using Zenject;

namespace ElleLia.VF.DateTime.Logic
{
    [CreateAssetMenu(menuName = "Installers/DateTime/DateTime Scene Installer", fileName = "DateTime_Scene_Installer")]
    public class DateTimeSceneInstaller : ScriptableObjectInstaller
    {
        public override void InstallBindings()
        {
            Container.Bind<IDateTimeSceneManager>().To<DateTimeSceneManager>().AsSingle().NonLazy();
        }
    }
}
