/*
 * Contract between an object's light manager and the scene manager. It exposes the light type and
 * the arrays to be chunked, plus activation control for time-of-day switching.
 */
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.VF.ConstructionLights.Data;
using UnityEngine;
using UnityEngine.VFX;

namespace ElleLia.VF.ConstructionLights.Logic
{
    public interface IConstructionLightsObjectManager : ILogicManager<IObjectContainer>, IInitializeElement, IDisposeElement
    {
        #region Properties 

        ConstructionLightType LightType { get; }
        Light[] Lights { get; }
        VisualEffect[] VisualEffects { get; }
        #endregion

        #region Methods 

        /// <summary>
        /// Lets lights follow the time of day: on at Evening and Night, off at Morning and
        /// Afternoon.
        /// </summary>
        void Activate();

        void Deactivate();

        #endregion
    }
}
