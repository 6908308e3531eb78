using ElleLia.Core.Architecture.Data;

namespace ElleLia.Core.Architecture.Logic
{
    /// <summary>
    /// Registers itself with its container, which then runs its lifecycle steps.
    /// </summary>
    public abstract class LogicManager<T> : ILogicManager<T> where T : IContainer
    {
        public T Container { get; }

        protected LogicManager(T p_container)
        {
            Container = p_container;
            Container.AddElement(this);
        }
    }
}
