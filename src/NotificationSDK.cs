/*
 * Schedules local notifications through TalkingDataGA.SendLocalNotification, passing a delay in
 * whole seconds, a title taken from word entry 400902, and the message text. An hour of the day is
 * turned into the next matching time today or tomorrow. The open-game path renders the main camera
 * before calling CleanNotification.
 */
using UnityEngine;

public class NotificationSDK  {

    public static void NofificationGameCloseMessage()
    {
    }

    public static void  NofificationGameOpenMessage()
    {
        //需要先Render一下才能显示
        if (Camera.main != null)
        {
            Camera.main.Render();
        }
        CleanNotification();
    }

    /// <summary>
    /// Aims at the given hour of today, or of tomorrow when that hour has already passed.
    /// </summary>
    public static void NotificationMessage(string message ,int hour,bool isRepeatDay)
    {
        //获得当前时间
        System.DateTime nowTime = System.DateTime.Now;
        //这是为了在未来的某个时间点吧相对应的推送消息发送到客户端

        System.DateTime newDate = new System.DateTime(	System.DateTime.Now.Year,
                                                System.DateTime.Now.Month,
                                                 System.DateTime.Now.Day, 
                                                 hour, 
                                                 0, 
                                                 0);
        // Example: at 21:30, hour 20 gives 20:00 tomorrow, while hour 22 gives 22:00 today. An
        // hour outside 0–23 makes the DateTime constructor throw.
        if (newDate <= nowTime)
            newDate = newDate.AddDays(1);

        NotificationMessage(message, newDate, isRepeatDay);
    }


    public static void NotificationMessage(string message, System.DateTime newDate, bool isRepeatDay)
    {
        // There are 10,000,000 ticks per second. The integer division truncates before the
        // conversion to double, so 90.7 seconds becomes 90.
        double left = (newDate.Ticks - System.DateTime.Now.Ticks) / 10000000;
        TalkingDataGA.SendLocalNotification((long)left, Singleton<Globals>.Instance.MDataTableManager.GetWordText(400902), message);
    }

    public static void CleanNotification()
    {
    }
}
