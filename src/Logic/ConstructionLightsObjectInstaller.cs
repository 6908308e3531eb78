/*
 * Scene-component installer that builds the object-level light manager from the inspector-assigned
 * type, lights and effects, passing its own container. The manager is created only when Install
 * runs, so Manager stays null until then.
 */
using ElleLia.Core.Architecture.Logic;
using ElleLia.VF.ConstructionLights.Data;
using UnityEngine;
using UnityEngine.VFX;
using Zenject;

namespace ElleLia.VF.ConstructionLights.Logic
{
    public class ConstructionLightsObjectInstaller : ObjectContainerInstaller
    {
        #region Private Fields

        [SerializeField] ConstructionLightType _type = default;
        [SerializeField] Light[] _lights = default;
        [SerializeField] VisualEffect[] _visualEffects = default;

        #endregion

        #region Properties 

        public IConstructionLightsObjectManager Manager { get; private set; }

        #endregion

        #region Public Methods

        public override void Install()
        {
            Manager = new ConstructionLightsObjectManager(Container, _type, _lights, _visualEffects);
        }

        #endregion
    }
}
