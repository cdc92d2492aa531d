/*
 * Keeps a fixed table of 32 week calendars behind one shared instance and translates between that
 * table and named string values. Keys of the form _CALENDAR_NN carry a calendar's contents, as
 * JSON or as Base64 of a binary form. Keys of the form _CALENDARCOLOR_NN carry its colour
 * separately. List entries are never replaced; incoming data goes through CopyCalendar into the
 * existing slot object.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ObdeNia
{
    public class CalendarLibrary
    {
        /// <summary>
        /// Created when the type is first used; the constructor is still public, so other instances
        /// with their own tables can exist.
        /// </summary>
        private static CalendarLibrary _instance = new CalendarLibrary();
        public const Int32 MAX_CALENDAR_COUNT = 32;

        private List<ObdeNia.Calendar.WeekCalendar> _calendarList;

        public CalendarLibrary()
        {
            // Every slot is filled up front with a placeholder named noname_00 to noname_31, so
            // indices 0 to 31 always hold a calendar.
            _calendarList = new List<ObdeNia.Calendar.WeekCalendar>(MAX_CALENDAR_COUNT);
            for (int i = 0; i < MAX_CALENDAR_COUNT; i++)
            {
                string num = i.ToString("00");
                _calendarList.Add(new Calendar.WeekCalendar("noname_" + num));
            }

        }

        public void SetCalendar(int index, ObdeNia.Calendar.WeekCalendar calendar)
        {
            Calendar.WeekCalendar.CopyCalendar(calendar, _calendarList[index]);
        }

        public ObdeNia.Calendar.WeekCalendar GetCalendar(int index)
        {
            return _calendarList[index];
        }

        public ObdeNia.Calendar.WeekCalendar GetCalendar(string calendarName)
        {
            if (!IsCalendarName(calendarName)) return null;
            // Takes the digits after the last underscore, so "_CALENDAR_07" gives index 7. The
            // pattern also accepts three digits, and any index above 31 throws from the list
            // indexer.
            int p = calendarName.LastIndexOf('_');
            string sindex = calendarName.Substring(p + 1);
            return GetCalendar(Int32.Parse(sindex));
        }

        public Calendar.WeekCalendar GetCalendarByName(string name)
        {
            ObdeNia.Calendar.WeekCalendar cal = null;
            // Compares against the calendar's own Name, not the _CALENDAR_NN key, and returns the
            // first match or null.
            foreach (ObdeNia.Calendar.WeekCalendar c in _calendarList)
            {
                if (c.Name == name)
                {
                    cal = c;
                    break;
                }
            }
            return cal;
        }

        /// <summary>
        /// Vrací index kalednáře v poli. Pokud není kalendář prvkem pole, vrací -1.
        /// </summary>
        public int GetIndex(Calendar.WeekCalendar calendar)
        {
            return _calendarList.IndexOf(calendar);
        }

        /// <summary>
        /// Differently from SetCalendar(), this one cares about colors
        /// </summary>
        public void ExtractCalendar(string name, string value, bool directMode)
        {
            // Names that are not _CALENDAR_ followed by two or three digits are ignored without
            // error.
            if (IsCalendarName(name))
            {
                string snum = name.Substring(
                    "_CALENDAR_".Length,
                    name.Length - "_CALENDAR_".Length);
                Int32 index = Int32.Parse(snum);
                // The slot's colour is saved before the copy and put back after it, so contents
                // received here never change a calendar's colour; in this class only SetColor
                // changes it.
                Color color = _calendarList[index].Color;

                Calendar.WeekCalendar cal = new ObdeNia.Calendar.WeekCalendar();
                if (directMode)
                    cal.FromJSON(value);
                else
                    cal.FromBinary(Convert.FromBase64String(value));
                Calendar.WeekCalendar.CopyCalendar(cal, _calendarList[index]);
                _calendarList[index].Color = color;
            }
        }

        public string GetCalendarToSendString(int index, bool directMode)
        {
            Calendar.WeekCalendar cal = GetCalendar(index);
            // Mirrors ExtractCalendar: directMode gives JSON, otherwise the binary form, built
            // with the slot index and the current local time, is Base64 encoded.
            return directMode ? cal.ToJSON() : Convert.ToBase64String(cal.ToBinary(index, DateTime.Now));
        }

        public void SetColor(string colorName, string color)
        {
            if (IsCalendarColor(colorName))
            {
                string snum = colorName.Substring(
                    "_CALENDARCOLOR_".Length,
                    colorName.Length - "_CALENDARCOLOR_".Length);
                Int32 index = Int32.Parse(snum);
                Calendar.WeekCalendar cal = _calendarList[index];
                // For example, "_CALENDARCOLOR_03" with "#FF0000" gives slot 3 opaque red, because
                // ColorStringToColor without transparency sets alpha to FF.
                cal.Color = ColorLibrary.ColorStringToColor(color);
            }
        }

        public static string GenerateName(int i)
        {
            string num = i.ToString("00");
            return "_CALENDAR_" + num;
        }

        public static string GenerateColorName(int i)
        {
            string num = i.ToString("00");
            return "_CALENDARCOLOR_" + num;
        }

        public static bool IsCalendarName(string name)
        {
            // Anchored at both ends, so extra text before or after the key fails the match.
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(@"^_CALENDAR_[0-9]{2,3}$");
            if (r.IsMatch(name)) return true;
            return false;
        }

        public static bool IsCalendarColor(string name)
        {
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(@"^_CALENDARCOLOR_[0-9]{2,3}$");
            if (r.IsMatch(name)) return true;
            return false;
        }

        public static CalendarLibrary Instance
        {
            get
            {
                return _instance;
            }
        }

    }
}
