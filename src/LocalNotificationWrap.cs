using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

public class LocalNotificationWrap{

	public enum RepeatType
	{
		None = 0,
		/// <summary>
		/// a day.
		/// </summary>
		Day = 1,
		/// <summary>
		/// an hour.
		/// </summary>
		Hour = 2,
		/// <summary>
		/// a minute. 
		/// </summary>
		Minute = 3,
		/// <summary>
		///  a second. 
		/// </summary>
		Second = 4
	}

	/// <summary>
	/// Initialization the specified androidMainActivityClassName.
	/// </summary>
	/// <param name="androidMainActivityClassName">Android main activity class name.</param>
	public static void Initialization(string androidMainActivityClassName)
	{
		// Null or empty keeps the class name already set.
		if (!string.IsNullOrEmpty (androidMainActivityClassName)) 
		{
			UnityAndroidNotification.mainActivityClassName = androidMainActivityClassName;
		}
	}

	/// <summary>
	/// Schedules the notification.
	/// </summary>
	/// <param name="id">Identifier.</param>
	/// <param name="title">Title.</param>
	/// <param name="message">Message.</param>
	/// <param name="delay">Delay second.</param>
	/// <param name="repeatType">Repeat type.</param>
	public static void ScheduleNotification(int id, string title, string message, int delay, RepeatType repeatType)
	{
		// The delay counts from the device's local time.
		ScheduleNotification (id, title, message, DateTime.Now.AddSeconds (delay), repeatType);
	}

	/// <summary>
	/// Schedules the notification.
	/// </summary>
	/// <param name="id">Identifier.</param>
	/// <param name="title">Title.</param>
	/// <param name="message">Message.</param>
	/// <param name="date">Date.</param>
	/// <param name="repeatType">Repeat type.</param>
	public static void ScheduleNotification(int id, string title, string message, DateTime date, RepeatType repeatType)
	{
		// A date that is now or in the past schedules nothing and reports nothing. A zero or
		// negative delay ends up here too.
		if (date > DateTime.Now) 
		{
			TimeSpan t1 = new TimeSpan(date.Ticks);
			TimeSpan t2 = new TimeSpan(DateTime.Now.Ticks);

			// This rounds up to whole seconds, so a date 2.3 s ahead gives 3. Duration() is always
			// positive because the date was checked to be in the future.
			long scheduledSeconds = Mathf.CeilToInt((float)t1.Subtract(t2).Duration().TotalSeconds);

			if (repeatType != RepeatType.None) 
			{
				// The interval is in seconds, so Day gives 86400.
				long repeatInterval = 0;

				if (repeatType == RepeatType.Day)
				{
					repeatInterval = 24 * 3600;
				}
				else if (repeatType == RepeatType.Hour)
				{
					repeatInterval = 3600;
				}
				else if (repeatType == RepeatType.Minute)
				{
					repeatInterval = 60;
				}
				else if (repeatType == RepeatType.Second)
				{
					repeatInterval = 1;
				}

				UnityAndroidNotification.SendRepeatingNotification (id, scheduledSeconds, repeatInterval, title, 
					message, new Color32 (0xff, 0x44, 0x44, 255), true, false, true, "app_icon");
			} 
			else 
			{				
				UnityAndroidNotification.SendNotification (id, scheduledSeconds, title, message, 
					new Color32 (0xff, 0x44, 0x44, 255), true, false, true, "app_icon");
			}
		}
	}

	/// <summary>
	/// Cancels the notification.
	/// </summary>
	/// <param name="id">Identifier.</param>
	public static void CancelNotification(int id)
	{
		// Use the same id that was passed when scheduling.
		UnityAndroidNotification.CancelNotification (id);
	}
}
