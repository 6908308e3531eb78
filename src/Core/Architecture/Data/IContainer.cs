namespace ElleLia.Core.Architecture.Data
{
    /// <summary>
    /// Keeps the elements (managers) that share one lifecycle.
    /// </summary>
    public interface IContainer
    {
        void AddElement(object p_element);

        /// <summary>
        /// First element of type T, else null; a missing required element is also logged.
        /// </summary>
        T GetElement<T>(bool p_isRequired) where T : class;
    }
}
