/*
 * The four parts of a day, in order of their start hours.
 */
namespace ElleLia.VF.DateTime.Data
{
    public enum TimeOfDay
    {
        Morning,
        Afternoon,
        Evening,
        Night
    }
}
