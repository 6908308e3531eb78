/*
 * Builds the scene in Awake: a new dependency container with this scene bound as ISceneContainer,
 * so managers taking it in their constructors can be built, then each installer in array order,
 * then InitializeElement on every element. Managers register themselves while being constructed;
 * Update forwards Time.deltaTime to each IUpdateElement in registration order.
 */
using ElleLia.Core.Architecture.Data;
using UnityEngine;
using Zenject;

namespace ElleLia.Core.Architecture.Logic
{
    /// <summary>
    /// Starts a scene: runs its installers, then steps its elements every frame.
    /// </summary>
    public class SceneContainer : BaseContainer, ISceneContainer
    {
        [SerializeField] ScriptableObjectInstaller[] _installers = default;

        public void Awake()
        {
            DiContainer container = new DiContainer();
            container.BindInstance<ISceneContainer>(this);

            foreach (ScriptableObjectInstaller installer in _installers)
            {
                installer.Container = container;
                installer.InstallBindings();
            }

            Run<IInitializeElement>(p_element => p_element.InitializeElement());
        }

        public void Update()
        {
            Run<IUpdateElement>(p_element => p_element.UpdateElement(Time.deltaTime));
        }
    }
}
