// Stand-in for the Java emulation layer's java.util.Calendar and java.util.Date (local time zone).
using System;

namespace java.util
{
	public class JDate
	{
		private readonly long millis_;

		public JDate(long millis)
		{
			millis_ = millis;
		}

		public long GetTime()
		{
			return millis_;
		}
	}

	public class JCalendar
	{
		public const int YEAR = 1;
		public const int MONTH = 2;
		public const int DAY_OF_MONTH = 5;
		public const int HOUR_OF_DAY = 11;
		public const int MINUTE = 12;
		public const int SECOND = 13;

		private DateTime time_ = DateTime.Now;

		public static JCalendar GetInstance()
		{
			return new JCalendar();
		}

		public void SetTime(JDate date)
		{
			time_ = DateTimeOffset.FromUnixTimeMilliseconds(date.GetTime()).LocalDateTime;
		}

		/// <summary>Like Java, MONTH counts from 0 (January).</summary>
		public int Get(int field)
		{
			switch (field)
			{
				case YEAR: return time_.Year;
				case MONTH: return time_.Month - 1;
				case DAY_OF_MONTH: return time_.Day;
				case HOUR_OF_DAY: return time_.Hour;
				case MINUTE: return time_.Minute;
				case SECOND: return time_.Second;
				// Any field other than these six throws here, unlike Java's Calendar, which also
				// supports fields such as DAY_OF_WEEK and MILLISECOND.
				default: throw new ArgumentException("unsupported field " + field);
			}
		}
	}
}
