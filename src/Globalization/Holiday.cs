namespace Globalization
{
    /// <summary>
    /// The calendar that a holiday's month and day are counted in.
    /// </summary>
    public enum HolidayType
    {
        Persian,
        Hijri
    }

    /// <summary>
    /// A fixed holiday: its calendar, month and day in that calendar, and name.
    /// </summary>
    public class Holiday
    {
        public Holiday(HolidayType type, int month, int day, string name)
        {
            Type = type;
            Month = month;
            Day = day;
            Name = name;
        }

        public HolidayType Type { get; }

        public int Month { get; }

        public int Day { get; }

        public string Name { get; }
    }
}
