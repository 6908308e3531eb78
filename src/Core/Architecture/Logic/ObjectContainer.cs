using ElleLia.Core.Architecture.Data;
using UnityEngine;

namespace ElleLia.Core.Architecture.Logic
{
    /// <summary>
    /// Starts one object: hands itself to its installers, then initializes the managers they created.
    /// </summary>
    public class ObjectContainer : BaseContainer, IObjectContainer
    {
        [SerializeField] SceneContainer _scene = default;
        [SerializeField] ObjectContainerInstaller[] _installers = default;

        public ISceneContainer Scene => _scene;
        public GameObject GameObject => gameObject;

        public void Start()
        {
            foreach (ObjectContainerInstaller installer in _installers)
            {
                installer.Container = this;
                installer.Install();
            }

            Run<IInitializeElement>(p_element => p_element.InitializeElement());
        }
    }
}
