/*
 * Groups every registered object's lights and effects into terrain chunks, and turns the chunks'
 * components on or off as the chunk system activates or deactivates them. InitializeElement gets
 * the chunks scene manager, creates a holder of Chunk buckets and registers itself as a chunk
 * manager. Each object manager calls AddLightsWithVFX, which maps the object's world position to
 * one chunk index and adds its arrays there. When chunks are activated or deactivated, each bucket
 * sets the enabled flag on its components. This flag works alongside the GameObject activity that
 * the object manager drives by time of day, so a light shines only when both allow it.
 */
using System;
using System.Collections.Generic;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.VF.Terrain.Chunks.Logic;
using Unity.Mathematics;
using UnityEngine;
using UnityEngine.VFX;

namespace ElleLia.VF.ConstructionLights.Logic
{
    public class ConstructionLightsSceneManager : LogicManager<ISceneContainer>, IConstructionLightsSceneManager
    {
        #region Private Subclasses

        /// <summary>
        /// Holds the lights and effects whose owning object lies in this chunk; empty and destroyed
        /// entries are dropped when the chunk is toggled.
        /// </summary>
        private class Chunk : IChunk
        {
            private List<Light> _lights = new List<Light>();
            private List<VisualEffect> _vfxs = new List<VisualEffect>();

            public void OnActive()
            {
                // Destroyed Unity objects compare equal to null, so entries whose objects were
                // destroyed after registration are pruned here before they are touched.
                _lights.RemoveAll(p_light => p_light == null);
                _vfxs.RemoveAll(p_vfx => p_vfx == null);

                foreach (Light light in _lights)
                {
                    // Enables the component only. Whether it is visible still depends on its
                    // GameObject, which the object manager switches by time of day.
                    light.enabled = true;
                }

                foreach (VisualEffect vfx in _vfxs)
                {
                    vfx.enabled = true;
                }
            }

            public void OnDeactive()
            {
                _lights.RemoveAll(p_light => p_light == null);
                _vfxs.RemoveAll(p_vfx => p_vfx == null);

                foreach (Light light in _lights)
                {
                    light.enabled = false;
                }

                foreach (VisualEffect vfx in _vfxs)
                {
                    vfx.enabled = false;
                }
            }

            public void OnUpdate(float p_deltaTime)
            {
            }

            /// <summary>
            /// Contains keeps an object registered twice from being stored twice; each check is a
            /// linear scan of the list.
            /// </summary>
            internal void AddLights(Light[] p_lights)
            {
                // Items added while a chunk is between toggles keep their current enabled flag
                // until the chunk is next activated or deactivated.
                foreach(Light light in p_lights)
                {
                    if (!_lights.Contains(light))
                    {
                        _lights.Add(light);
                    }
                }
            }

            internal void AddVFXs(VisualEffect[] p_vfxs)
            {
                foreach (VisualEffect vfx in p_vfxs)
                {
                    if (!_vfxs.Contains(vfx))
                    {
                        _vfxs.Add(vfx);
                    }
                }
            }
        }

        #endregion

        #region Private Fields

        private IChunksSceneManager _chunksManager;
        private ChunksHolder<Chunk> _chunksHolder;
        #endregion

        #region Properties

        /// <summary>
        /// Exposes the typed holder through the IChunksHolder interface for the chunk system.
        /// </summary>
        public IChunksHolder ChunksHolder => _chunksHolder;

        #endregion 

        #region Constructor

        public ConstructionLightsSceneManager(ISceneContainer p_container) : base(p_container)
        {
        }

        #endregion

        #region Public Methods 

        public void InitializeElement()
        {
            // The holder is created before the manager registers with the chunks manager, so it
            // already exists for any chunk callback that follows. AddLightsWithVFX uses it and
            // needs this method to have run first.
            _chunksManager = Container.GetElement<IChunksSceneManager>(true);
            _chunksHolder = _chunksManager.CreateChunkHolder<Chunk>();
            _chunksManager.AddManager(this);
        }

        public void DisposeElement()
        {
            _chunksManager.RemoveManager(this);
        }

        public void ActivateChunks(int2[] p_chunksIndexes)
        {
            // Looks up the bucket for each given index and activates it. Buckets that never
            // received lights simply have empty lists.
            Chunk[] chunks = _chunksHolder.GetChunks(ref p_chunksIndexes);

            foreach(Chunk chunk in chunks)
            {
                chunk.OnActive();
            }
        }

        public void DeactivateChunks(int2[] p_chunksIndexes)
        {
            Chunk[] chunks = _chunksHolder.GetChunks(ref p_chunksIndexes);

            foreach (Chunk chunk in chunks)
            {
                chunk.OnDeactive();
            }
        }

        public void UpdateChunks(float p_deltaTime, int2[] p_chunksIndexes)
        {

        }

        public void AddLightsWithVFX(IConstructionLightsObjectManager p_constructionLightsObjectManager)
        {
            GameObject gameObject = p_constructionLightsObjectManager.Container.GameObject; 
            // Only the position at registration counts; an object moved later stays in its
            // original chunk's bucket.
            Chunk chunk = FindSuitableChunk(gameObject.transform.position);

            // If the position falls outside the grid, the object is not tracked, so chunk toggling
            // never changes its components.
            if(chunk == null)
            {
                return;
            }

            chunk.AddLights(p_constructionLightsObjectManager.Lights);
            chunk.AddVFXs(p_constructionLightsObjectManager.VisualEffects);
        }

        #endregion

        #region Private Methods 

        private Chunk FindSuitableChunk(Vector3 p_position)
        {
            // The position is converted to a grid index and validated before any lookup, so
            // GetChunk is only called with an index the holder accepts.
            int2 index = _chunksHolder.CalculateIndex(p_position);

            if (!_chunksHolder.ValidateIndex(index))
            {
                return null;
            }

            return _chunksHolder.GetChunk(index);
        }

        #endregion
    }
}
