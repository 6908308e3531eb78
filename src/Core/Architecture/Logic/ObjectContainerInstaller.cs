/*
 * Creates an object's managers in Install; ObjectContainer.Start sets Container just before
 * calling it, so Container is null until then.
 */
using ElleLia.Core.Architecture.Data;
using UnityEngine;

namespace ElleLia.Core.Architecture.Logic
{
    public abstract class ObjectContainerInstaller : MonoBehaviour
    {
        public IObjectContainer Container { get; set; }

        public abstract void Install();
    }
}
