/*
 * Pairs a part of the day with its start hour; Day compares instances by reference, so it keeps
 * one per part.
 */
namespace ElleLia.VF.DateTime.Data
{
    public class TimeOfDayConfig
    {
        public TimeOfDay TimeOfDay { get; }
        public float StartHour { get; }

        public TimeOfDayConfig(TimeOfDay p_timeOfDay, float p_startHour)
        {
            TimeOfDay = p_timeOfDay;
            StartHour = p_startHour;
        }
    }
}
