// Plays the engine's part: builds the scene, fills serialized fields, calls the messages and moves the
// main camera away from the objects through one whole day.
using System.Reflection;
using ElleLia.Core.Architecture.Logic;
using ElleLia.VF.ConstructionLights.Data;
using ElleLia.VF.ConstructionLights.Logic;
using ElleLia.VF.DateTime.Logic;
using ElleLia.VF.Terrain.Chunks.Logic;
using UnityEngine;
using UnityEngine.VFX;
using Zenject;

// Writes a private instance field by reflection, as the engine fills serialized fields; a
// misspelled name makes GetField return null and SetValue throw.
void Serialize(object target, string field, object value) =>
    target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);

SceneContainer scene = new GameObject("Scene").AddComponent<SceneContainer>();
// The stub container builds each NonLazy binding as soon as it is installed, resolving constructor
// parameters only from earlier bindings, so an installer must follow those whose managers it
// needs; managers also join the scene, and update, in this order.
Serialize(scene, "_installers", new ScriptableObjectInstaller[]
    { new ChunksSceneInstaller(), new DateTimeSceneInstaller(), new ConstructionLightsSceneInstaller() });
// ChunksSceneManager reads Camera.main on every update, so it must be set before the first
// scene.Update.
Camera.main = new GameObject("Camera").AddComponent<Camera>();
scene.Awake();

var objects = new[] { ConstructionLightType.Standalone, ConstructionLightType.Special }.Select((type, i) =>
{
    GameObject gameObject = new GameObject(type.ToString());
    // Standalone stands at x 25 and Special at x 75, in cells (0,0) and (1,0) of the 50-unit grid.
    gameObject.transform.position = new Vector3(25f + 50f * i, 0f, 25f);
    ObjectContainer container = gameObject.AddComponent<ObjectContainer>();
    var installer = gameObject.AddComponent<ConstructionLightsObjectInstaller>();
    Light light = new GameObject("Light").AddComponent<Light>();
    Serialize(installer, "_type", type);
    Serialize(installer, "_lights", new[] { light });
    Serialize(installer, "_visualEffects", new[] { new GameObject("Effect").AddComponent<VisualEffect>() });
    Serialize(container, "_scene", scene);
    Serialize(container, "_installers", new ObjectContainerInstaller[] { installer });
    container.Start();
    installer.Manager.Activate();
    return (container, type, light);
}).ToArray();

Day day = scene.GetElement<IDateTimeSceneManager>(true).Day;
// With 60 seconds per game hour, each frame adds one hour from the 6h start, so 24 frames cover a
// day and the first line reads 7h.
Time.deltaTime = 60f;
for (int frame = 0; frame < 24; frame++)
{
    // The camera cell is floor(20·frame/50), with one cell either side active, so Standalone's
    // cell stays active through frame 4 and Special's through frame 7.
    Camera.main.transform.position = new Vector3(20f * frame, 0f, 25f);
    scene.Update();
    Console.WriteLine($"{day.Hour,2:0}h {day.TimeOfDayConfig.TimeOfDay,-9}" + string.Concat(objects.Select(o =>
        $" | {o.type}: {(o.light.gameObject.activeSelf ? "on" : "off"),-3} {(o.light.enabled ? "enabled" : "disabled")}")));
}

foreach (var o in objects)
{
    o.container.OnDestroy();
}
scene.OnDestroy();
