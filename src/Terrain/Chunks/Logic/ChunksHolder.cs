using System;
using System.Linq;
using Unity.Mathematics;
using UnityEngine;

namespace ElleLia.VF.Terrain.Chunks.Logic
{
    /// <summary>
    /// One chunk per cell of a square grid on x and z, starting at the origin.
    /// </summary>
    public class ChunksHolder<T> : IChunksHolder where T : IChunk, new()
    {
        #region Private Fields

        private readonly T[,] _chunks;
        private readonly float _cellSize;

        #endregion

        #region Constructor

        public ChunksHolder(int p_gridSize, float p_cellSize)
        {
            _chunks = new T[p_gridSize, p_gridSize];
            _cellSize = p_cellSize;

            for (int x = 0; x < p_gridSize; x++)
            {
                for (int y = 0; y < p_gridSize; y++)
                {
                    _chunks[x, y] = new T();
                }
            }
        }

        #endregion

        #region Public Methods

        public int2 CalculateIndex(Vector3 p_position)
        {
            return new int2((int)MathF.Floor(p_position.x / _cellSize), (int)MathF.Floor(p_position.z / _cellSize));
        }

        public bool ValidateIndex(int2 p_index)
        {
            return p_index.x >= 0 && p_index.y >= 0 && p_index.x < _chunks.GetLength(0) && p_index.y < _chunks.GetLength(1);
        }

        public T GetChunk(int2 p_index)
        {
            return _chunks[p_index.x, p_index.y];
        }

        /// <summary>
        /// Drops the indexes outside the grid from the caller's array and returns the chunks of the rest.
        /// </summary>
        public T[] GetChunks(ref int2[] p_indexes)
        {
            p_indexes = p_indexes.Where(ValidateIndex).ToArray();
            return p_indexes.Select(GetChunk).ToArray();
        }

        #endregion
    }
}
