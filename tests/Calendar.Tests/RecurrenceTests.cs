/*
 * Checks the date arithmetic of Recurrence for weekly, daily, monthly and yearly rules, along with
 * the index lookup and the range limits. Rule builds a UTC rule with no end date, and Dates calls
 * GetOriginalDate for indexes 0, 1, 2 and so on. The expected dates are at midnight, so an
 * original date drops the 9:00 start time; DateTime equality ignores Kind.
 */
using System;
using System.Linq;
using Xunit;

namespace PELDEBEX.ServerCluster.Calendar.Tests
{
    public class RecurrenceTests
    {
        private static Recurrence Rule(RecurrenceFrequency frequency, DateTime start, int periodicity)
        {
            return new Recurrence
            {
                RecurrenceFrequency = frequency,
                StartTime = DateTime.SpecifyKind(start, DateTimeKind.Utc),
                Periodicity = periodicity,
                Range = RecurrenceRange.NoEndDate,
                TimeZoneInfoId = "UTC"
            };
        }

        private static DateTime[] Dates(Recurrence rule, int count)
        {
            return Enumerable.Range(0, count).Select(rule.GetOriginalDate).ToArray();
        }

        [Fact]
        public void WeeklyRuleGivesItsDatesAndIndexes()
        {
            var rule = Rule(RecurrenceFrequency.Weekly, new DateTime(2026, 1, 5, 9, 0, 0), 2);
            rule.DayOfWeek = DayOfWeek.Monday | DayOfWeek.Wednesday;
            rule.Range = RecurrenceRange.OccurrenceCount;
            rule.OccurrenceCount = 5;

            // The rule starts on Monday 5 January and runs every second week on Monday and
            // Wednesday. The weeks of 12 and 26 January are skipped, giving 5, 7, 19 and 21
            // January, then 2 February.
            Assert.Equal(new[] { new DateTime(2026, 1, 5), new DateTime(2026, 1, 7), new DateTime(2026, 1, 19),
                                 new DateTime(2026, 1, 21), new DateTime(2026, 2, 2) }, Dates(rule, 5));
            // The 14:00 time is ignored, and 21 January is the fourth date, index 3. 12 January
            // lies in a skipped week and gives -1.
            Assert.Equal(3, rule.GetRecurrenceIndex(new DateTime(2026, 1, 21, 14, 0, 0)));
            Assert.Equal(-1, rule.GetRecurrenceIndex(new DateTime(2026, 1, 12)));
            Assert.Equal(new DateTime(2026, 1, 19), rule.GetNextRecurrenceDate(new DateTime(2026, 1, 7)));
        }

        [Fact]
        public void DailyWorkDaysStepOverTheWeekend()
        {
            var rule = Rule(RecurrenceFrequency.Daily, new DateTime(2026, 1, 9, 9, 0, 0), 1);
            rule.DayOfWeek = DayOfWeek.WorkDays;

            // Friday 9 January comes first, then the weekend is stepped over to Monday 12 and
            // Tuesday 13.
            Assert.Equal(new[] { new DateTime(2026, 1, 9), new DateTime(2026, 1, 12), new DateTime(2026, 1, 13) }, Dates(rule, 3));
        }

        [Fact]
        public void MonthlyRules()
        {
            var day31 = Rule(RecurrenceFrequency.Monthly, new DateTime(2026, 1, 31, 9, 0, 0), 1);
            day31.DayOfMonth = 31;
            // Day 31 falls back to the month's last day: 28 in February and 30 in April.
            Assert.Equal(new[] { new DateTime(2026, 1, 31), new DateTime(2026, 2, 28), new DateTime(2026, 3, 31), new DateTime(2026, 4, 30) }, Dates(day31, 4));

            var secondTuesday = Rule(RecurrenceFrequency.Monthly, new DateTime(2026, 1, 13, 9, 0, 0), 1);
            secondTuesday.WeekOfMonth = WeekOfMonth.Second;
            secondTuesday.DayOfWeek = DayOfWeek.Tuesday;
            // 6 January is the first Tuesday, so the second is 13 January. February and March both
            // begin on a Sunday, so their second Tuesday is the 10th.
            Assert.Equal(new[] { new DateTime(2026, 1, 13), new DateTime(2026, 2, 10), new DateTime(2026, 3, 10) }, Dates(secondTuesday, 3));
            // The rule starts on its first occurrence, later in the day than midnight.
            Assert.Equal(0, secondTuesday.GetRecurrenceIndex(new DateTime(2026, 1, 13)));
            Assert.Equal(1, secondTuesday.GetRecurrenceIndex(new DateTime(2026, 2, 10)));

            var lastFriday = Rule(RecurrenceFrequency.Monthly, new DateTime(2026, 1, 1, 9, 0, 0), 1);
            lastFriday.WeekOfMonth = WeekOfMonth.Last;
            lastFriday.DayOfWeek = DayOfWeek.Friday;
            // The first date is the last Friday on or after the start, 30 January, followed by 27
            // February and 27 March.
            Assert.Equal(new[] { new DateTime(2026, 1, 30), new DateTime(2026, 2, 27), new DateTime(2026, 3, 27) }, Dates(lastFriday, 3));
        }

        [Fact]
        public void YearlyRulesEveryTwoYears()
        {
            var fixedDate = Rule(RecurrenceFrequency.Yearly, new DateTime(2026, 3, 15, 9, 0, 0), 2);
            fixedDate.MonthOfYear = 3;
            fixedDate.DayOfMonth = 15;
            Assert.Equal(new[] { new DateTime(2026, 3, 15), new DateTime(2028, 3, 15) }, Dates(fixedDate, 2));

            var fourthThursday = Rule(RecurrenceFrequency.Yearly, new DateTime(2026, 1, 1, 9, 0, 0), 2);
            fourthThursday.MonthOfYear = 11;
            fourthThursday.WeekOfMonth = WeekOfMonth.Fourth;
            fourthThursday.DayOfWeek = DayOfWeek.Thursday;
            // November 2026 begins on a Sunday, so its fourth Thursday is the 26th. With
            // Periodicity 2 the next date falls in 2028.
            Assert.Equal(new[] { new DateTime(2026, 11, 26), new DateTime(2028, 11, 23) }, Dates(fourthThursday, 2));
        }

        [Fact]
        public void RangesEndTheIndexSearch()
        {
            var counted = Rule(RecurrenceFrequency.Daily, new DateTime(2026, 1, 1, 9, 0, 0), 1);
            counted.Range = RecurrenceRange.OccurrenceCount;
            counted.OccurrenceCount = 3;
            // Three daily occurrences from 1 January take indexes 0 to 2 and end on 3 January, so
            // 4 January is past the count and gives -1.
            Assert.Equal(2, counted.GetRecurrenceIndex(new DateTime(2026, 1, 3)));
            Assert.Equal(-1, counted.GetRecurrenceIndex(new DateTime(2026, 1, 4)));

            var endBy = Rule(RecurrenceFrequency.Daily, new DateTime(2026, 1, 1, 9, 0, 0), 1);
            endBy.Range = RecurrenceRange.EndByDate;
            // An end time of 10:00 on 3 January still includes that day's 9:00 occurrence as index
            // 2, and excludes 4 January.
            endBy.EndTime = new DateTime(2026, 1, 3, 10, 0, 0);
            Assert.Equal(2, endBy.GetRecurrenceIndex(new DateTime(2026, 1, 3)));
            Assert.Equal(-1, endBy.GetRecurrenceIndex(new DateTime(2026, 1, 4)));
        }

        [Fact]
        public void MinutelyHasNoRule()
        {
            var rule = Rule(RecurrenceFrequency.Minutely, new DateTime(2026, 1, 1, 9, 0, 0), 1);
            // A minutely frequency has no date rule, so asking even for index 0 throws.
            Assert.Throws<ArgumentOutOfRangeException>(() => rule.GetOriginalDate(0));
        }
    }
}
