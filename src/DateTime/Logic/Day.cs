using System;
using System.Linq;
using ElleLia.VF.DateTime.Data;

namespace ElleLia.VF.DateTime.Logic
{
    /// <summary>
    /// The hour of the day (0 to 24, wrapping) and its part of the day.
    /// </summary>
    public class Day
    {
        private static readonly TimeOfDayConfig[] _timeOfDayConfigs =
        {
            new TimeOfDayConfig(TimeOfDay.Morning, 6f),
            new TimeOfDayConfig(TimeOfDay.Afternoon, 12f),
            new TimeOfDayConfig(TimeOfDay.Evening, 18f),
            new TimeOfDayConfig(TimeOfDay.Night, 22f)
        };

        public float Hour { get; private set; }
        public TimeOfDayConfig TimeOfDayConfig { get; private set; }

        /// <summary>
        /// Raised only when added time moves the day into another part.
        /// </summary>
        public event Action OnTimeOfDayChanged;

        public Day(float p_hour)
        {
            Hour = p_hour;
            TimeOfDayConfig = FindTimeOfDayConfig(p_hour);
        }

        public void AddHours(float p_hours)
        {
            Hour = (Hour + p_hours) % 24f;
            TimeOfDayConfig timeOfDayConfig = FindTimeOfDayConfig(Hour);

            if (timeOfDayConfig != TimeOfDayConfig)
            {
                TimeOfDayConfig = timeOfDayConfig;
                OnTimeOfDayChanged?.Invoke();
            }
        }

        /// <summary>
        /// Hours before the first part's start belong to the last part (the night).
        /// </summary>
        private static TimeOfDayConfig FindTimeOfDayConfig(float p_hour)
        {
            return _timeOfDayConfigs.LastOrDefault(p_config => p_config.StartHour <= p_hour) ?? _timeOfDayConfigs.Last();
        }
    }
}
