/*
 * Checks the scene managers end to end by playing the engine's part by hand; xUnit creates a new
 * instance for each test, so each test gets its own SceneContainer. StartScene runs the three
 * scene installers; StartObject wires one object with a light and an effect, each array also
 * holding an empty slot; Frame places the camera and advances half an hour of game time.
 * FramesUntil steps frames until the day reaches a given part. The tests cover light switching by
 * time of day, chunk activation following the camera, disposal, Day wrapping and chunk filtering.
 */
using System.Reflection;
using ElleLia.Core.Architecture.Logic;
using ElleLia.VF.ConstructionLights.Data;
using ElleLia.VF.ConstructionLights.Logic;
using ElleLia.VF.DateTime.Data;
using ElleLia.VF.DateTime.Logic;
using ElleLia.VF.Terrain.Chunks.Logic;
using Unity.Mathematics;
using UnityEngine;
using UnityEngine.VFX;
using Xunit;
using Zenject;

// One class, so no two tests share the static Camera.main and Time.deltaTime at once.
public class ConstructionLightsTests
{
    /// <summary>
    /// Minimal chunk so a ChunksHolder&lt;Chunk&gt; can be built; its callbacks do nothing.
    /// </summary>
    class Chunk : IChunk
    {
        public void OnActive() { }
        public void OnDeactive() { }
        public void OnUpdate(float p_deltaTime) { }
    }

    /// <summary>
    /// Near is in cell (0,0); Far is in cell (10,10), whose block 9 to 11 leaves out (0,0).
    /// </summary>
    static readonly Vector3 Near = new Vector3(25f, 0f, 25f), Far = new Vector3(500f, 0f, 500f);
    readonly SceneContainer _scene = new GameObject("Scene").AddComponent<SceneContainer>();

    // The engine's part: serialized fields, messages, Time.deltaTime and Camera.main.
    static void Serialize(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);

    void StartScene()
    {
        Serialize(_scene, "_installers", new ScriptableObjectInstaller[]
            { new ChunksSceneInstaller(), new DateTimeSceneInstaller(), new ConstructionLightsSceneInstaller() });
        // Camera.main is static, so each test installs its own camera before the scene starts.
        Camera.main = new GameObject("Camera").AddComponent<Camera>();
        _scene.Awake();
    }

    (ObjectContainer container, IConstructionLightsObjectManager manager, Light light, VisualEffect effect) StartObject(
        ConstructionLightType type, Vector3 position)
    {
        GameObject gameObject = new GameObject("Object");
        gameObject.transform.position = position;
        ObjectContainer container = gameObject.AddComponent<ObjectContainer>();
        var installer = gameObject.AddComponent<ConstructionLightsObjectInstaller>();
        Light light = new GameObject("Light").AddComponent<Light>();
        VisualEffect effect = new GameObject("Effect").AddComponent<VisualEffect>();
        Serialize(installer, "_type", type);
        // With an empty slot, as the inspector allows.
        Serialize(installer, "_lights", new[] { light, null });
        Serialize(installer, "_visualEffects", new[] { effect, null });
        Serialize(container, "_scene", _scene);
        Serialize(container, "_installers", new ObjectContainerInstaller[] { installer });
        container.Start();
        return (container, installer.Manager, light, effect);
    }

    void Frame(Vector3 camera)
    {
        Camera.main.transform.position = camera;
        // Thirty seconds at 60 seconds per hour is half an hour, so from the 6h start the
        // afternoon comes after 12 frames and the evening after 24.
        Time.deltaTime = 30f;
        _scene.Update();
    }

    void FramesUntil(TimeOfDay timeOfDay)
    {
        Day day = _scene.GetElement<IDateTimeSceneManager>(true).Day;
        // The do-while always runs at least one frame, even if the day is already in that part,
        // and stops after 100 frames, 50 game hours.
        int frames = 0;
        do Frame(Near);
        while (day.TimeOfDayConfig.TimeOfDay != timeOfDay && ++frames < 100);
    }

    [Fact]
    public void SceneStart_InstallsAndRegistersTheLightsManager()
    {
        StartScene();
        var standalone = StartObject(ConstructionLightType.Standalone, Near);
        // Disabled by hand, so the assertion passes only if the first frame, which reports cell
        // (0,0) as arrived, enables it again.
        standalone.light.enabled = false;

        Frame(Near);

        Assert.IsType<ConstructionLightsSceneManager>(_scene.GetElement<IConstructionLightsSceneManager>(true));
        Assert.True(standalone.light.enabled);
    }

    [Fact]
    public void ObjectInstall_SwitchesLightsOffEvenInTheEvening()
    {
        StartScene();
        // 24 frames reach 18h; the object then starts in the evening, yet neither its light nor
        // its effect may be active.
        FramesUntil(TimeOfDay.Evening);

        var standalone = StartObject(ConstructionLightType.Standalone, Near);

        Assert.False(standalone.light.gameObject.activeSelf || standalone.effect.gameObject.activeSelf);
    }

    [Fact]
    public void Activate_SwitchesStandaloneByTimeOfDayButNeverSpecial()
    {
        StartScene();
        var standalone = StartObject(ConstructionLightType.Standalone, Near);
        var special = StartObject(ConstructionLightType.Special, Near);
        // Special's light is switched off by hand, so staying off shows Activate never turns it
        // on.
        special.light.gameObject.SetActive(false);
        standalone.manager.Activate();
        special.manager.Activate();

        // From 6h the parts come at 12h, 18h, 22h and then 6h again; each FramesUntil stops at the
        // first frame of the part, where Standalone must be lit only in the evening and at night.
        foreach (TimeOfDay timeOfDay in new[] { TimeOfDay.Afternoon, TimeOfDay.Evening, TimeOfDay.Night, TimeOfDay.Morning })
        {
            FramesUntil(timeOfDay);
            bool isDark = timeOfDay == TimeOfDay.Evening || timeOfDay == TimeOfDay.Night;
            Assert.Equal(isDark, standalone.light.gameObject.activeSelf && standalone.effect.gameObject.activeSelf);
            Assert.False(special.light.gameObject.activeSelf);
        }
    }

    [Fact]
    public void Deactivate_KeepsLightsOffThroughTheNextEvening()
    {
        StartScene();
        var standalone = StartObject(ConstructionLightType.Standalone, Near);
        FramesUntil(TimeOfDay.Evening);
        standalone.manager.Activate();
        Assert.True(standalone.light.gameObject.activeSelf);

        standalone.manager.Deactivate();
        // From 18h, morning comes after 24 frames and the next evening after 24 more.
        FramesUntil(TimeOfDay.Morning);
        FramesUntil(TimeOfDay.Evening);

        Assert.False(standalone.light.gameObject.activeSelf);
    }

    [Fact]
    public void ChunkActivation_FollowsTheCameraButNeverTouchesAnObjectOffTheGrid()
    {
        StartScene();
        var standalone = StartObject(ConstructionLightType.Standalone, Near);
        // Cell (-1,-1) is inside Near's block but off the grid; its light, disabled by hand, must
        // stay disabled.
        var offGrid = StartObject(ConstructionLightType.Standalone, new Vector3(-25f, 0f, -25f));
        offGrid.light.enabled = false;
        // The stub throws when enabled is set on a destroyed light, so the frames below pass only
        // if destroyed lights are skipped.
        UnityEngine.Object.Destroy(StartObject(ConstructionLightType.Standalone, Near).light);

        Frame(Near);
        // Moving to Far makes cell (0,0) leave, so Standalone's light and effect are disabled;
        // returning to Near makes it arrive again.
        Frame(Far);
        Assert.False(standalone.light.enabled || standalone.effect.enabled);

        Frame(Near);
        Assert.True(standalone.light.enabled && standalone.effect.enabled);
        Assert.False(offGrid.light.enabled);
    }

    [Fact]
    public void Disposal_StopsTimeOfDayAndChunkChanges()
    {
        StartScene();
        var standalone = StartObject(ConstructionLightType.Standalone, Near);
        standalone.manager.Activate();
        Frame(Near);

        standalone.container.OnDestroy();
        _scene.OnDestroy();
        // The scene still updates after OnDestroy because elements stay registered; the assertions
        // show the disposed lights no longer react to the evening or to cell (0,0) leaving.
        FramesUntil(TimeOfDay.Evening);
        Frame(Far);

        Assert.False(standalone.light.gameObject.activeSelf);
        Assert.True(standalone.light.enabled);
    }

    [Fact]
    public void Day_WrapsPastMidnightAndRaisesOnlyOnChangeOfPart()
    {
        // 21h is evening (18 ≤ 21 < 22); adding 0.5 stays there, so no event is raised.
        Day day = new Day(21f);
        int changes = 0;
        day.OnTimeOfDayChanged += () => changes++;

        day.AddHours(0.5f);
        Assert.Equal(0, changes);
        // 21.5 + 3 = 24.5, wrapped to 0.5; no part starts at or before 0.5, so the day falls back
        // to the night.
        day.AddHours(3f);
        Assert.Equal((0.5f, TimeOfDay.Night, 1), (day.Hour, day.TimeOfDayConfig.TimeOfDay, changes));
        // 0.5 + 6 = 6.5 is morning, the second change.
        day.AddHours(6f);
        Assert.Equal((TimeOfDay.Morning, 2), (day.TimeOfDayConfig.TimeOfDay, changes));
    }

    [Fact]
    public void GetChunks_DropsOffGridIndexesFromTheCallersArray()
    {
        StartScene();
        var holder = _scene.GetElement<IChunksSceneManager>(true).CreateChunkHolder<Chunk>();
        // (-1,0) and (0,999) lie off the 16×16 grid and are dropped, so afterwards the caller's
        // array holds only (0,0) and (1,1).
        int2[] indexes = { new int2(0, 0), new int2(-1, 0), new int2(1, 1), new int2(0, 999) };

        Chunk[] chunks = holder.GetChunks(ref indexes);

        Assert.Equal(new[] { new int2(0, 0), new int2(1, 1) }, indexes);
        // GetChunk returns the stored instances, so reference equality suffices.
        Assert.Equal(new[] { holder.GetChunk(indexes[0]), holder.GetChunk(indexes[1]) }, chunks);
    }

    [Fact]
    public void GetElement_ReturnsNullForAMissingElement()
    {
        // With no object started, the scene has no object lights manager; the required lookup logs
        // an error and returns null.
        StartScene();

        Assert.Null(_scene.GetElement<IConstructionLightsObjectManager>(true));
    }
}
