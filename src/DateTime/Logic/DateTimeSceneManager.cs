using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;

namespace ElleLia.VF.DateTime.Logic
{
    /// <summary>
    /// Advances the day by frame time; the day starts in the morning.
    /// </summary>
    public class DateTimeSceneManager : LogicManager<ISceneContainer>, IDateTimeSceneManager
    {
        private const float SecondsPerHour = 60f;

        public Day Day { get; } = new Day(6f);

        public DateTimeSceneManager(ISceneContainer p_container) : base(p_container)
        {
        }

        public void UpdateElement(float p_deltaTime)
        {
            Day.AddHours(p_deltaTime / SecondsPerHour);
        }
    }
}
