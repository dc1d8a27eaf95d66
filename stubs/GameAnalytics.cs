// Stand-in for the GameAnalytics service: prints each design event with its value, and the area.
using System;
using System.Globalization;

public static class GA
{
    public static readonly GA_API API = new GA_API();
    public static readonly GA_Settings SettingsGA = new GA_Settings();

    public class GA_API
    {
        public readonly GA_Design Design = new GA_Design();
    }

    public class GA_Design
    {
        public void NewEvent(string eventName){
            Console.WriteLine("GameAnalytics: " + eventName);
        }

        public void NewEvent(string eventName, float eventValue){
            Console.WriteLine("GameAnalytics: " + eventName + " = " + eventValue.ToString(CultureInfo.InvariantCulture));
        }
    }

    public class GA_Settings
    {
        public void SetCustomArea(string customArea){
            Console.WriteLine("GameAnalytics: area " + customArea);
        }
    }
}
