using ElleLia.Core.Architecture.Data;

namespace ElleLia.Core.Architecture.Logic
{
    /// <summary>
    /// Gives a manager its owning container, typed as scene or object container.
    /// </summary>
    public interface ILogicManager<T> where T : IContainer
    {
        T Container { get; }
    }
}
