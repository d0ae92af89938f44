/*
 * Exercises the treatments list, the schedule page with its history panel, and the booking
 * calendar for a logged-in user. OpenTreatments starts the app, logs in and loads the treatments
 * list. Other helpers then find buttons and text by child path inside the rows the page built.
 * Calendar checks are relative to today's date, so they hold in any month.
 */
using System;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace App.Tests
{
    /// <summary>Treatments, their schedule and history, and the booking calendar.</summary>
    public class BookingTests : AppTest
    {
        void OpenTreatments()
        {
            StartApp();
            LogIn("amy@example.com", "amy12345");
            page.getTreatment();
            Host.Wait(1);
        }

        /// <summary>
        /// Each treatment row keeps its buttons under "info/slide"; row is the child index in the
        /// list.
        /// </summary>
        Transform TreatmentButton(int row, string button) => page.treatmentAdd.transform.GetChild(row).Find("info/slide/" + button);
        static string Text(Transform t, string child) => t.Find(child).GetComponent<Text>().text;

        [Fact]
        public void TreatmentsPageListsEachTreatment()
        {
            OpenTreatments();
            var rows = page.treatmentAdd.transform;
            Assert.Equal(new[] { "treatment1", "treatment2" }, rows.Cast<Transform>().Select(r => r.name));
            Assert.Equal(new[] { "Body type test", "Slimming session" }, rows.Cast<Transform>().Select(r => Text(r, "info/slide/title")));
            Assert.Equal(64, rows.GetChild(1).GetChild(0).GetComponent<RawImage>().texture.width);
            Assert.Equal(1100, page.treatmentAdd.transform.parent.GetComponent<RectTransform>().sizeDelta.y);

            // Replaces the user's treatments in the store with an empty array. Reloading the list
            // must then remove every earlier row.
            Store.UserByEmail("amy@example.com")["treatments"] = new System.Text.Json.Nodes.JsonArray();
            page.getTreatment();
            Host.Wait(1);
            Assert.Equal(0, rows.childCount);
        }

        [Fact]
        public void ScheduleShowsSessionsLeftAndTheLastAppointment()
        {
            OpenTreatments();
            Host.Tap(TreatmentButton(0, "scheduleBtn").gameObject);
            Host.Wait(3);
            Assert.Equal(connectNode.ID_MY_SEHCDULE, page.pageState);
            var first = page.myScheduleAdd.transform.Find("schedule1");
            // Expected values for the first treatment: 10 sessions in total, 8 shown as booking
            // count, and the last appointment's day, weekday and time range.
            Assert.Equal(new[] { "Body type test", "10", "8", "2023 / 04 / 16", "Sun", "14:00:00 15:00:00" },
                new[] { "title", "treatmentNum/totalNum", "treatmentNum/bookingNum", "dateTimeBtn/day", "dateTimeBtn/week", "dateTimeBtn/time" }.Select(c => Text(first, "Button/slide/" + c)));
            // A treatment with no appointment shows a fixed message in place of a date.
            Assert.Equal("No upcoming appointment", Text(page.myScheduleAdd.transform.Find("schedule2"), "Button/slide/dateTimeBtn/day"));

            var history = page.myScheduleAdd.transform.Find("openSchedule");
            // The opened history lists entries newest first: number 2 on 16 April, then number 1
            // on 9 April.
            Assert.Equal(new[] { "2", "1" }, history.Cast<Transform>().Select(h => Text(h, "number")));
            Assert.Equal(new[] { "2023 / 04 / 16", "2023 / 04 / 09" }, history.Cast<Transform>().Select(h => Text(h, "day")));
            // While the history panel is open, the second schedule sits at -970. After the tap
            // removes the panel it moves up by 150, to -820.
            Assert.Equal(-970, page.myScheduleAdd.transform.Find("schedule2").localPosition.y);

            Host.Tap(page.myScheduleAdd.transform.Find("schedule2/Button").gameObject);
            Host.Frames(2);
            Assert.DoesNotContain(page.myScheduleAdd.transform.Cast<Transform>(), t => t.name == "openSchedule");
            Assert.Equal(-820, page.myScheduleAdd.transform.Find("schedule2").localPosition.y);
        }

        [Fact]
        public void CalendarShowsTheMonthAndTurnsAcrossTheYear()
        {
            OpenTreatments();
            Host.Tap(TreatmentButton(0, "bookBtn").gameObject);
            Host.Wait(3);
            // Read once so every expectation refers to the month the calendar opened on.
            var now = DateTime.Now;
            Assert.Equal(connectNode.ID_BOOKING, page.pageState);
            Assert.Equal(now.Year.ToString(), page.year.GetComponent<Text>().text);
            Assert.Equal(page.monthToString(now.Month), page.month.GetComponent<Text>().text);
            Assert.Equal(DateTime.DaysInMonth(now.Year, now.Month), page.calendar.transform.childCount);

            // Turns one month past December. For example, in April (4) the loop runs 9 times and
            // lands on January of next year, which has 31 day cells.
            for (int i = now.Month; i <= 12; i++) page.calendarRight();
            Host.Frame();
            Assert.Equal((now.Year + 1).ToString(), page.year.GetComponent<Text>().text);
            Assert.Equal("January", page.month.GetComponent<Text>().text);
            Assert.Equal(31, page.calendar.transform.childCount);
            page.calendarLeft();
            Host.Frame();
            Assert.Equal(now.Year.ToString(), page.year.GetComponent<Text>().text);
            Assert.Equal("December", page.month.GetComponent<Text>().text);
        }

        void TapDay(string day)
        {
            // Invokes the day cell's click handler directly, bypassing input simulation.
            page.calendar.transform.Find(day).GetComponent<currentDay>().click();
        }

        [Fact]
        public void ChosenDaysAreListedInDateOrder()
        {
            OpenTreatments();
            Host.Tap(TreatmentButton(0, "bookBtn").gameObject);
            Host.Wait(3);
            int year = DateTime.Now.Year;
            // Turns to December of this year. In April the loop runs 8 times; in December it runs
            // none.
            for (int i = DateTime.Now.Month; i < 12; i++) page.calendarRight();
            Host.Frame();
            TapDay("20");
            TapDay("3");
            TapDay("9");
            Assert.Contains($"Y:{year} M:12 D:9", page.dateStore);
            // Tapping a chosen day again removes it. The store keeps the remaining days in tap
            // order, 20 then 3.
            TapDay("9");
            Assert.Equal(new[] { $"Y:{year} M:12 D:20", $"Y:{year} M:12 D:3" }, page.dateStore);
            page.calendarRight();
            Host.Frame();
            TapDay("2");

            page.showContent(connectNode.ID_BOOKING_P2);
            Host.Wait(3);
            var rows = page.bookingP2Content.transform.Find("allDay").Cast<Transform>().ToList();
            // The second booking page lists days in date order, not tap order. It also keeps the
            // January day picked after turning the month.
            Assert.Equal(new[] { $"{year} / 12 / 3", $"{year} / 12 / 20", $"{year + 1} / 1 / 2" }, rows.Select(r => r.GetChild(0).GetComponent<Text>().text));
            // Only the first three letters are compared, so the full or short weekday name both
            // match.
            Assert.Equal(new DateTime(year + 1, 1, 2).DayOfWeek.ToString().Substring(0, 3), rows[2].GetChild(1).GetComponent<Text>().text.Substring(0, 3));
        }
    }
}
