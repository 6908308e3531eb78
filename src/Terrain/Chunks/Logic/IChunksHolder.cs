using Unity.Mathematics;
using UnityEngine;

namespace ElleLia.VF.Terrain.Chunks.Logic
{
    /// <summary>
    /// Converts a position to a grid index and checks it lies on the grid.
    /// </summary>
    public interface IChunksHolder
    {
        int2 CalculateIndex(Vector3 p_position);
        bool ValidateIndex(int2 p_index);
    }
}
