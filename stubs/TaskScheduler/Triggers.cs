// Stands in for the Windows Task Scheduler wrapper's triggers: they keep when a task is due; nothing fires them.
using System;
using System.Runtime.Serialization;

namespace TaskScheduler
{
    [Flags]
    public enum DaysOfTheWeek
    {
        Sunday = 1
    }

    [Flags]
    public enum MonthsOfTheYear
    {
        January = 1,
        February = 2,
        March = 4,
        April = 8,
        May = 16,
        June = 32,
        July = 64,
        August = 128,
        September = 256,
        October = 512,
        November = 1024,
        December = 2048
    }

    [DataContract]
    [KnownType(typeof(RunOnceTrigger))]
    [KnownType(typeof(DailyTrigger))]
    [KnownType(typeof(WeeklyTrigger))]
    [KnownType(typeof(MonthlyTrigger))]
    public abstract class Trigger
    {
        /// <summary>
        /// The first day the trigger is due, at the time of day it is due.
        /// </summary>
        [DataMember]
        protected DateTime start;

        protected Trigger(DateTime start)
        {
            this.start = start;
        }

        protected Trigger(short hour, short minutes)
        {
            start = DateTime.Today.AddHours(hour).AddMinutes(minutes);
        }

        protected abstract bool DueOn(DateTime day);

        /// <summary>
        /// The first time after the given one at which the trigger is due, looked for over five
        /// years; DateTime.MinValue when it is not due in that time.
        /// </summary>
        internal DateTime NextRun(DateTime after)
        {
            DateTime day = after.Date > start.Date ? after.Date : start.Date;
            for (int i = 0; i < 5 * 366; i++, day = day.AddDays(1))
            {
                DateTime due = day + start.TimeOfDay;
                if (due > after && DueOn(day))
                {
                    return due;
                }
            }
            return DateTime.MinValue;
        }

        /// <summary>
        /// The last time up to the given one at which the trigger was due, looked for over five
        /// years; DateTime.MinValue when it was not due in that time.
        /// </summary>
        internal DateTime LastRun(DateTime before)
        {
            DateTime day = before.Date;
            for (int i = 0; i < 5 * 366 && day >= start.Date; i++, day = day.AddDays(-1))
            {
                DateTime due = day + start.TimeOfDay;
                if (due <= before && DueOn(day))
                {
                    return due;
                }
            }
            return DateTime.MinValue;
        }
    }

    [DataContract]
    public class RunOnceTrigger : Trigger
    {
        public RunOnceTrigger(DateTime startTime)
            : base(startTime)
        {
        }

        protected override bool DueOn(DateTime day)
        {
            return day == start.Date;
        }
    }

    [DataContract]
    public class DailyTrigger : Trigger
    {
        [DataMember]
        private short daysInterval;

        public DailyTrigger(short hour, short minutes, short daysInterval)
            : base(hour, minutes)
        {
            this.daysInterval = daysInterval;
        }

        protected override bool DueOn(DateTime day)
        {
            return (day - start.Date).Days % daysInterval == 0;
        }
    }

    [DataContract]
    public class WeeklyTrigger : Trigger
    {
        [DataMember]
        private int days;

        public WeeklyTrigger(short hour, short minutes, DaysOfTheWeek daysOfTheWeek)
            : base(hour, minutes)
        {
            days = (int)daysOfTheWeek;
        }

        protected override bool DueOn(DateTime day)
        {
            return (days & (1 << (int)day.DayOfWeek)) != 0;
        }
    }

    [DataContract]
    public class MonthlyTrigger : Trigger
    {
        [DataMember]
        private int[] days;
        [DataMember]
        private int months;

        public MonthlyTrigger(short hour, short minutes, int[] daysOfTheMonth, MonthsOfTheYear months)
            : base(hour, minutes)
        {
            days = daysOfTheMonth;
            this.months = (int)months;
        }

        protected override bool DueOn(DateTime day)
        {
            return (months & (1 << (day.Month - 1))) != 0 && Array.IndexOf(days, day.Day) >= 0;
        }
    }
}
