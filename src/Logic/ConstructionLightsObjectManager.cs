/*
 * Switches one object's lights and visual effects on or off by time of day, but only while the
 * object is activated. The constructor looks up the scene light manager and the date-time manager.
 * InitializeElement subscribes to time-of-day changes, registers the arrays with the scene
 * manager's chunk grid, and leaves everything off. Activate then applies the current time of day
 * immediately, and each later change reapplies it. Deactivate forces everything off until Activate
 * is called again. Lights are toggled by GameObject activity, while the scene manager's chunks
 * toggle the components' enabled flag.
 */
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.VF.ConstructionLights.Data;
using ElleLia.VF.DateTime.Data;
using ElleLia.VF.DateTime.Logic;
using UnityEngine;
using UnityEngine.VFX;
using Zenject;

namespace ElleLia.VF.ConstructionLights.Logic
{
    public class ConstructionLightsObjectManager : LogicManager<IObjectContainer>, IConstructionLightsObjectManager
    {
        #region Private Fields

        private readonly IConstructionLightsSceneManager _constructionLightsSceneManager;
        private readonly IDateTimeSceneManager _dateTimeManager;

        private readonly ConstructionLightType _lightType = default;
        private readonly VisualEffect[] _visualEffects = default;
        private readonly Light[] _lights = default;

        private bool _isActivated = false;
        private bool _isSwitched = false;

        #endregion

        #region Properties 

        public ConstructionLightType LightType => _lightType;
        public Light[] Lights => _lights;
        public VisualEffect[] VisualEffects => _visualEffects;

        #endregion

        #region Constructor

        public ConstructionLightsObjectManager(IObjectContainer p_container,
                                               ConstructionLightType p_lightType,
                                               Light[] p_lights,
                                               VisualEffect[] p_visualEffects) : base(p_container)
        {
            _lightType = p_lightType;
            _lights = p_lights;
            _visualEffects = p_visualEffects;

            // Both managers are looked up with true, and the rest of the class uses them without
            // null checks.
            _constructionLightsSceneManager = Container.Scene.GetElement<IConstructionLightsSceneManager>(true);
            _dateTimeManager = Container.Scene.GetElement<IDateTimeSceneManager>(true);
        }

        #endregion

        #region Public Methods

        public void InitializeElement()
        {
            _dateTimeManager.Day.OnTimeOfDayChanged += TimeOfDayChangedHandler;
            // Runs the handler once for the current time, but it returns at once unless Activate
            // was called before initialization.
            TimeOfDayChangedHandler();

            // Registration uses the object's position at this moment, so the scene manager must
            // already be initialized.
            _constructionLightsSceneManager.AddLightsWithVFX(this);
            
            // Starts every object switched off, so nothing is lit until Activate runs and the time
            // is Evening or Night.
            Deactivate();
        }

        public void DisposeElement()
        {
            // The field is readonly and set in the constructor, so this check only guards against
            // the lookup having returned null.
            if(_dateTimeManager != null)
            {
               _dateTimeManager.Day.OnTimeOfDayChanged -= TimeOfDayChangedHandler;
            }
        }

        public void Activate()
        {
            _isActivated = true;
            // Applies the current time of day immediately, instead of waiting for the next change
            // event.
            TimeOfDayChangedHandler();
        }

        public void Deactivate()
        {
            _isActivated = false;

            // Turns the objects off whatever the time of day. Later time changes are ignored until
            // Activate sets the flag again.
            ChangeLightsState(false);
        }

        #endregion

        #region Private Methods

        private void ChangeLightsState(bool p_isSwitched)
        {
            _isSwitched = p_isSwitched;

            switch (LightType)
            {
                case ConstructionLightType.Standalone:
                case ConstructionLightType.ConstructionElement:
                    {
                        foreach (Light light in _lights)
                        {
                            // Null entries in the serialized arrays are skipped. For example, a
                            // Light array of [lamp, null] activates only the lamp's GameObject.
                            light?.gameObject.SetActive(p_isSwitched);
                        }

                        foreach (VisualEffect vfx in _visualEffects)
                        {
                            vfx?.gameObject.SetActive(p_isSwitched);
                        }

                        break;
                    }
                // Special lights fall through here, so neither Activate nor Deactivate changes
                // their objects.
                default:
                    {
                        break;
                    }
            }
        }

        private void TimeOfDayChangedHandler()
        {
            // Time changes are ignored while deactivated, so an Evening event does not light a
            // deactivated object.
            if (!_isActivated)
            {
                return;
            }

            // Morning and Afternoon switch the objects off, Evening and Night switch them on, and
            // any other value leaves the current state as it is.
            switch (_dateTimeManager.Day.TimeOfDayConfig.TimeOfDay)
            {
                case TimeOfDay.Morning:
                case TimeOfDay.Afternoon:
                    {
                        ChangeLightsState(false);
                        break;
                    }
                case TimeOfDay.Evening:
                case TimeOfDay.Night:
                    {
                        ChangeLightsState(true);
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        #endregion
    }
}
