/*
 * Tests of ControlsExDevice.MonthCalendar on a new Form. Calendar hooks one recorder to all six of
 * the calendar's events, and the tests then drive the inner ControlRef directly, through
 * Session.Raise or real focus changes. Each event must arrive with a {calendar, "EventName"}
 * sender and null EventArgs. Dates cross the wrapper as DateTime tick counts held in doubles, and
 * Dispose must unhook the wrapper from ControlRef.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// The library's MonthCalendar, as the README's example uses it.
public class LibraryTests
{
	static ControlsExDevice.MonthCalendar Calendar(List<object[]> events)
	{
		ControlsExDevice.MonthCalendar calendar = new ControlsExDevice.MonthCalendar(new Form(), 5, 5);
		EventHandler note = (sender, e) => { Assert.Null(e); events.Add((object[])sender); };
		calendar.DateChanged += note;
		calendar.MouseDown += note;
		calendar.MouseMove += note;
		calendar.MouseUp += note;
		calendar.GotFocus += note;
		calendar.LostFocus += note;
		return calendar;
	}

	[Fact]
	public void EventsPassTheCalendarTheirNameAndTheMouse()
	{
		List<object[]> events = new List<object[]>();
		ControlsExDevice.MonthCalendar calendar = Calendar(events);
		calendar.ControlRef.SetDate(new DateTime(2026, 3, 4));
		// Left and right together read as 3, middle as 4 and left alone as 1, so MouseButton adds
		// one value for each button pressed.
		Session.Raise(calendar.ControlRef, "OnMouseDown", new MouseEventArgs(MouseButtons.Left | MouseButtons.Right, 1, 300, 301, 0));
		Assert.Equal(3, calendar.MouseButton);
		Assert.Equal(new[] { 300, 301 }, new[] { calendar.MouseX, calendar.MouseY });
		Session.Raise(calendar.ControlRef, "OnMouseMove", new MouseEventArgs(MouseButtons.Middle, 0, 302, 303, 0));
		Assert.Equal(4, calendar.MouseButton);
		Session.Raise(calendar.ControlRef, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 302, 303, 0));
		Assert.Equal(1, calendar.MouseButton);
		Form form = (Form)calendar.ControlRef.Parent;
		TextBox other = new TextBox();
		form.Controls.Add(other);
		// Focus moves only on a visible form, and DoEvents lets the GotFocus and LostFocus
		// messages arrive before the form is disposed.
		form.Show();
		calendar.Focus();
		Application.DoEvents();
		other.Focus();
		Application.DoEvents();
		form.Dispose();
		Assert.All(events, e => Assert.Same(calendar, e[0]));
		// Distinct keeps the order in which names were first seen, so this also checks the order
		// in which each kind of event first arrived.
		Assert.Equal(new[] { "DateChanged", "MouseDown", "MouseMove", "MouseUp", "GotFocus", "LostFocus" }, events.Select(e => (string)e[1]).Distinct());
	}

	[Fact]
	public void DatesCrossAsTicks()
	{
		ControlsExDevice.MonthCalendar calendar = Calendar(new List<object[]>());
		DateTime day = new DateTime(2026, 5, 6);
		// The properties take and return tick counts as doubles, and the round trip must give back
		// the same values.
		calendar.TodayDate = day.Ticks;
		calendar.SelectionStart = day.Ticks;
		calendar.SelectionEnd = day.AddDays(1).Ticks;
		Assert.Equal(new double[] { day.Ticks, day.AddDays(1).Ticks, day.Ticks },
			new[] { calendar.SelectionStart, calendar.SelectionEnd, calendar.TodayDate });
		calendar.BoldedDates = new double[] { day.Ticks, day.AddDays(9).Ticks };
		// Each tick count becomes a DateTime on the inner calendar.
		Assert.Equal(new[] { day, day.AddDays(9) }, calendar.ControlRef.BoldedDates);
	}

	[Fact]
	public void DisposeDetachesTheHandlers()
	{
		List<object[]> events = new List<object[]>();
		ControlsExDevice.MonthCalendar calendar = Calendar(events);
		// After Dispose, neither a date change nor a mouse press may reach the recorder.
		calendar.Dispose();
		calendar.ControlRef.SetDate(new DateTime(2026, 3, 4));
		Session.Raise(calendar.ControlRef, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 300, 301, 0));
		Assert.Empty(events);
	}
}
