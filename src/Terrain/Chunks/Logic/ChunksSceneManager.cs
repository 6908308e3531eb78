/*
 * On each scene update, takes the 3×3 block of 50-unit cells around the main camera and tells
 * every registered chunk manager which cells left the block, which entered it and which are in it.
 * Block indexes are not limited to the 16×16 grid that CreateChunkHolder builds, so they can be
 * negative or past its edge.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using Unity.Mathematics;
using UnityEngine;

namespace ElleLia.VF.Terrain.Chunks.Logic
{
    /// <summary>
    /// Each frame, makes the chunks within range of the main camera the active ones and tells every
    /// registered manager which chunks left, which came and which are active.
    /// </summary>
    public class ChunksSceneManager : LogicManager<ISceneContainer>, IChunksSceneManager
    {
        #region Private Fields

        private const int GridSize = 16;
        private const float CellSize = 50f;
        private const int Range = 1;

        private readonly List<IChunkManager> _managers = new List<IChunkManager>();
        /// <summary>
        /// Starts empty, so the first update reports all nine cells as arrived and none as left.
        /// </summary>
        private int2[] _activeChunks = new int2[0];

        #endregion

        #region Constructor

        public ChunksSceneManager(ISceneContainer p_container) : base(p_container)
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Holders share this manager's GridSize and CellSize, so a block index names the same cell
        /// in every holder.
        /// </summary>
        public ChunksHolder<T> CreateChunkHolder<T>() where T : IChunk, new()
        {
            return new ChunksHolder<T>(GridSize, CellSize);
        }

        public void AddManager(IChunkManager p_manager)
        {
            _managers.Add(p_manager);
        }

        public void RemoveManager(IChunkManager p_manager)
        {
            _managers.Remove(p_manager);
        }

        public void UpdateElement(float p_deltaTime)
        {
            Vector3 position = Camera.main.transform.position;
            // Camera at (25, 0, 25) gives center (0,0) and cells (-1,-1) to (1,1), four of them
            // off the grid.
            int2 center = new int2((int)MathF.Floor(position.x / CellSize), (int)MathF.Floor(position.z / CellSize));
            int2[] activeChunks = Enumerable.Range(-Range, 2 * Range + 1)
                .SelectMany(p_x => Enumerable.Range(-Range, 2 * Range + 1).Select(p_y => new int2(center.x + p_x, center.y + p_y)))
                .ToArray();
            // Moving the center from (0,0) to (1,0) makes the three x = -1 cells leave and the
            // three x = 2 cells arrive.
            int2[] leftChunks = _activeChunks.Except(activeChunks).ToArray();
            int2[] cameChunks = activeChunks.Except(_activeChunks).ToArray();
            _activeChunks = activeChunks;

            // Managers are served in the order added, each told of departures before arrivals and
            // then given the whole block.
            foreach (IChunkManager manager in _managers)
            {
                manager.DeactivateChunks(leftChunks);
                manager.ActivateChunks(cameChunks);
                manager.UpdateChunks(p_deltaTime, activeChunks);
            }
        }

        #endregion
    }
}
