/*
 * Container for a whole scene's elements; adds nothing to IContainer.
 */
namespace ElleLia.Core.Architecture.Data
{
    public interface ISceneContainer : IContainer
    {
    }
}
