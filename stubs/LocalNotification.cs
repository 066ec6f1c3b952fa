// Stand-in for the device's local notification plug-in: no device here; the scheduled notification
// is written to standard output.
using System;
using UnityEngine;

public class LocalNotification
{
    public static void SendRepeatingNotification(int id, long delay, long timeout, string title, string message, Color32 bgColor, bool sound, bool vibrate, bool lights, string bigIcon)
    {
        Console.WriteLine($"Notification {id}: \"{title}\" \"{message}\" in {delay} s, every {timeout} s");
    }
}
