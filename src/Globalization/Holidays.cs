/*
 * Builds one fixed table of holiday entries, each tagged with a calendar type, two numbers and a
 * name, and hands it out through the static getHolidays. The private constructor fills the table,
 * and the first getHolidays call creates the single instance that runs it. Every later call
 * returns that same list object, so a change any caller makes to it is seen by all later callers.
 */
using System;
using System.Collections.Generic;

namespace Globalization
{
    public class Holidays
    {
        /// <summary>
        /// Stays null until the first getHolidays call creates the instance.
        /// </summary>
        private static Holidays myInstance;

        /// <summary>
        /// Filled only by the constructor. Nothing in this class removes or replaces entries
        /// afterwards.
        /// </summary>
        List<Holiday> holidays = new List<Holiday>();

        /// <summary>
        /// Adds ten Persian entries, then sixteen Hijri entries. A name repeated on consecutive
        /// entries, such as the first four, still makes a separate entry for each one.
        /// </summary>
        private Holidays()
        {
            holidays.Add(new Holiday(HolidayType.Persian, 1, 1, "نوروز"));
            holidays.Add(new Holiday(HolidayType.Persian, 1, 2, "نوروز"));
            holidays.Add(new Holiday(HolidayType.Persian, 1, 3, "نوروز"));
            holidays.Add(new Holiday(HolidayType.Persian, 1, 4, "نوروز"));
            holidays.Add(new Holiday(HolidayType.Persian, 1, 12, "روز جمهوری اسلامی"));
            holidays.Add(new Holiday(HolidayType.Persian, 1, 13, "روز طبیعت"));
            holidays.Add(new Holiday(HolidayType.Persian, 3, 14, "درگذشت آیت‌الله خمینی"));
            holidays.Add(new Holiday(HolidayType.Persian, 3, 15, "قیام پانزده خرداد"));
            holidays.Add(new Holiday(HolidayType.Persian, 11, 22, "پیروزی انقلاب اسلامی"));
            holidays.Add(new Holiday(HolidayType.Persian, 12, 29, "ملی شدن صنعت نفت"));
            holidays.Add(new Holiday(HolidayType.Hijri, 1, 9, "تاسوعای حسینی"));
            holidays.Add(new Holiday(HolidayType.Hijri, 1, 10, "عاشورای حسینی"));
            holidays.Add(new Holiday(HolidayType.Hijri, 2, 20, "اربعین حسینی"));
            holidays.Add(new Holiday(HolidayType.Hijri, 2, 28, "رحلت پیامبر اکرم و امام حسن مجتبی"));
            holidays.Add(new Holiday(HolidayType.Hijri, 2, 29, "شهادت امام رضا"));
            holidays.Add(new Holiday(HolidayType.Hijri, 3, 17, "میلاد پیامبر اکرم و امام جعفر صادق"));
            holidays.Add(new Holiday(HolidayType.Hijri, 6, 3, "شهادت حضرت فاطمه الزهرا"));
            holidays.Add(new Holiday(HolidayType.Hijri, 7, 13, "میلاد امام علی"));
            holidays.Add(new Holiday(HolidayType.Hijri, 7, 27, "مبعث پیامبر اکرم"));
            holidays.Add(new Holiday(HolidayType.Hijri, 8, 15, "میلاد امام زمان"));
            holidays.Add(new Holiday(HolidayType.Hijri, 9, 21, "شهادت امام علی"));
            holidays.Add(new Holiday(HolidayType.Hijri, 10, 1, "عید فطر"));
            holidays.Add(new Holiday(HolidayType.Hijri, 10, 2, "عید فطر"));
            holidays.Add(new Holiday(HolidayType.Hijri, 10, 25, "شهادت امام جعفر صادق"));
            holidays.Add(new Holiday(HolidayType.Hijri, 12, 10, "عید قربان"));
            holidays.Add(new Holiday(HolidayType.Hijri, 12, 18, "عید غدیر"));

        }

        public static List<Holiday> getHolidays()
        {
            // Builds the instance only when none exists, so the table is filled once and then
            // reused.
            if (myInstance == null)
            {
                myInstance = new Holidays();
            }
            // Returns the stored list itself, not a copy.
            return myInstance.holidays;
        }
    }
}
