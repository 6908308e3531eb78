/*
 * Scene manager that advances one shared Day on each update.
 */
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;

namespace ElleLia.VF.DateTime.Logic
{
    public interface IDateTimeSceneManager : ILogicManager<ISceneContainer>, IUpdateElement
    {
        Day Day { get; }
    }
}
